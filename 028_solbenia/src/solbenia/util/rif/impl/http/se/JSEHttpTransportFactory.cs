/*
 * Opens an HttpURLConnection for a URL and sets it up for a POST that reads the reply and bypasses
 * caches. It wraps the connection in JSEHttpTransportImpl and returns it as an HttpTransport.
 */
#pragma warning disable 1591

namespace solbenia.util.rif.impl.http.se
{
    using System;

    using IKVM.Attributes;

    using global::java.io;
    using global::java.net;

    using global::common.util.rif.http;

    [Implements(new string[] { "common.util.rif.http.HttpTransportFactory" })]
    public class JSEHttpTransportFactory : global::java.lang.Object, HttpTransportFactory
    {
        [LineNumberTable(17)]
        public JSEHttpTransportFactory()
            : base()
        {
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 161, 123, 103, 107, 103 })]
        public virtual HttpTransport prepareTransport(string url)
        {
            // The cast only succeeds when the URL's scheme yields an HTTP connection, as http or
            // https do. A malformed URL fails here with an IOException subclass.
            HttpURLConnection connection = (HttpURLConnection)new URL(url).openConnection();
            connection.setDoInput(true);
            connection.setRequestMethod("POST");
            connection.setUseCaches(false);
            // Output is not enabled here, so callers must call enableOutput before writing a
            // request body.
            return new JSEHttpTransportImpl(connection);
        }
    }
}
#pragma warning restore 1591
