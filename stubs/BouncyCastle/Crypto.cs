// Stand-in: the org.bouncycastle.crypto classes 028 calls, thin adapters over the BouncyCastle.Cryptography package.
// Compiled into 028's assembly (028_solbenia.csproj), beside the BouncyCastle interfaces 028 declares itself.
using System;
using Bc = Org.BouncyCastle.Crypto;

namespace org.bouncycastle.crypto
{
	public interface CipherParameters
	{
		Bc.ICipherParameters bc();
	}

	public interface DerivationParameters { }

	[Serializable]
	public class CryptoException : java.lang.Exception
	{
		public CryptoException() { }
		public CryptoException(string message) : base(message) { }
		public CryptoException(string message, Exception cause) : base(message, cause) { }
	}

	[Serializable] public class InvalidCipherTextException : CryptoException { public InvalidCipherTextException(string m, Exception e) : base(m, e) { } }
	[Serializable] public class DataLengthException : java.lang.RuntimeException { public DataLengthException(string m, Exception e) : base(m, e) { } }

	public class KeyGenerationParameters : java.lang.Object
	{
		internal readonly java.security.SecureRandom random;
		internal readonly int strength;
		public KeyGenerationParameters(java.security.SecureRandom random, int strength) { this.random = random; this.strength = strength; }
	}

	public class AsymmetricCipherKeyPair : java.lang.Object
	{
		private readonly CipherParameters pub, priv;
		public AsymmetricCipherKeyPair(CipherParameters pub, CipherParameters priv) { this.pub = pub; this.priv = priv; }
		public CipherParameters getPublic() { return pub; }
		public CipherParameters getPrivate() { return priv; }
	}

	/// <summary>A block cipher of the package behind 028's BlockCipher interface.</summary>
	public class BcBlockCipher : java.lang.Object, BlockCipher
	{
		internal readonly Bc.IBlockCipher cipher;
		protected BcBlockCipher(Bc.IBlockCipher cipher) { this.cipher = cipher; }
		public void init(bool forEncryption, CipherParameters p) { cipher.Init(forEncryption, p.bc()); }
		public string getAlgorithmName() { return cipher.AlgorithmName; }
		public int getBlockSize() { return cipher.GetBlockSize(); }
		/// <summary>
		/// Errors of the package, such as its DataLengthException for input shorter than a block,
		/// pass through unwrapped here. A catch of this namespace's DataLengthException therefore
		/// does not see them, unlike BouncyCastle, whose processBlock throws its own
		/// DataLengthException.
		/// </summary>
		public int processBlock(byte[] input, int inOff, byte[] output, int outOff) { return cipher.ProcessBlock(input, inOff, output, outOff); }
		/// <summary>
		/// Does nothing in this stub, unlike BouncyCastle, where reset returns the cipher to its
		/// state after init (for CBC, back to the initial vector). Here CBC chaining carries on
		/// from the last block.
		/// </summary>
		public void reset() { }
	}

	public class BufferedBlockCipher : java.lang.Object
	{
		protected readonly Bc.BufferedBlockCipher cipher;
		protected BufferedBlockCipher(Bc.BufferedBlockCipher cipher) { this.cipher = cipher; }
		public void init(bool forEncryption, CipherParameters p) { cipher.Init(forEncryption, p.bc()); }
		public int getOutputSize(int length) { return cipher.GetOutputSize(length); }
		public int processBytes(byte[] input, int inOff, int length, byte[] output, int outOff)
		{
			try { return cipher.ProcessBytes(input, inOff, length, output, outOff); }
			catch (Bc.DataLengthException e) { throw new DataLengthException(e.Message, e); }
		}
		public int doFinal(byte[] output, int outOff)
		{
			try { return cipher.DoFinal(output, outOff); }
			catch (Bc.InvalidCipherTextException e) { throw new InvalidCipherTextException(e.Message, e); }
			catch (Bc.DataLengthException e) { throw new DataLengthException(e.Message, e); }
		}
	}
}

namespace org.bouncycastle.crypto.@params
{
	public class KeyParameter : java.lang.Object, CipherParameters
	{
		private readonly byte[] key;
		public KeyParameter(byte[] key) { this.key = (byte[])key.Clone(); }
		public byte[] getKey() { return key; }
		public Bc.ICipherParameters bc() { return new Bc.Parameters.KeyParameter(key); }
	}

	public class RSAKeyParameters : java.lang.Object, CipherParameters
	{
		private readonly Bc.Parameters.RsaKeyParameters key;
		public RSAKeyParameters(bool isPrivate, java.math.BigInteger modulus, java.math.BigInteger exponent)
		{
			key = new Bc.Parameters.RsaKeyParameters(isPrivate, modulus.value, exponent.value);
		}
		internal RSAKeyParameters(Bc.Parameters.RsaKeyParameters key) { this.key = key; }
		public java.math.BigInteger getModulus() { return new java.math.BigInteger(key.Modulus); }
		public java.math.BigInteger getExponent() { return new java.math.BigInteger(key.Exponent); }
		public bool isPrivate() { return key.IsPrivate; }
		public Bc.ICipherParameters bc() { return key; }
	}

	public class RSAKeyGenerationParameters : KeyGenerationParameters
	{
		internal readonly java.math.BigInteger publicExponent;
		internal readonly int certainty;
		public RSAKeyGenerationParameters(java.math.BigInteger publicExponent, java.security.SecureRandom random, int strength, int certainty)
			: base(random, strength)
		{
			this.publicExponent = publicExponent;
			this.certainty = certainty;
		}
	}
}

namespace org.bouncycastle.crypto.engines
{
	public class BlowfishEngine : BcBlockCipher
	{
		public BlowfishEngine() : base(new Bc.Engines.BlowfishEngine()) { }
	}

	public class RSAEngine : java.lang.Object, AsymmetricBlockCipher
	{
		private readonly Bc.Engines.RsaEngine engine = new Bc.Engines.RsaEngine();
		public void init(bool forEncryption, CipherParameters p) { engine.Init(forEncryption, p.bc()); }
		public int getInputBlockSize() { return engine.GetInputBlockSize(); }
		public int getOutputBlockSize() { return engine.GetOutputBlockSize(); }
		public byte[] processBlock(byte[] input, int inOff, int length)
		{
			try { return engine.ProcessBlock(input, inOff, length); }
			catch (Bc.DataLengthException e) { throw new DataLengthException(e.Message, e); }
		}
	}
}

namespace org.bouncycastle.crypto.modes
{
	public class CBCBlockCipher : BcBlockCipher
	{
		/// <summary>
		/// Only an engine made by this stub is accepted: any other BlockCipher fails the cast with
		/// InvalidCastException, whereas BouncyCastle wraps any implementation of the interface.
		/// </summary>
		public CBCBlockCipher(BlockCipher engine) : base(new Bc.Modes.CbcBlockCipher(((BcBlockCipher)engine).cipher)) { }
	}
}

namespace org.bouncycastle.crypto.paddings
{
	public class PaddedBufferedBlockCipher : BufferedBlockCipher
	{
		public PaddedBufferedBlockCipher(BlockCipher cipher) : base(new Bc.Paddings.PaddedBufferedBlockCipher(((BcBlockCipher)cipher).cipher as Bc.Modes.IBlockCipherMode ?? new Bc.Modes.EcbBlockCipher(((BcBlockCipher)cipher).cipher))) { }
	}
}

namespace org.bouncycastle.crypto.generators
{
	public class RSAKeyPairGenerator : java.lang.Object, AsymmetricCipherKeyPairGenerator
	{
		private readonly Bc.Generators.RsaKeyPairGenerator generator = new Bc.Generators.RsaKeyPairGenerator();
		public void init(KeyGenerationParameters p)
		{
			var rsa = (@params.RSAKeyGenerationParameters)p;
			generator.Init(new Bc.Parameters.RsaKeyGenerationParameters(rsa.publicExponent.value, rsa.random.random, rsa.strength, rsa.certainty));
		}
		public AsymmetricCipherKeyPair generateKeyPair()
		{
			Bc.AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
			return new AsymmetricCipherKeyPair(new @params.RSAKeyParameters((Bc.Parameters.RsaKeyParameters)pair.Public),
				new @params.RSAKeyParameters((Bc.Parameters.RsaKeyParameters)pair.Private));
		}
	}
}
