// Stand-in for the old QuickFIX .NET wrapper (quickfix_net.dll): TCP initiator and acceptor, and the
// engine's status page (HttpServer) on HttpAcceptPort.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace QuickFix
{
    // Reads whole messages (8=..|9=len|..|10=nnn|) off a stream, checking body length and checksum.
    class Connection
    {
        readonly Stream stream;
        readonly List<byte> buffer = new List<byte>();
        public Connection(Stream stream) { this.stream = stream; }

        public string read()
        {
            var chunk = new byte[4096];
            while (true)
            {
                string text = take();
                if (text != null) return text;
                int n = stream.Read(chunk, 0, chunk.Length);
                if (n <= 0) return null;
                buffer.AddRange(chunk.Take(n));
            }
        }

        string take()
        {
            string s = Encoding.ASCII.GetString(buffer.ToArray());
            int start = s.IndexOf("8=");
            if (start < 0) return null;
            int lenAt = s.IndexOf(SOH.VALUE + "9=", start);
            if (lenAt < 0) return null;
            int lenEnd = s.IndexOf(SOH.VALUE, lenAt + 1);
            if (lenEnd < 0) return null;
            int len;
            if (!int.TryParse(s.Substring(lenAt + 3, lenEnd - lenAt - 3), out len)) { buffer.RemoveRange(0, lenEnd); return take(); }
            int trailer = lenEnd + 1 + len;
            int end = s.IndexOf(SOH.VALUE, trailer);
            if (end < 0) return null;
            string msg = s.Substring(start, end + 1 - start);
            buffer.RemoveRange(0, end + 1);
            int sum = Encoding.ASCII.GetBytes(s.Substring(start, trailer - start)).Sum(b => (int)b) % 256;
            if (s.Substring(trailer, end - trailer) != "10=" + sum.ToString("000")) return take();
            return msg;
        }
    }

    public abstract class SocketConnector
    {
        protected readonly SessionSettings settings;
        protected readonly Dictionary<SessionID, Session> sessions = new Dictionary<SessionID, Session>();
        protected readonly List<Thread> threads = new List<Thread>();
        protected volatile bool running;

        protected SocketConnector(Application app, MessageStoreFactory store, SessionSettings settings, LogFactory logFactory, MessageFactory factory, string type)
        {
            this.settings = settings;
            foreach (var s in settings.sessions.Where(s => SessionSettings.get(s.Value, "ConnectionType", "initiator") == type))
                sessions[s.Key] = new Session(s.Key, s.Value, app, store, logFactory, factory);
        }

        public bool isLoggedOn() { return sessions.Values.Any(s => s.isLoggedOn()); }

        protected void serve(Stream stream, Session known)
        {
            var conn = new Connection(stream);
            Session session = known;
            if (session != null) session.connect(stream);
            var ticker = new Timer(_ => { if (session != null) session.tick(); }, null, 1000, 1000);
            try
            {
                string text;
                while ((text = conn.read()) != null)
                {
                    if (session == null)
                    {
                        var h = new Message(text).getHeader();
                        sessions.TryGetValue(new SessionID(h.getField(8), h.getField(56), h.getField(49)), out session);
                        if (session == null) return;
                        session.connect(stream);
                    }
                    session.next(text);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                ticker.Dispose();
                if (session != null) session.disconnect();
                stream.Close();
            }
        }

        public void start()
        {
            running = true;
            startThreads();
        }

        protected abstract void startThreads();
        protected virtual void stopListening() { }

        public void stop() { stop(false); }

        // Logs out each session, waits for the replies unless forced, then closes the connections.
        public void stop(bool force)
        {
            running = false;
            stopListening();
            foreach (var s in sessions.Values) s.logout(null);
            if (!force) foreach (var s in sessions.Values) s.loggedOut.WaitOne(2000);
            foreach (var s in sessions.Values) s.disconnect();
            foreach (var t in threads) t.Join(2000);
            threads.Clear();
        }

        protected void run(ThreadStart body)
        {
            var t = new Thread(body) { IsBackground = true };
            threads.Add(t);
            t.Start();
        }
    }

    public class SocketInitiator : SocketConnector
    {
        public SocketInitiator(Application app, MessageStoreFactory store, SessionSettings settings, LogFactory logFactory, MessageFactory factory)
            : base(app, store, settings, logFactory, factory, "initiator") { }

        protected override void startThreads()
        {
            foreach (var pair in sessions)
            {
                var cfg = settings.sessions[pair.Key];
                var session = pair.Value;
                string host = SessionSettings.get(cfg, "SocketConnectHost", "127.0.0.1");
                int port = int.Parse(SessionSettings.get(cfg, "SocketConnectPort"));
                int reconnect = int.Parse(SessionSettings.get(cfg, "ReconnectInterval", "30"));
                run(() =>
                {
                    while (running)
                    {
                        try
                        {
                            var client = new TcpClient();
                            client.Connect(host, port);
                            serve(client.GetStream(), session);
                        }
                        catch (SocketException) { }
                        for (int i = 0; i < reconnect * 10 && running; i++) Thread.Sleep(100);
                    }
                });
            }
        }
    }

    // The same initiator; the old API also named it so (044).
    public class ThreadedSocketInitiator : SocketInitiator
    {
        public ThreadedSocketInitiator(Application app, MessageStoreFactory store, SessionSettings settings, LogFactory logFactory, MessageFactory factory)
            : base(app, store, settings, logFactory, factory) { }
    }

    public class SocketAcceptor : SocketConnector
    {
        readonly List<TcpListener> listeners = new List<TcpListener>();

        public SocketAcceptor(Application app, MessageStoreFactory store, SessionSettings settings, LogFactory logFactory, MessageFactory factory)
            : base(app, store, settings, logFactory, factory, "acceptor") { }

        protected override void startThreads()
        {
            foreach (int port in sessions.Keys.Select(id => int.Parse(SessionSettings.get(settings.sessions[id], "SocketAcceptPort"))).Distinct())
            {
                // The listener takes only the loopback address and SocketAcceptHost is never read,
                // whereas a QuickFIX acceptor listens on all local addresses unless
                // SocketAcceptHost names one, so remote counterparties cannot connect here.
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                listeners.Add(listener);
                run(() =>
                {
                    try
                    {
                        while (running)
                        {
                            var client = listener.AcceptTcpClient();
                            new Thread(() => serve(client.GetStream(), null)) { IsBackground = true }.Start();
                        }
                    }
                    catch (SocketException) { }
                    catch (ObjectDisposedException) { }
                });
            }
        }

        protected override void stopListening()
        {
            foreach (var l in listeners) l.Stop();
            listeners.Clear();
        }
    }

    // The engine's status page: a table of the sessions, their state and sequence numbers.
    public class HttpServer
    {
        static TcpListener listener;

        public static void startGlobal(SessionSettings settings)
        {
            string port;
            if (listener != null || !settings.defaults.TryGetValue("HttpAcceptPort", out port)) return;
            // Also bound to loopback only; the request line read below is thrown away, so every
            // path gets the same table, unlike the QuickFIX status page, which serves per-session
            // pages and actions such as resetting a session.
            var l = listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
            l.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (var client = l.AcceptTcpClient())
                        {
                            var stream = client.GetStream();
                            new StreamReader(stream).ReadLine();
                            var html = new StringBuilder("<html><body><table border=\"1\"><tr><th>Session</th><th>Logged on</th><th>Next sender</th><th>Next target</th></tr>");
                            foreach (var s in Session.all())
                                html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>", WebUtility.HtmlEncode(s.getSessionID().ToString()),
                                    s.isLoggedOn() ? "yes" : "no", s.getExpectedSenderNum(), s.getExpectedTargetNum());
                            byte[] body = Encoding.UTF8.GetBytes(html.Append("</table></body></html>").ToString());
                            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/html\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            stream.Write(body, 0, body.Length);
                        }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public static void stopGlobal()
        {
            if (listener == null) return;
            listener.Stop();
            listener = null;
        }
    }
}
