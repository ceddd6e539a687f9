/*
 * Defines the error raised when protected data fails to encrypt, decrypt or verify. Every
 * constructor hands its message, cause or both unchanged to the base nesting exception, so message
 * text and cause chaining come entirely from that base. The protected constructor rebuilds an
 * instance from serialized state, which the Serializable attribute requires.
 */
using System;

namespace common.util.rif.crypto
{
    [System.Serializable]
    public class CryptoException : com.talviren.util.NestingException
    {
        public const string CLSID = "$Id: CryptoException.java,v 1.1 2008-05-15 09:34:40 jdoe Exp $";

        /// <summary>
        /// Deserialization invokes this with the stored data, and the base restores the message and
        /// cause from it.
        /// </summary>
        [IKVM.Attributes.HideFromJavaAttribute]
        protected CryptoException(System.Runtime.Serialization.SerializationInfo a, System.Runtime.Serialization.StreamingContext b) : base(a, b)
        {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 159, 102 })]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CryptoException() :
            base()
        {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 163, 103 })]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CryptoException(string s) :
            base(s)
        {
        }

        /// <summary>
        /// Use when only the underlying failure is known, wrapping it without adding text.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 167, 103 })]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CryptoException(System.Exception throwable) :
            base(throwable)
        {
        }

        /// <summary>
        /// Keeps both a local explanation and the original failure as its cause.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 171, 104 })]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CryptoException(string s, System.Exception throwable) :
            base(s, throwable)
        {
        }
    }
}
