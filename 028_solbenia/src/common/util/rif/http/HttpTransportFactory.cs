namespace common.util.rif.http
{
    using IKVM.Attributes;

    /**
     *
     * This interface provides an api for a class that prepares a HttpTransport, having its URL and method
     * already set.
     *
     */

    public interface HttpTransportFactory
    {

        [Throws(new string[] { "java.io.IOException" })]
        HttpTransport prepareTransport(string url);
    }
}
