/*
 * Signals that a client session could not be created; each constructor only passes a message, a
 * cause, both, or serialization data on to NestingException.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace solbenia.api
{
[Serializable]
public class SessionInstantiationException : com.talviren.util.NestingException
{
	public const string CLSID = "$Id: SessionInstantiationException.java 138 2006-10-04 09:53:01Z asmith $";

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
        159,
        162,
        103
    })]
    public SessionInstantiationException(string s) : base(s)
    {
    }

    /// <summary>
    /// Keeps the underlying failure as the cause, together with the message.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
       159,
       166,
       104
    })]
    public SessionInstantiationException(string s, Exception throwable) : base(s, throwable)
    {
    }

    /// <summary>
    /// Creates the exception with neither a message nor a cause.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
       159,
       169,
       102
    })]
    public SessionInstantiationException()
    {
    }

    /// <summary>
    /// Wraps a cause without adding a message of its own.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
       159,
       173,
       103
    })]
    public SessionInstantiationException(Exception throwable) : base(throwable)
    {
    }

    /// <summary>
    /// Lets .NET serialization rebuild the exception, since the class is marked Serializable.
    /// </summary>
    [HideFromJava]
    protected SessionInstantiationException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
    {
    }
}
}
