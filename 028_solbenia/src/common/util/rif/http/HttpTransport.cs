namespace common.util.rif.http
{
    using IKVM.Attributes;

    using global::java.io;

    /**
     * 
     * This interface is an abstraction shared by all versions of
     * java HttpURLConnection(s) that provides a limited but functional API for a http transport.
     * 
     */

    public interface HttpTransport
    {
        public const int HTTP_OK = 200;


        void setRequestProperty(string name, string value);

        [Throws(new string[] { "java.io.IOException" })]
        void connect();

        [Throws(new string[] { "java.io.IOException" })]
        int getResponseCode();

        [Throws(new string[] { "java.io.IOException" })]
        string getResponseMessage();

        void close();

        [Throws(new string[] { "java.io.IOException" })]
        int getContentLength();

        [Throws(new string[] { "java.io.IOException" })]
        InputStream getInputStream();

        [Throws(new string[] { "java.io.IOException" })]
        void enableOutput();

        [Throws(new string[] { "java.io.IOException" })]
        OutputStream getOutputStream();

        bool isReusable();
    }
}
