/*
 * Unchecked exception for an instrument symbol with no match. Its message is the prefix plus the
 * symbol, e.g. "no such instrument: ABC".
 */
namespace solbenia.api {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    [Serializable]
    public class NoSuchInstrumentException : java.lang.RuntimeException {
        public NoSuchInstrumentException(string symbol) : base("no such instrument: " + symbol) {
        }

        /// <summary>
        /// Serialization constructor that defers to the base class.
        /// </summary>
        [HideFromJava]
        protected NoSuchInstrumentException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }
    }
}
