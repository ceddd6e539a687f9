/*
 * Signals that a requester could not be initialized, optionally carrying a message and the causing
 * exception through its nesting base class.
 */
using System;
using System.Runtime.Serialization;

namespace common.util.rif
{
    /// <summary>
    /// Will be thrown if requester can't be initialized by any reason.
    /// User can retrieve the exception which caused the requester initialization failure using getCause() method.
    /// </summary>
    [Serializable]
    public class RequesterInitializationException : com.talviren.util.NestingException
    {
        public RequesterInitializationException(Exception throwable) : base(throwable)
        {
        }

        public RequesterInitializationException()
        {
        }

        public RequesterInitializationException(string s) : base(s)
        {
        }

        public RequesterInitializationException(string s, Exception throwable) : base(s, throwable)
        {
        }

        /// <summary>
        /// This protected constructor lets the Serializable exception be rebuilt from serialized
        /// data, passing the stored state to the base class.
        /// </summary>
        protected RequesterInitializationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
