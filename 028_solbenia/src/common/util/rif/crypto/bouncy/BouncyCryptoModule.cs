/*
 * Wraps a Bouncy Castle block cipher engine and its key parameters as a CryptoModule that encrypts
 * and decrypts whole byte arrays in CBC mode with padding. Subclasses supply the engine and
 * parameters through the protected constructor, and the module keeps both for its lifetime. Each
 * encrypt or decrypt call builds a fresh padded CBC cipher from them through
 * getBufferedBlockCipher and runs the whole input through it. Library exceptions are rethrown as
 * the module's own CryptoException. Both calls are synchronized on the instance, so calls sharing
 * the one engine do not interleave.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using org.bouncycastle.crypto;
using org.bouncycastle.crypto.modes;
using org.bouncycastle.crypto.paddings;
using System;
using System.Runtime.CompilerServices;

namespace common.util.rif.crypto.bouncy
{
	[Implements(new string[]{"common.util.rif.crypto.CryptoModule"})]
	public abstract class BouncyCryptoModule : java.lang.Object, CryptoModule
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private BlockCipher engine;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private CipherParameters @params;

		public const string CLSID = "$Id: BouncyCryptoModule.java,v 1.1 2008-05-15 09:34:40 jdoe Exp $";

		[LineNumberTable(new byte[]
		{
			159, 125, 99, 145, 109
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private BufferedBlockCipher getBufferedBlockCipher(bool for_encryption)
		{
			bool bufferedBlockCipher_;
			// The flag only chooses the direction passed to init below: true sets the cipher up
			// for encryption, false for decryption.
			if (for_encryption)
			{
				bufferedBlockCipher_ = true;
			}
			else
			{
				bufferedBlockCipher_ = false;
			}
			// A new CBC and padding wrapper is built on every call around the same engine, and
			// init must run before any bytes are processed.
			CBCBlockCipher cbcBlockCipher = new CBCBlockCipher(engine);
			PaddedBufferedBlockCipher paddedBufferedBlockCipher = new PaddedBufferedBlockCipher(cbcBlockCipher);
			paddedBufferedBlockCipher.init(bufferedBlockCipher_, @params);
			return paddedBufferedBlockCipher;
		}

		[LineNumberTable(new byte[]
		{
			159, 169, 104, 103, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal BouncyCryptoModule(BlockCipher engine, CipherParameters @params)
			: base()
		{
			this.engine = engine;
			this.@params = @params;
		}

		[LineNumberTable(33)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getAlgorithmName()
		{
			StringBuffer stringBuf = new StringBuffer();
			return stringBuf.append(engine.getAlgorithmName()).append("/CBC").toString();
		}

		[LineNumberTable(new byte[]
		{
			159, 180, 104, 105, 103, 109, 105, 159,
			14, 98
		})]
		[Throws(new string[]{"common.util.rif.crypto.CryptoException"})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual byte[] encrypt(byte[] input)
		{
			byte[] ___result;
			try
			{
				BufferedBlockCipher encrypting_cipher = getBufferedBlockCipher(true);
				// The size includes the padding, so the buffer holds the full padded result; for
				// example, a 20-byte input with a 16-byte block needs 32.
				int out_size = encrypting_cipher.getOutputSize(input.Length);
				byte[] @out = new byte[out_size];
				int processed = encrypting_cipher.processBytes(input, 0, input.Length, @out, 0);
				// doFinal writes the last padded block after the bytes already produced. Its count
				// is not needed, because the buffer was sized for the whole output.
				encrypting_cipher.doFinal(@out, processed);
				___result = @out;
			}
			catch (org.bouncycastle.crypto.CryptoException x)
			{
				org.bouncycastle.crypto.CryptoException ce = x;
				// Only the library's checked CryptoException is caught here and wrapped in the
				// module's exception of the same simple name.
				throw new CryptoException(ce);
			}
			return ___result;
		}

		[LineNumberTable(new byte[]
		{
			2, 104, 104, 141, 105, 101, 105, 108,
			159, 15, 98
		})]
		[Throws(new string[]{"common.util.rif.crypto.CryptoException"})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual byte[] decrypt(byte[] encrypted_message)
		{
			byte[] ___result;
			try
			{
				BufferedBlockCipher dencrypting_cipher = getBufferedBlockCipher(false);
				// Padding only adds bytes, so the ciphertext length is an upper bound for the
				// plaintext.
				byte[] buf = new byte[encrypted_message.Length];
				int processed = dencrypting_cipher.processBytes(encrypted_message, 0, encrypted_message.Length, buf, 0);
				int dprocessed = dencrypting_cipher.doFinal(buf, processed);
				// doFinal strips the padding and returns the bytes it wrote, so len is the
				// plaintext length. For example, 32 ciphertext bytes that end in 12 pad bytes give
				// 20.
				int len = processed + dprocessed;
				byte[] real_result = new byte[len];
				// The plaintext is copied into an exact-length array to drop the unused tail of
				// buf.
				ByteCodeHelper.arraycopy_primitive_1((Array)buf, 0, (Array)real_result, 0, len);
				___result = real_result;
			}
			catch (InvalidCipherTextException x)
			{
				// Bad padding or a corrupt final block surfaces as InvalidCipherTextException and
				// is rethrown wrapped.
				InvalidCipherTextException ce = x;
				throw new CryptoException(ce);
			}
			return ___result;
		}
	}
}
