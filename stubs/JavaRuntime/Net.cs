// Stand-in: java.net's URL and HttpURLConnection over HttpWebRequest (the request body is sent on the first
// look at the response), java.math.BigInteger (Java's big-endian two's complement bytes), java.security.SecureRandom,
// java.rmi.RemoteException.
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;

namespace java.net
{
	[Serializable] public class MalformedURLException : java.io.IOException { public MalformedURLException(string m) : base(m) { } }

	public class URL : java.lang.Object
	{
		private readonly Uri uri;
		public URL(string spec)
		{
			if (!Uri.TryCreate(spec, UriKind.Absolute, out uri)) throw new MalformedURLException(spec);
		}
		public URLConnection openConnection() { return new HttpURLConnection(uri); }
		public override string toString() { return uri.ToString(); }
	}

	public abstract class URLConnection : java.lang.Object { }

	public class HttpURLConnection : URLConnection
	{
		// Cookies last for the process, as with a default cookie manager: the gateway keeps its session by one.
		private static readonly CookieContainer cookies = new CookieContainer();
		private readonly HttpWebRequest request;
		private java.io.ByteArrayOutputStream body;
		private HttpWebResponse response;

		internal HttpURLConnection(Uri uri)
		{
			request = (HttpWebRequest)WebRequest.Create(uri);
			// KeepAlive is off, so each request opens its own connection, unlike java.net, which
			// reuses kept-alive connections by default.
			request.KeepAlive = false;
			request.CookieContainer = cookies;
			request.ServicePoint.ConnectionLimit = 16;
		}
		/// <summary>
		/// setDoInput, setDoOutput, setUseCaches and connect ignore their arguments here, whereas
		/// connect in java.net opens the connection at once.
		/// </summary>
		public void setDoInput(bool on) { }
		public void setDoOutput(bool on) { }
		public void setUseCaches(bool on) { }
		public void setRequestMethod(string method) { request.Method = method; }
		public void setRequestProperty(string name, string value) { request.Headers[name] = value; }
		public void connect() { }
		public java.io.OutputStream getOutputStream() { return body ?? (body = new java.io.ByteArrayOutputStream()); }

		private HttpWebResponse answer()
		{
			if (response != null) return response;
			try
			{
				byte[] data = body?.toByteArray() ?? new byte[0];
				request.ContentLength = data.Length;
				if (data.Length > 0 || request.Method == "POST")
					using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e) when (e.Response is HttpWebResponse r) { response = r; }
			catch (WebException e) { throw new java.io.IOException(e.Message, e); }
			return response;
		}
		public int getResponseCode() { return (int)answer().StatusCode; }
		public string getResponseMessage() { return answer().StatusDescription; }
		public int getContentLength() { return (int)answer().ContentLength; }
		/// <summary>
		/// For a 4xx or 5xx status java.net throws an IOException here, but this stub returns the
		/// error response's body, because answer keeps the response that the WebException carries.
		/// </summary>
		public java.io.InputStream getInputStream() { return new java.io.StreamInput(answer().GetResponseStream()); }
		public void disconnect() { response?.Close(); }
	}
}

namespace java.math
{
	public class BigInteger : java.lang.Object
	{
		public readonly Org.BouncyCastle.Math.BigInteger value;
		public BigInteger(Org.BouncyCastle.Math.BigInteger value) { this.value = value; }
		public BigInteger(string s, int radix) { value = new Org.BouncyCastle.Math.BigInteger(s, radix); }
		public BigInteger(byte[] twosComplement) { value = new Org.BouncyCastle.Math.BigInteger(twosComplement); }
		public byte[] toByteArray() { return value.ToByteArray(); }
		public override bool equals(object o) { return o is BigInteger b && b.value.Equals(value); }
		public override int hashCode() { return value.GetHashCode(); }
		public override string toString() { return value.ToString(); }
	}
}

namespace java.security
{
	public class SecureRandom : java.lang.Object
	{
		public readonly Org.BouncyCastle.Security.SecureRandom random;
		public SecureRandom() { random = new Org.BouncyCastle.Security.SecureRandom(); }
		public SecureRandom(byte[] seed) { random = new Org.BouncyCastle.Security.SecureRandom(); random.SetSeed(seed); }
		public void nextBytes(byte[] bytes) { random.NextBytes(bytes); }
	}
}

namespace java.rmi
{
	[Serializable]
	public class RemoteException : java.io.IOException
	{
		public RemoteException() { }
		public RemoteException(string message) : base(message) { }
		public RemoteException(string message, System.Exception cause) : base(message, cause) { }
		protected RemoteException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
