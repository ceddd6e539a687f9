// Stand-in for WebUtil: the loopback sign-in of the identity SDK. Authorization opens the sign-in page in the
// browser and waits on the loopback endpoint for the redirect that carries ?code=..., answers it with the page
// GetResponseHtml gives, and hands the code to the callback.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using WebUtil.Interfaces;

namespace WebUtil.Interfaces
{
    public interface IAuthorizationCallback
    {
        void SignInCompleted(string authorizationCode);
        void SignInFailed(Exception ex);
        void SignInCanceled();
        void SignInTimedOut();
    }

    public interface IAuthorization
    {
        void CancelSignIn();
        Task SignInAsync(Uri signInUrl);
    }

    public interface ISocketFactory { }

    public interface IBrowser
    {
        void Open(Uri uri);
    }
}

namespace WebUtil
{
    public static class Helpers
    {
        public static int FindRandomPort(IPAddress address)
        {
            var l = new TcpListener(address, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    public class Authorization : IAuthorization
    {
        public enum ResponseType { Ok, GeneralError, NotAllowed }

        readonly IAuthorizationCallback _callback;
        readonly IPEndPoint _endpoint;
        readonly IBrowser _browser;
        TcpListener _listener;
        CancellationTokenSource _canceled;

        public Authorization(IAuthorizationCallback callback, IPEndPoint endpoint, ISocketFactory socketFactory, IBrowser browser)
        {
            _callback = callback; _endpoint = endpoint; _browser = browser;
        }

        public Func<ResponseType, string> GetResponseHtml { get; set; }
        public TimeSpan Timeout { get; set; } = TimeSpan.FromMinutes(10);

        public void CancelSignIn()
        {
            _canceled?.Cancel();
            _listener?.Stop();
        }

        public async Task SignInAsync(Uri signInUrl)
        {
            var canceled = _canceled = new CancellationTokenSource();
            var listener = _listener = new TcpListener(_endpoint);
            listener.Start();
            if (_browser != null) _browser.Open(signInUrl); else Process.Start(signInUrl.AbsoluteUri);
            try
            {
                var accept = listener.AcceptTcpClientAsync();
                if (await Task.WhenAny(accept, Task.Delay(Timeout)) != accept) { listener.Stop(); _callback.SignInTimedOut(); return; }
                using (var client = await accept)
                using (var stream = client.GetStream())
                {
                    var requestLine = new StreamReader(stream, Encoding.ASCII).ReadLine() ?? "";
                    var target = requestLine.Split(' ').Length > 1 ? requestLine.Split(' ')[1] : "/";
                    var query = HttpUtility.ParseQueryString(new Uri(new Uri("http://127.0.0.1/"), target).Query);
                    var code = query["code"];
                    var type = code != null ? ResponseType.Ok : query["error"] == "access_denied" ? ResponseType.NotAllowed : ResponseType.GeneralError;
                    var reply = Encoding.UTF8.GetBytes(GetResponseHtml?.Invoke(type) ?? "HTTP/1.1 200 OK\r\n\r\n");
                    stream.Write(reply, 0, reply.Length);
                    if (code != null) _callback.SignInCompleted(code);
                    else _callback.SignInFailed(new InvalidOperationException(query["error"] ?? "no authorization code"));
                }
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is SocketException)
            {
                if (canceled.IsCancellationRequested) _callback.SignInCanceled(); else _callback.SignInFailed(ex);
            }
            finally { listener.Stop(); }
        }
    }
}
