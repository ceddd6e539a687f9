namespace common.util.rif.http
{
	using System;
	using System.Runtime.CompilerServices;

	///
	/// <summary> HTTP requester with encrypted traffic support.</summary>
	///
	/// <seealso cref="common.util.rif.http.HttpRequester">
	/// </seealso>
	public class SecureHttpRequester : common.util.rif.http.HttpRequester
	{
		private static org.apache.log4j.Category log;
		private common.util.rif.crypto.CryptoModule crypto_module;
		static SecureHttpRequester()
		{
			log = org.apache.log4j.Category.getInstance("common.util.rif.http.SecureHttpRequester");
		}
		public const System.String CLSID = "$Id: SecureHttpRequester.java,v 1.1 2008-05-15 09:34:41 jdoe Exp $";
		public const System.Int32 SECRET_KEY_LENGTH = 16;

		public SecureHttpRequester(System.String url, common.util.rif.http.HttpTransportFactory transport_factory, common.util.storable.StorableTypes storables)
			: base(url, transport_factory, storables, true, true)
		{
		}
		public const System.String HELLO_COMMAND = "HELLO";
		public const System.String PUBLIC_KEY_EXCHANGE_COMMAND = "PUBLIC_KEY_EXCHANGE";
		public const System.String SECRET_EXCHANGE = "SECRET_KEY_EXCHANGE";
		///
		/// <summary> Exchanges 'HELLO's with a server.
		/// 
		/// </summary>
		/// <param name="connection">an HTTP connection
		/// </param>
		/// <exception cref="java.io.IOException">on networking error
		/// </exception>
		private void  doHelloStage(common.util.rif.http.HttpTransport connection)
		{
			log.debug("Initializing secure session: hello stage");
			connection.setRequestProperty("COMMAND", HELLO_COMMAND);
			connection.connect();
			int code = connection.getResponseCode();
			if (code == 200)
			{
				org.apache.log4j.Category logger = log;
				logger.info(new java.lang.StringBuffer().append("Session has been initialized; server response: ").append(connection.getResponseCode()).append(" - ").append(connection.getResponseMessage()).toString());
				doHelloRequest();
			}
			else
			{
				org.apache.log4j.Category logger = log;
				logger.error(new java.lang.StringBuffer().append("Session initialization failed; server response: ").append(code).append(" - ").append(connection.getResponseMessage()).toString());
				System.String ___message = "Hello stage broken";
				throw new java.io.IOException(___message);
			}
		}
		///
		/// <summary> Obtains server's public key.
		/// 
		/// </summary>
		/// <param name="connection">a connection
		/// </param>
		/// <returns> server's public key
		/// </returns>
		/// <exception cref="java.io.IOException">on networking error
		/// </exception>
		private org.bouncycastle.crypto.@params.RSAKeyParameters doPubKeysExchangeStage(common.util.rif.http.HttpTransport connection)
		{
			log.debug("Initializing secure session: obtaining server's public key");
			connection.setRequestProperty("COMMAND", PUBLIC_KEY_EXCHANGE_COMMAND);
			connection.connect();
			int code = connection.getResponseCode();
			if (code == 200)
			{
				java.io.InputStream is_Renamed = connection.getInputStream();
				org.bouncycastle.crypto.@params.RSAKeyParameters serverPublicKey = common.util.rif.crypto.bouncy.KeyHelper.readRSAPublicKey(is_Renamed);
				log.debug("Public keys exchange stage done.");
				return serverPublicKey;
			}
			org.apache.log4j.Category logger = log;
			logger.error(new java.lang.StringBuffer().append("Session initialization failed; server response: ").append(code).append(" - ").append(connection.getResponseMessage()).toString());
			System.String ___message = "Public keys exchange stage broken";
			throw new java.io.IOException(___message);
		}
		///
		/// <summary> Generates a private key.
		/// 
		/// </summary>
		/// <returns> a generated fkey
		/// </returns>
		private byte[] generatePrivateKey()
		{
			return common.util.rif.crypto.bouncy.KeyHelper.generateSecretKey(SECRET_KEY_LENGTH);
		}
		///
		/// <summary> Exchanges encrypted secret keys with the server.
		/// 
		/// </summary>
		/// <param name="connection">a connection
		/// </param>
		/// <param name="encryptedSecretKey">an encrypted secret key to exchange
		/// </param>
		/// <exception cref="java.io.IOException">on networking error
		/// </exception>
		private void  doSecretKeyExchangeStage(common.util.rif.http.HttpTransport connection, byte[] encryptedSecretKey)
		{
			log.debug("Initializing secure session: sending encrypted secret key to the server");
			connection.setRequestProperty("COMMAND", SECRET_EXCHANGE);
			connection.enableOutput();
			connection.connect();
			java.io.OutputStream oos = connection.getOutputStream();
			writeByteArray(oos, encryptedSecretKey);
			oos.flush();
			int code = connection.getResponseCode();
			if (code == 200)
			{
				log.debug("Secret key exchange stage done.");
			}
			else
			{
				org.apache.log4j.Category logger = log;
				logger.error(new java.lang.StringBuffer().append("Session initialization failed; server response: ").append(code).append(" - ").append(connection.getResponseMessage()).toString());
				System.String ___message = "Secret key exchange stage broken";
				throw new java.io.IOException(___message);
			}
		}
		///
		/// <summary> Sets a crypto module to use.
		/// 
		/// </summary>
		/// <param name="module">a module
		/// </param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void  setCryptoModule(common.util.rif.crypto.CryptoModule module)
		{
			crypto_module = module;
		}
		///
		/// <summary> Initializes the data exchange.
		/// Connects to the gateway server and negotiates for a session key.
		/// 
		/// </summary>
		/// <exception cref="java.io.IOException">if something goes wrong
		/// </exception>
		protected internal override void  doInitialize()
		{
			log.debug("doInitialize()");
			common.util.rif.http.HttpTransport connection = null;
			try
			{
				//Try to send "HELLO" to the host
				connection = getConnection();
				doHelloStage(connection);
			}
			finally
			{
				if (connection != null)
					connection.close();
			}
			//Server has confirmed "HELLO"
			org.bouncycastle.crypto.@params.RSAKeyParameters serverPublicKey;
			try
			{
				connection = getConnection();
				//	Exchange of Public Keys
				serverPublicKey = doPubKeysExchangeStage(connection);
			}
			finally
			{
				if (connection != null)
					connection.close();
			}
			//Obtain new secret key
			byte[] privateKey = generatePrivateKey();
			byte[] encryptedSecretKey = common.util.rif.crypto.bouncy.KeyHelper.encryptWithPublicKey(privateKey, serverPublicKey);
			//Exchange secret keys
			try
			{
				connection = getConnection();
				doSecretKeyExchangeStage(connection, encryptedSecretKey);
				setCryptoModule(new common.util.rif.crypto.bouncy.BlowfishCryptoModule(privateKey));
				org.apache.log4j.Category logger = log;
				logger.info(new java.lang.StringBuffer().append("Secure session initialized: ").append(connection.getResponseCode()).append(" - ").append(connection.getResponseMessage()).toString());
			}
			finally
			{
				if (connection != null)
					connection.close();
			}
		}
		///
		/// <summary> Returns a crypto module to use for message encryption</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sealed override common.util.rif.crypto.CryptoModule getCryptoModule()
		{
			return crypto_module;
		}
	}
}
