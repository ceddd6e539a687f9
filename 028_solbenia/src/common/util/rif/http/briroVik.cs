/*
 * Creates the HTTP transport factory at call time by loading a class by name through the Java
 * runtime and calling its no-argument constructor. The name is a static override if one is set,
 * otherwise the built-in default, and both reading and setting it take the type's lock. Two
 * serializable version exceptions only pass their version number on to the base type.
 */
using System;
using System.Runtime.CompilerServices;

namespace common.util.rif.http
{
    public class HttpTransportManager
    {
        /// <summary>
        /// Null means no override is set.
        /// </summary>
        private static string factoryClassName;
        public const string DEFAULT_FACTORY_CLASS = "solbenia.util.rif.impl.http.se.JSEHttpTransportFactory";

        public static HttpTransportFactory getTransportFactory()
        {
            // The name is read once per call, so a later override only affects later calls, and
            // each call returns a new factory instance.
            string text = getFactoryClassName();
            java.lang.Class @class;
            try
            {
                @class = java.lang.Class.forName(text);
            }
            catch (java.lang.ClassNotFoundException ex)
            {
                // A missing class becomes an unchecked state error, so callers need not handle a
                // checked exception.
                throw new java.lang.IllegalStateException(ex);
            }

            object obj2;
            try
            {
                obj2 = @class.newInstance();
            }
            catch (java.lang.Exception ex)
            {
                // Any failure to create the instance is wrapped the same way, such as a missing
                // public no-argument constructor or a constructor that throws.
                throw new java.lang.IllegalStateException(ex);
            }
            // If the loaded class does not implement HttpTransportFactory, this cast throws and
            // the error is not wrapped.
            return (HttpTransportFactory)obj2;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private static string getFactoryClassName()
        {
            if (factoryClassName != null)
            {
                return factoryClassName;
            }
            return DEFAULT_FACTORY_CLASS;
        }

        public HttpTransportManager()
        {
        }

        /// <summary>
        /// Passing null brings back the default class name.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void setTransportFactoryClassName(string className)
        {
            factoryClassName = className;
        }
    }
}

namespace solbenia.api
{
    [global::System.Serializable]
    public class VersionIncompatibleException : VersionException
    {
        public new const string CLSID = "$Id: VersionIncompatibleException.java 92 2006-02-21 11:34:13Z jdoe $";

        public VersionIncompatibleException(int version)
            : base(version)
        {
        }

        /// <summary>
        /// This constructor rebuilds the exception when it is deserialized.
        /// </summary>
        protected VersionIncompatibleException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    [global::System.Serializable]
    public class VersionNotUpToDateException : VersionException
    {
        public new const string CLSID = "$Id: VersionNotUpToDateException.java 92 2006-02-21 11:34:13Z jdoe $";

        public VersionNotUpToDateException(int version)
            : base(version)
        {
        }

        protected VersionNotUpToDateException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
