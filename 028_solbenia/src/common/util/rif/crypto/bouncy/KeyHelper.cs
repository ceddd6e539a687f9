/*
 * Static helpers for key material: random secret keys, RSA key pairs, storing and loading RSA
 * public keys, and single-block RSA encryption. writeRSAPublicKey and readRSAPublicKey are a
 * matched pair. The modulus goes out before the exponent, each as a byte array through the
 * storable streams, and both must be read back in that order. getCachedRSAKeyPair generates one
 * pair on first use and keeps it in a static field. The encrypt and decrypt helpers build a new
 * RSAEngine on each call.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using common.util.storable;
using java.io;
using java.lang;
using java.math;
using java.security;
using org.bouncycastle.crypto;
using org.bouncycastle.crypto.engines;
using org.bouncycastle.crypto.generators;
using org.bouncycastle.crypto.@params;

namespace common.util.rif.crypto.bouncy
{
	public class KeyHelper : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 188, 103, 159, 11, 159, 2, 135,
			231, 69, 101
		})]
		public static byte[] generateSecretKey(int size, byte[] seed)
		{
			// Zero or negative sizes are rejected, with the size given in the message.
			if (size <= 0)
			{
				StringBuffer stringBuf = new StringBuffer();
				string message = stringBuf.append("size: ").append(size).toString();
				throw new IllegalArgumentException(message);
			}
			SecureRandom sr;
			// A null seed leaves SecureRandom to seed itself; a non-null seed is passed to its
			// constructor.
			if (seed == null)
			{
				sr = new SecureRandom();
			}
			else
			{
				sr = new SecureRandom(seed);
			}
			byte[] secret = new byte[size];
			// The whole array is drawn again until the first byte is nonzero, so the key never
			// starts with a zero byte; later bytes may still be zero.
			do
			{
				sr.nextBytes(secret);
			}
			while (secret[0] == 0);
			return secret;
		}

		[LineNumberTable(new byte[]
		{
			47, 107, 114, 143, 107, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AsymmetricCipherKeyPair generateRSAKeyPair()
		{
			SecureRandom rand = new SecureRandom();
			// Hex 10001 is the public exponent 65537.
			BigInteger pub_exp = new BigInteger("10001", 16);
			// The keys get a 1024-bit modulus, and the prime tests run at certainty 80.
			RSAKeyGenerationParameters para = new RSAKeyGenerationParameters(pub_exp, rand, 1024, 80);
			RSAKeyPairGenerator generator = new RSAKeyPairGenerator();
			generator.init(para);
			AsymmetricCipherKeyPair pair = generator.generateKeyPair();
			return pair;
		}

		public const string class_version = "$Id: KeyHelper.java,v 1.2 2009-07-27 16:48:56 asmith Exp $";

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public KeyHelper()
			: base()
		{
		}

		[LineNumberTable(35)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] generateSecretKey(int size)
		{
			return generateSecretKey(size, null);
		}

		[LineNumberTable(new byte[]
		{
			22, 103, 113, 113
		})]
		[Throws(new string[]{"java.io.IOException"})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void writeRSAPublicKey(OutputStream @out, RSAKeyParameters key)
		{
			StorableOutputStream storableOutputStream = new StorableOutputStream(@out);
			// toByteArray gives the big-endian two's-complement form, which the BigInteger(byte[])
			// constructor in readRSAPublicKey turns back into the same number.
			storableOutputStream.writeObject(key.getModulus().toByteArray());
			storableOutputStream.writeObject(key.getExponent().toByteArray());
		}

		[Throws(new string[]{"java.io.IOException"})]
		[LineNumberTable(new byte[]
		{
			35, 103, 123, 123
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RSAKeyParameters readRSAPublicKey(InputStream @in)
		{
			StorableInputStream storableInputStream = new StorableInputStream(@in);
			// The casts throw if the stream does not hold byte arrays at these positions.
			BigInteger modulus = new BigInteger((byte[])storableInputStream.readObject());
			BigInteger exponent = new BigInteger((byte[])storableInputStream.readObject());
			// False marks the parameters as a public key.
			RSAKeyParameters key = new RSAKeyParameters(false, modulus, exponent);
			return key;
		}

		private static AsymmetricCipherKeyPair keyPair = null;

		[LineNumberTable(new byte[]
		{
			59, 106, 106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AsymmetricCipherKeyPair getCachedRSAKeyPair()
		{
			// The pair is made on the first call only; every later call returns that same pair.
			if (keyPair == null)
			{
				keyPair = generateRSAKeyPair();
			}
			return keyPair;
		}

		[LineNumberTable(new byte[]
		{
			65, 102, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] encryptWithPublicKey(byte[] to_encrypt, RSAKeyParameters public_key)
		{
			RSAEngine engine = new RSAEngine();
			engine.init(true, public_key);
			// processBlock handles one block only, so the input must encode a number smaller than
			// the key's modulus.
			byte[] result = engine.processBlock(to_encrypt, 0, to_encrypt.Length);
			return result;
		}

		[LineNumberTable(new byte[]
		{
			71, 102, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] decryptWithPrivateKey(byte[] to_decrypt, RSAKeyParameters private_key)
		{
			RSAEngine engine = new RSAEngine();
			// False selects decryption. The output is the minimal byte form of the recovered
			// number, so any leading zero bytes of the original are not restored.
			engine.init(false, private_key);
			byte[] result = engine.processBlock(to_decrypt, 0, to_decrypt.Length);
			return result;
		}
	}
}
