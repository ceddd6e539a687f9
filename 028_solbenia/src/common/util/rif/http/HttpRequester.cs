/*
 * Requester over HTTP: each request is its Storable form (RequestResponseSerializer) POSTed to the gateway
 * URL, through a transport the factory prepares; the response body is the Storable response. A command
 * (COMMAND header, HttpReqCommands) asks the gateway for its versions or closes the session. The ENCRYPTION
 * header gives the EncryptionModes of the call; an encrypted body passes through the crypto module, which
 * only the secure requester has. The gateway keeps the caller's session by the cookie it sets.
 */
using common.util.rif.crypto;
using common.util.storable;

namespace common.util.rif.http
{
	/// <summary>
	/// Carries each call over a fresh transport from the factory. getCryptoModule returns null
	/// here, so doMakeRequest sends and reads clear bodies even when the protected constructor
	/// passes true for an encryption flag; only a subclass that returns a module turns encryption
	/// on.
	/// </summary>
	public class HttpRequester : SecuredRequestor, HttpReqCommands
	{
		/// <summary>
		/// Header whose value is the decimal EncryptionModes.mode of the two directions;
		/// doMakeRequest sets it on every call, unencrypted ones included.
		/// </summary>
		public const string ENCRYPTION_KEY = "ENCRYPTION";

		private static readonly org.apache.log4j.Category log = org.apache.log4j.Category.getInstance("common.util.rif.http.HttpRequester");

		private readonly string url;

		private readonly HttpTransportFactory transport_factory;

		/// <summary>
		/// Public callers always get a requester with both encryption defaults off.
		/// </summary>
		public HttpRequester(string url, HttpTransportFactory transport_factory, StorableTypes storables)
			: this(url, transport_factory, storables, false, false)
		{
		}

		protected internal HttpRequester(string url, HttpTransportFactory transport_factory, StorableTypes storables, bool encrypt_requests, bool encrypt_responses)
			: base(storables, encrypt_requests, encrypt_responses)
		{
			this.url = url;
			this.transport_factory = transport_factory;
		}

		public override string getConnString()
		{
			return this.url;
		}

		public override CryptoModule getCryptoModule()
		{
			return null;
		}

		/// <summary>
		/// Every command, close and request opens its own transport for the same url, and each of
		/// them closes it in a finally block; virtual so a subclass can supply the connection
		/// differently.
		/// </summary>
		protected internal virtual HttpTransport getConnection()
		{
			return new TransportWrapper(this.transport_factory.prepareTransport(this.url));
		}

		protected internal virtual void writeByteArray(global::java.io.OutputStream os, byte[] data)
		{
			os.write(data, 0, data.Length);
		}

		/// <summary>
		/// Reads 4096-byte chunks until read returns 0 or less, so an empty body yields an empty
		/// array rather than an error.
		/// </summary>
		private static byte[] readBody(HttpTransport connection)
		{
			global::java.io.InputStream input = connection.getInputStream();
			global::java.io.ByteArrayOutputStream body = new global::java.io.ByteArrayOutputStream();
			byte[] buf = new byte[4096];
			for (int n; (n = input.read(buf, 0, buf.Length)) > 0;)
			{
				body.write(buf, 0, n);
			}
			return body.toByteArray();
		}

		/// <summary>
		/// Anything but 200, other 2xx codes included, throws an IOException naming the step, the
		/// code and the message; callers read the body only after this passes.
		/// </summary>
		private static void ensureOk(HttpTransport connection, string what)
		{
			int code = connection.getResponseCode();
			if (code != 200)
			{
				throw new global::java.io.IOException(what + " failed; server response: " + code + " - " + connection.getResponseMessage());
			}
		}

		/// <summary>Asks the gateway for its versions and logs them.</summary>
		protected internal virtual void doHelloRequest()
		{
			log.info("gateway " + this.url + " versions: " + this.doRequestVersions());
		}

		protected internal override void doInitialize()
		{
			this.doHelloRequest();
		}

		/// <summary>
		/// An IOException is logged and swallowed, so it never leaves close; the response code is
		/// read only to finish the exchange and is not checked. connection stays null if
		/// getConnection throws, hence the ?. in finally.
		/// </summary>
		protected internal override void doClose()
		{
			HttpTransport connection = null;
			try
			{
				connection = this.getConnection();
				connection.setRequestProperty(HttpReqCommands.COMMAND_KEY, HttpReqCommands.CLOSE_SESSION_COMMAND);
				connection.connect();
				connection.getResponseCode();
			}
			catch (global::java.io.IOException e)
			{
				log.warn("closing the session failed", e);
			}
			finally
			{
				connection?.close();
			}
		}

		protected internal override Versions doRequestVersions()
		{
			HttpTransport connection = this.getConnection();
			try
			{
				connection.setRequestProperty(HttpReqCommands.COMMAND_KEY, HttpReqCommands.VERSION_COMMAND);
				connection.connect();
				ensureOk(connection, "version request");
				StorableInputStream input = new StorableInputStream(new global::java.io.ByteArrayInputStream(readBody(connection)));
				// The body is two big-endian ints; the first becomes latest, the second the other
				// Versions argument.
				int latest = input.readInt();
				return new Versions(latest, input.readInt());
			}
			finally
			{
				connection.close();
			}
		}

		protected internal override void doMakeRequest(Request request, ResponseHandler handler)
		{
			CryptoModule crypto = this.getCryptoModule();
			// Encryption applies only when there is a crypto module and the matching default is
			// on; with this class's null module both flags stay false.
			bool encrypt_request = crypto != null && this.doEncryptRequestsByDefault();
			bool encrypt_response = crypto != null && this.doEncryptResponsesByDefault();
			byte[] body = this.serializeRequest(request);
			if (encrypt_request)
			{
				body = crypto.encrypt(body);
			}
			HttpTransport connection = this.getConnection();
			byte[] answer;
			try
			{
				connection.setRequestProperty(ENCRYPTION_KEY, global::java.lang.String.valueOf(EncryptionModes.mode(encrypt_request, encrypt_response)));
				connection.enableOutput();
				connection.connect();
				global::java.io.OutputStream os = connection.getOutputStream();
				this.writeByteArray(os, body);
				os.flush();
				ensureOk(connection, "request " + request.getMethodId());
				answer = readBody(connection);
			}
			finally
			{
				// The transport is closed before decrypting, deserializing and calling the
				// handler, so a failing handler leaves no connection open; if ensureOk or a read
				// throws, the handler is never called.
				connection.close();
			}
			if (encrypt_response)
			{
				answer = crypto.decrypt(answer);
			}
			handler.onResponse(this.deserializeResponse(answer));
		}
	}
}
