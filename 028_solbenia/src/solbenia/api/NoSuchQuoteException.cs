/*
 * Unchecked exception for an instrument id with no quote. Its message ends in the id, e.g. "no
 * quote for instrument 42".
 */
namespace solbenia.api {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    [Serializable]
    public class NoSuchQuoteException : java.lang.RuntimeException {
        public NoSuchQuoteException(int instrumentId) : base("no quote for instrument " + instrumentId) {
        }

        /// <summary>
        /// Serialization constructor that defers to the base class.
        /// </summary>
        [HideFromJava]
        protected NoSuchQuoteException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }
    }
}
