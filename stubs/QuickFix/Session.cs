// Stand-in for the old QuickFIX .NET wrapper (quickfix_net.dll): the FIX session (logon, heartbeat,
// test request, resend request and gap fill, sequence reset, logout) with the Application callbacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace QuickFix
{
    public interface Application
    {
        void onCreate(SessionID sessionID);
        void onLogon(SessionID sessionID);
        void onLogout(SessionID sessionID);
        void toAdmin(Message message, SessionID sessionID);
        void toApp(Message message, SessionID sessionID);
        void fromAdmin(Message message, SessionID sessionID);
        void fromApp(Message message, SessionID sessionID);
    }

    public class SessionNotFound : Exception { public SessionNotFound(string text) : base(text) { } }

    public class Session
    {
        static readonly Dictionary<SessionID, Session> sessions = new Dictionary<SessionID, Session>();

        readonly SessionID id;
        readonly Application app;
        readonly MessageStore store;
        readonly Log log;
        readonly MessageFactory factory;
        readonly DataDictionary dictionary;
        internal readonly bool initiator;
        internal readonly int heartBtInt;
        readonly object sync = new object();
        readonly SortedDictionary<int, Message> queue = new SortedDictionary<int, Message>();
        Stream stream;
        bool loggedOn, sentLogon, sentLogout, resendAsked, gotLogon;
        DateTime lastSent, lastReceived;
        int testRequests;
        internal readonly ManualResetEvent loggedOut = new ManualResetEvent(true);

        internal Session(SessionID id, Dictionary<string, string> settings, Application app, MessageStoreFactory stores, LogFactory logs, MessageFactory factory)
        {
            this.id = id; this.app = app; this.factory = factory;
            store = stores.create(id);
            log = logs != null ? logs.create(id) : null;
            initiator = SessionSettings.get(settings, "ConnectionType", "initiator") == "initiator";
            heartBtInt = int.Parse(SessionSettings.get(settings, "HeartBtInt", "30"));
            if (SessionSettings.get(settings, "UseDataDictionary", "N") == "Y")
            {
                string path = SessionSettings.get(settings, "DataDictionary");
                if (!File.Exists(path)) path = Path.Combine(Path.GetDirectoryName(typeof(Session).Assembly.Location), path);
                dictionary = new DataDictionary(path);
            }
            lock (sessions) sessions[id] = this;
            app.onCreate(id);
        }

        public static Session lookupSession(SessionID id)
        {
            Session s;
            lock (sessions) return sessions.TryGetValue(id, out s) ? s : null;
        }

        internal static List<Session> all() { lock (sessions) return sessions.Values.ToList(); }

        public static bool sendToTarget(Message message)
        {
            var h = message.getHeader();
            return sendToTarget(message, new SessionID(h.getField(8), h.getField(49), h.getField(56)));
        }
        public static bool sendToTarget(Message message, string senderCompID, string targetCompID)
        {
            message.getHeader().setField(49, senderCompID);
            message.getHeader().setField(56, targetCompID);
            return sendToTarget(message);
        }
        public static bool sendToTarget(Message message, SessionID id)
        {
            var s = lookupSession(id);
            if (s == null) throw new SessionNotFound(id.ToString());
            return s.send(message);
        }

        internal SessionID getSessionID() { return id; }
        public bool isLoggedOn() { return loggedOn; }
        /// <summary>
        /// This stub always reports the session as enabled, unlike QuickFIX, where isEnabled turns
        /// false after logout() is called on the session and true again after logon().
        /// </summary>
        public bool isEnabled() { return true; }
        public int getExpectedSenderNum() { return store.getNextSenderMsgSeqNum(); }
        public int getExpectedTargetNum() { return store.getNextTargetMsgSeqNum(); }
        public void setNextSenderMsgSeqNum(int num) { lock (sync) store.setNextSenderMsgSeqNum(num); }
        public void setNextTargetMsgSeqNum(int num) { lock (sync) store.setNextTargetMsgSeqNum(num); }

        void onEvent(string text) { if (log != null) log.onEvent(text); }

        Message admin(string type)
        {
            var m = factory.create(id.getBeginString(), type);
            return m;
        }

        // Fills the header, gives the message to toAdmin/toApp (DoNotSend drops an application message),
        // stores it and writes it if connected.
        internal bool send(Message message)
        {
            lock (sync)
            {
                var h = message.getHeader();
                h.setField(8, id.getBeginString());
                h.setField(49, id.getSenderCompID());
                h.setField(56, id.getTargetCompID());
                h.setField(new SendingTime());
                string type = message.msgType();
                bool isAdmin = Message.isAdmin(type);
                int seq = store.getNextSenderMsgSeqNum();
                h.setField(34, seq.ToString());
                if (isAdmin)
                {
                    app.toAdmin(message, id);
                    if (type == MsgType.LOGON && !gotLogon && message.isSetField(ResetSeqNumFlag.FIELD) && message.getField(ResetSeqNumFlag.FIELD) == "Y")
                    {
                        store.reset();
                        seq = 1;
                        h.setField(34, "1");
                    }
                }
                else
                {
                    try { app.toApp(message, id); }
                    catch (DoNotSend) { return false; }
                }
                string text = message.ToString();
                store.set(seq, text);
                store.setNextSenderMsgSeqNum(seq + 1);
                if (stream == null || !isAdmin && !loggedOn) return false;
                return write(text);
            }
        }

        bool write(string text)
        {
            try
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
                lastSent = DateTime.UtcNow;
                if (log != null) log.onOutgoing(text);
                return true;
            }
            catch (Exception e) { onEvent("Write failed: " + e.Message); return false; }
        }

        internal void connect(Stream s)
        {
            lock (sync)
            {
                stream = s; queue.Clear();
                loggedOn = sentLogon = sentLogout = resendAsked = gotLogon = false;
                lastSent = lastReceived = DateTime.UtcNow; testRequests = 0;
                loggedOut.Reset();
                onEvent("Connected");
                if (initiator) sendLogon();
            }
        }

        void sendLogon()
        {
            var logon = admin(MsgType.LOGON);
            logon.setField(98, "0");
            logon.setField(new HeartBtInt(heartBtInt));
            sentLogon = true;
            send(logon);
        }

        internal void disconnect()
        {
            Stream s;
            bool was;
            lock (sync)
            {
                s = stream; was = loggedOn;
                stream = null; loggedOn = false;
            }
            if (s == null) return;
            try { s.Close(); } catch (IOException) { }
            onEvent("Disconnected");
            loggedOut.Set();
            if (was) app.onLogout(id);
        }

        internal void logout(string reason)
        {
            lock (sync)
            {
                if (stream == null || sentLogout) return;
                var m = admin(MsgType.LOGOUT);
                if (reason != null) m.setField(new Text(reason));
                sentLogout = true;
                send(m);
            }
        }

        // Called each second by the connection: heartbeat when quiet, test request when the other side is.
        internal void tick()
        {
            bool drop = false;
            lock (sync)
            {
                if (stream == null || !loggedOn) return;
                var now = DateTime.UtcNow;
                double quiet = (now - lastReceived).TotalSeconds;
                if (quiet >= heartBtInt * (1.2 + testRequests))
                {
                    if (testRequests >= 2) drop = true;
                    else
                    {
                        testRequests++;
                        var t = admin(MsgType.TEST_REQUEST);
                        t.setField(new TestReqID("TEST"));
                        send(t);
                    }
                }
                else if ((now - lastSent).TotalSeconds >= heartBtInt) send(admin(MsgType.HEARTBEAT));
            }
            if (drop) { onEvent("Timed out waiting for heartbeat"); disconnect(); }
        }

        internal void next(string text)
        {
            if (log != null) log.onIncoming(text);
            Message m;
            try
            {
                var plain = new Message(text);
                m = factory.create(plain.getHeader().getField(8), plain.msgType());
                m.setString(text, dictionary);
            }
            catch (Exception e) { onEvent("Invalid message: " + e.Message); return; }
            bool drop = false;
            lock (sync)
            {
                lastReceived = DateTime.UtcNow; testRequests = 0;
                drop = !verify(m);
                if (!drop)
                    while (queue.Count > 0 && queue.Keys.First() <= store.getNextTargetMsgSeqNum())
                    {
                        var q = queue.Values.First();
                        queue.Remove(queue.Keys.First());
                        if (!verify(q)) { drop = true; break; }
                    }
            }
            if (drop) disconnect();
        }

        // Checks the sequence number and processes the message; false to drop the connection.
        bool verify(Message m)
        {
            var h = m.getHeader();
            string type = m.msgType();
            int seq = int.Parse(h.getField(34));
            bool possDup = h.isSetField(43) && h.getField(43) == "Y";
            // Apart from this rule and the sequence-number checks below, the stub validates
            // nothing in the header. QuickFIX by default also rejects messages whose
            // SenderCompID/TargetCompID don't match the session or whose SendingTime is too far
            // off (its CheckCompID and CheckLatency settings).
            if (!loggedOn && type != MsgType.LOGON) { onEvent("First message is not a logon"); return false; }
            if (type == MsgType.LOGON && m.isSetField(ResetSeqNumFlag.FIELD) && m.getField(ResetSeqNumFlag.FIELD) == "Y" && !sentLogon)
                store.reset();
            if (type == MsgType.LOGON) gotLogon = true;
            if (type == MsgType.SEQUENCE_RESET && !(m.isSetField(123) && m.getField(123) == "Y"))
            {
                store.setNextTargetMsgSeqNum(int.Parse(m.getField(36)));
                return true;
            }
            int expected = store.getNextTargetMsgSeqNum();
            if (seq < expected)
            {
                if (possDup) return true;
                onEvent("MsgSeqNum too low, expecting " + expected + " but received " + seq);
                logout("MsgSeqNum too low, expecting " + expected + " but received " + seq);
                return false;
            }
            if (seq > expected)
            {
                if (type == MsgType.LOGON) return process(m, type, false);
                queue[seq] = m;
                if (!resendAsked)
                {
                    resendAsked = true;
                    var r = admin(MsgType.RESEND_REQUEST);
                    r.setField(7, expected.ToString());
                    r.setField(16, "0");
                    send(r);
                }
                return true;
            }
            resendAsked = false;
            store.setNextTargetMsgSeqNum(seq + 1);
            return process(m, type, true);
        }

        bool process(Message m, string type, bool inOrder)
        {
            if (!Message.isAdmin(type))
            {
                // Only a missing required field on an application message is checked here.
                // QuickFIX with a data dictionary also validates admin messages, and rejects
                // unknown tags, bad field values and wrong formats.
                int missing = dictionary == null ? 0 : dictionary.missingField(m);
                if (missing != 0)
                {
                    var reject = admin(MsgType.REJECT);
                    reject.setField(new RefSeqNum(int.Parse(m.getHeader().getField(34))));
                    reject.setField(371, missing.ToString());
                    reject.setField(373, "1");
                    reject.setField(new Text("Required tag missing"));
                    send(reject);
                    return true;
                }
                try { app.fromApp(m, id); }
                catch (Exception e) { onEvent("fromApp: " + e.Message); }
                return true;
            }
            app.fromAdmin(m, id);
            switch (type)
            {
                case MsgType.LOGON:
                    if (!sentLogon)
                    {
                        if (m.isSetField(ResetSeqNumFlag.FIELD) && m.getField(ResetSeqNumFlag.FIELD) == "Y")
                        {
                            var reply = admin(MsgType.LOGON);
                            reply.setField(98, "0"); reply.setField(new HeartBtInt(heartBtInt)); reply.setField(new ResetSeqNumFlag(true));
                            sentLogon = true; send(reply);
                        }
                        else sendLogon();
                    }
                    loggedOn = true;
                    onEvent("Logon");
                    app.onLogon(id);
                    if (!inOrder && !resendAsked)
                    {
                        resendAsked = true;
                        var r = admin(MsgType.RESEND_REQUEST);
                        r.setField(7, store.getNextTargetMsgSeqNum().ToString()); r.setField(16, "0");
                        send(r);
                    }
                    return true;
                case MsgType.TEST_REQUEST:
                    var hb = admin(MsgType.HEARTBEAT);
                    hb.setField(new TestReqID(m.getField(TestReqID.FIELD)));
                    send(hb);
                    return true;
                case MsgType.RESEND_REQUEST:
                    resend(int.Parse(m.getField(7)), int.Parse(m.getField(16)));
                    return true;
                case MsgType.SEQUENCE_RESET:
                    int newSeq = int.Parse(m.getField(36));
                    if (newSeq > store.getNextTargetMsgSeqNum()) store.setNextTargetMsgSeqNum(newSeq);
                    return true;
                case MsgType.LOGOUT:
                    onEvent("Received logout");
                    if (!sentLogout) logout(null);
                    return false;
                default:
                    return true;
            }
        }

        // Resends the stored application messages as possible duplicates; admin messages become gap fills.
        void resend(int begin, int end)
        {
            int last = store.getNextSenderMsgSeqNum() - 1;
            if (end == 0 || end > last) end = last;
            int gapStart = 0;
            for (int seq = begin; seq <= end; seq++)
            {
                string text = store.get(seq);
                Message m = text == null ? null : new Message(text);
                bool keep = m != null && !Message.isAdmin(m.msgType());
                if (keep)
                {
                    var typed = factory.create(id.getBeginString(), m.msgType());
                    typed.setString(text, null);
                    var h = typed.getHeader();
                    h.setField(new OrigSendingTime(((SendingTime)h.getField(new SendingTime())).getValue()));
                    h.setField(new PossDupFlag(true));
                    h.setField(new SendingTime());
                    try { app.toApp(typed, id); } catch (DoNotSend) { keep = false; }
                    if (keep)
                    {
                        if (gapStart > 0) { gapFill(gapStart, seq); gapStart = 0; }
                        write(typed.ToString());
                        continue;
                    }
                }
                if (gapStart == 0) gapStart = seq;
            }
            if (gapStart > 0) gapFill(gapStart, end + 1);
        }

        void gapFill(int seq, int newSeq)
        {
            var m = admin(MsgType.SEQUENCE_RESET);
            var h = m.getHeader();
            h.setField(8, id.getBeginString()); h.setField(49, id.getSenderCompID()); h.setField(56, id.getTargetCompID());
            h.setField(34, seq.ToString()); h.setField(new PossDupFlag(true)); h.setField(new SendingTime());
            m.setField(123, "Y"); m.setField(36, newSeq.ToString());
            app.toAdmin(m, id);
            write(m.ToString());
        }
    }
}
