/*
 * Runs one OAuth authorization-code sign-in over a loopback address. A TcpListener on a free port
 * serves as the redirect URI, the browser is sent to the authorize endpoint, and the first
 * connection to the listener is read for its request line. Once the listener has started, every
 * outcome comes back in an AuthCodeProviderExecutionResult: a code, cancellation, a timeout or an
 * error. The listener is stopped on every path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using TechSmith.CloudServices.Api.OAuth;

namespace RelayRecorder.Upload
{
    /// <summary>
    /// RedirectUri is set on every result, because the token exchange must send the same
    /// redirect_uri as the authorize request.
    /// </summary>
    public class AuthCodeProviderExecutionResult
    {
        public AuthCodeProviderExecutionStatus Status { get; set; }
        public string AuthCode { get; set; }
        public Uri RedirectUri { get; set; }
        public Exception Error { get; set; }
    }

    /// <summary>
    /// Gets an authorization code through the browser: opens the sign-in page of the config's server with a loopback
    /// redirect URI and waits there for the redirect that carries the code (or an error), until cancelled or timed out.
    /// Where no browser opens (Mono), the page's address goes to the trace, to be opened by hand.
    /// </summary>
    public class AuthCodeProvider : IAuthCodeProvider
    {
        private readonly AccessTokenRequestConfig _config;

        public AuthCodeProvider(AccessTokenRequestConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// Bounds only the wait for the browser to connect, not the reading of its request.
        /// </summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromMinutes(10);

        public async Task<AuthCodeProviderExecutionResult> GetAuthCodeAsync(CancellationToken cancellationToken)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var redirectUri = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            var result = new AuthCodeProviderExecutionResult { RedirectUri = redirectUri };
            try
            {
                var signInUrl = new UriBuilder(new Uri(new Uri(_config.StsBaseUrl), "/connect/authorize"))
                {
                    Query = "response_type=code&client_id=" + Uri.EscapeDataString(_config.ClientId) + "&redirect_uri=" + Uri.EscapeDataString(redirectUri.AbsoluteUri)
                        + "&scope=" + Uri.EscapeDataString(string.Join(" ", _config.Scopes))
                };
                // Only Win32Exception is caught here, so the wait for the redirect goes on. Any
                // other failure reaches the outer catch as an Error.
                try { Process.Start(signInUrl.Uri.AbsoluteUri); }
                catch (Win32Exception) { Trace.WriteLine("No browser opened; sign in at " + signInUrl.Uri.AbsoluteUri); }
                var accept = listener.AcceptTcpClientAsync();
                // Cancelling the token ends the delay task, which makes WhenAny return.
                // Cancellation is checked first, so a cancel that races a connection still reports
                // Cancelled.
                var done = await Task.WhenAny(accept, Task.Delay(Timeout, cancellationToken));
                if (cancellationToken.IsCancellationRequested)
                {
                    result.Status = AuthCodeProviderExecutionStatus.Cancelled;
                    return result;
                }
                if (done != accept)
                {
                    result.Status = AuthCodeProviderExecutionStatus.TimeOut;
                    return result;
                }
                // Only the first connection is served, and only its first line is read. For "GET
                // /?code=abc HTTP/1.1", parts[1] is "/?code=abc", which resolves against
                // redirectUri to the code "abc". A line with no target falls back to "/" and
                // yields no code.
                using (var client = await accept)
                using (var stream = client.GetStream())
                {
                    var requestLine = new StreamReader(stream, Encoding.ASCII).ReadLine() ?? string.Empty;
                    var parts = requestLine.Split(' ');
                    var query = HttpUtility.ParseQueryString(new Uri(redirectUri, parts.Length > 1 ? parts[1] : "/").Query);
                    var reply = Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\n\r\n<html><body>You can close this window.</body></html>");
                    stream.Write(reply, 0, reply.Length);
                    result.AuthCode = query["code"];
                    // Without a code, Error carries the redirect's error value:
                    // "?error=access_denied" gives the message "access_denied".
                    result.Status = result.AuthCode != null ? AuthCodeProviderExecutionStatus.Success : AuthCodeProviderExecutionStatus.Error;
                    if (result.AuthCode == null)
                    {
                        result.Error = new InvalidOperationException(query["error"] ?? "No authorization code came back.");
                    }
                }
            }
            catch (Exception ex)
            {
                result.Status = AuthCodeProviderExecutionStatus.Error;
                result.Error = ex;
            }
            finally
            {
                // Frees the port on every exit, including the early Cancelled and TimeOut returns.
                listener.Stop();
            }
            return result;
        }
    }
}
