/*
 * Adapts one HttpURLConnection to the HttpTransport interface. Every method except isReusable
 * forwards to the wrapped connection, and close maps to disconnect. Callers set headers and call
 * enableOutput before connect. They then write through getOutputStream and read the status, length
 * and body.
 */
#pragma warning disable 1591

namespace solbenia.util.rif.impl.http.se
{
    using System;

    using IKVM.Attributes;

    using global::java.io;
    using global::java.net;

    using global::common.util.rif.http;


    [Implements(new string[] { "common.util.rif.http.HttpTransport" })]
    public class JSEHttpTransportImpl : global::java.lang.Object, HttpTransport
    {
        // The wrapped connection, set once in the constructor and never replaced.
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private HttpURLConnection impl;

        [LineNumberTable(new byte[] { 159, 160, 104, 103 })]
        public JSEHttpTransportImpl(HttpURLConnection impl)
            : base()
        {
            this.impl = impl;
        }

        [LineNumberTable(new byte[] { 159, 165, 109 })]
        public virtual void setRequestProperty(string name, string value)
        {
            // Must come before connect, because HttpURLConnection rejects header changes once
            // connected.
            this.impl.setRequestProperty(name, value);
        }

        [LineNumberTable(new byte[] { 159, 169, 108 })]
        public virtual void enableOutput()
        {
            // Must precede connect and getOutputStream; without it HttpURLConnection refuses to
            // hand out an output stream.
            this.impl.setDoOutput(true);
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 173, 107 })]
        public virtual void connect()
        {
            this.impl.connect();
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(35)]
        public virtual int getResponseCode()
        {
            // Connects and sends the request first if that has not happened yet; compare the
            // result with HTTP_OK, 200.
            return this.impl.getResponseCode();
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(39)]
        public virtual OutputStream getOutputStream()
        {
            return this.impl.getOutputStream();
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(43)]
        public virtual InputStream getInputStream()
        {
            return this.impl.getInputStream();
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(47)]
        public virtual int getContentLength()
        {
            // Returns -1 when the response carries no Content-Length header.
            return this.impl.getContentLength();
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(51)]
        public virtual string getResponseMessage()
        {
            return this.impl.getResponseMessage();
        }

        [LineNumberTable(new byte[] { 5, 107 })]
        public virtual void close()
        {
            this.impl.disconnect();
        }

        public virtual bool isReusable()
        {
            // Reports true unconditionally, without consulting the wrapped connection.
            return true;
        }
    }
}
#pragma warning restore 1591
