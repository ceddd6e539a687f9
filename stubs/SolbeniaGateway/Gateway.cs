// Stand-in for the broker's HTTP gateway (028's server): listens on loopback at the URL path 028's SessionFactory
// uses, keeps each caller's session by a cookie, answers the commands of the COMMAND header (HELLO, the RSA
// public key, the Blowfish secret key, VERSION, CLOSE_SESSION) and runs Storable requests through 028's own
// Invoker on a broker in memory: logins, instruments, quotes and candles from the data given to it, orders that
// fill (market at once, limit when the price reaches it), accounts and their details, working orders, positions,
// account summary, messages, state updates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using common.util.rif;
using common.util.rif.crypto;
using common.util.rif.crypto.bouncy;
using common.util.storable;
using org.bouncycastle.crypto;
using org.bouncycastle.crypto.@params;
using solbenia.api;
using solbenia.api.impl;

namespace SolbeniaGateway
{
	public sealed class Gateway : IDisposable
	{
		public const string Path = "/gateway/servlet/solbenia.gateway.HttpGateway";
		private readonly HttpListener listener = new HttpListener();
		private readonly Invoker invoker = new Invoker(ServerAPI.getRemoteMethods(), new InvocationEventsProvider());
		private readonly RequestResponseSerializer serializer = new RequestResponseSerializer(PublicApiStorables.getInstance());
		private readonly AsymmetricCipherKeyPair keys = KeyHelper.generateRSAKeyPair();
		private readonly Dictionary<string, Caller> callers = new Dictionary<string, Caller>();
		internal readonly Broker broker;
		public readonly int Port;

		public Gateway(int port, string dataFile)
		{
			broker = new Broker(dataFile);
			Port = port;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/gateway/");
			listener.Start();
			listener.BeginGetContext(OnContext, null);
		}

		/// <summary>A free loopback port for a gateway.</summary>
		public static int FreePort()
		{
			var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8097;
			string data = args.Length > 1 ? args[1] : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SolbeniaGateway", "gateway.txt");
			using (new Gateway(port, data))
			{
				Console.WriteLine("gateway on iph://127.0.0.1:" + port + " (Enter stops it)");
				Console.ReadLine();
			}
		}

		private sealed class Caller
		{
			public CryptoModule Crypto;
			public readonly Session Session;
			public Caller(Broker broker) { Session = new Session(broker); }
		}

		private void OnContext(IAsyncResult ar)
		{
			HttpListenerContext context;
			try { context = listener.EndGetContext(ar); }
			catch (Exception) { return; }
			listener.BeginGetContext(OnContext, null);
			try { Answer(context); }
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				context.Response.StatusCode = 500;
			}
			context.Response.Close();
		}

		private static byte[] ReadBody(HttpListenerRequest request)
		{
			var m = new MemoryStream();
			request.InputStream.CopyTo(m);
			return m.ToArray();
		}

		private void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			string command = request.Headers["COMMAND"];
			string id = request.Cookies["JSESSIONID"]?.Value;
			Caller caller;
			lock (callers)
			{
				if (command == "HELLO" || id == null || !callers.ContainsKey(id))
				{
					id = Guid.NewGuid().ToString("N");
					callers[id] = new Caller(broker);
					response.Cookies.Add(new Cookie("JSESSIONID", id, "/"));
				}
				caller = callers[id];
			}
			var body = new java.io.ByteArrayOutputStream();
			switch (command)
			{
			case "HELLO":
				break;
			case "PUBLIC_KEY_EXCHANGE":
				KeyHelper.writeRSAPublicKey(body, (RSAKeyParameters)keys.getPublic());
				break;
			case "SECRET_KEY_EXCHANGE":
				caller.Crypto = new BlowfishCryptoModule(KeyHelper.decryptWithPrivateKey(ReadBody(request), (RSAKeyParameters)keys.getPrivate()));
				break;
			case "VERSION":
				var versions = new StorableOutputStream(body);
				versions.writeInt(ServerAPI.PUBLIC_API_VERSION);
				versions.writeInt(ServerAPI.MINIMAL_COMPATIBLE_VERSION);
				break;
			case "CLOSE_SESSION":
				lock (callers) callers.Remove(id);
				break;
			default:
				int mode = int.Parse(request.Headers["ENCRYPTION"] ?? "0");
				byte[] data = ReadBody(request);
				if (EncryptionModes.encryptedRequest(mode)) data = caller.Crypto.decrypt(data);
				Response answer = invoker.invoke(caller.Session, serializer.deserializeRequest(data));
				byte[] bytes = serializer.serializeResponse(answer);
				if (EncryptionModes.encryptedResponse(mode)) bytes = caller.Crypto.encrypt(bytes);
				body.write(bytes, 0, bytes.Length);
				break;
			}
			byte[] result = body.toByteArray();
			response.ContentLength64 = result.Length;
			response.OutputStream.Write(result, 0, result.Length);
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
