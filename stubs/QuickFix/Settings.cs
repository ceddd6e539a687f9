// Stand-in for the old QuickFIX .NET wrapper (quickfix_net.dll): session ids, settings in the QuickFIX
// ini format, the file store of sequence numbers and sent messages, logs and the message factory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuickFix
{
    public class SessionID
    {
        readonly string begin, sender, target;
        public SessionID(string beginString, string senderCompID, string targetCompID) { begin = beginString; sender = senderCompID; target = targetCompID; }
        public string getBeginString() { return begin; }
        public string getSenderCompID() { return sender; }
        public string getTargetCompID() { return target; }
        public override string ToString() { return begin + ":" + sender + "->" + target; }
        public override bool Equals(object obj) { return obj is SessionID && obj.ToString() == ToString(); }
        public override int GetHashCode() { return ToString().GetHashCode(); }
    }

    public class ConfigError : Exception { public ConfigError(string text) : base(text) { } }

    public class SessionSettings
    {
        internal readonly Dictionary<string, string> defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<SessionID, Dictionary<string, string>> sessions = new Dictionary<SessionID, Dictionary<string, string>>();

        public SessionSettings(string file)
        {
            Dictionary<string, string> section = null;
            var read = new List<Dictionary<string, string>>();
            foreach (var raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#' || line[0] == ';') continue;
                if (line.StartsWith("["))
                {
                    string name = line.Trim('[', ']').Trim().ToUpperInvariant();
                    section = name == "DEFAULT" ? defaults : new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    if (name == "SESSION") read.Add(section);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (section != null && eq > 0) section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            foreach (var s in read)
            {
                foreach (var d in defaults) if (!s.ContainsKey(d.Key)) s[d.Key] = d.Value;
                sessions[new SessionID(get(s, "BeginString"), get(s, "SenderCompID"), get(s, "TargetCompID"))] = s;
            }
        }

        internal static string get(Dictionary<string, string> s, string key, string otherwise = null)
        {
            string v;
            if (s.TryGetValue(key, out v)) return v;
            if (otherwise == null) throw new ConfigError("Setting " + key + " is missing");
            return otherwise;
        }
    }

    public interface MessageStore
    {
        int getNextSenderMsgSeqNum();
        int getNextTargetMsgSeqNum();
        void setNextSenderMsgSeqNum(int value);
        void setNextTargetMsgSeqNum(int value);
        void set(int seqNum, string message);
        string get(int seqNum);
        void reset();
    }

    public interface MessageStoreFactory { MessageStore create(SessionID sessionID); }

    public class FileStoreFactory : MessageStoreFactory
    {
        readonly SessionSettings settings;
        public FileStoreFactory(SessionSettings settings) { this.settings = settings; }
        public MessageStore create(SessionID id)
        {
            string dir = SessionSettings.get(settings.sessions[id], "FileStorePath", "store");
            return new FileStore(Path.Combine(dir, string.Join("-", id.getBeginString(), id.getSenderCompID(), id.getTargetCompID())));
        }
    }

    // <prefix>.seqnums holds "sender : target"; <prefix>.body a line "seq<TAB>message" for each sent message.
    class FileStore : MessageStore
    {
        /// <summary>
        /// Unlike the QuickFIX file store, which also keeps a .header file of message offsets and a
        /// .session file with the creation time, this store writes only the .seqnums and .body
        /// files, so reset() has no creation time to renew.
        /// </summary>
        readonly string seqFile, bodyFile;
        int sender = 1, target = 1;
        readonly Dictionary<int, string> sent = new Dictionary<int, string>();

        public FileStore(string prefix)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(prefix)));
            seqFile = prefix + ".seqnums"; bodyFile = prefix + ".body";
            if (File.Exists(seqFile))
            {
                var parts = File.ReadAllText(seqFile).Split(':');
                sender = int.Parse(parts[0].Trim()); target = int.Parse(parts[1].Trim());
            }
            if (File.Exists(bodyFile))
                foreach (var line in File.ReadAllLines(bodyFile))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) sent[int.Parse(line.Substring(0, tab))] = line.Substring(tab + 1);
                }
        }

        void save() { File.WriteAllText(seqFile, sender.ToString("0000000000") + " : " + target.ToString("0000000000")); }
        public int getNextSenderMsgSeqNum() { return sender; }
        public int getNextTargetMsgSeqNum() { return target; }
        public void setNextSenderMsgSeqNum(int value) { sender = value; save(); }
        public void setNextTargetMsgSeqNum(int value) { target = value; save(); }
        public void set(int seqNum, string message) { sent[seqNum] = message; File.AppendAllText(bodyFile, seqNum + "\t" + message + "\n"); }
        public string get(int seqNum) { string m; return sent.TryGetValue(seqNum, out m) ? m : null; }
        public void reset() { sender = target = 1; sent.Clear(); File.WriteAllText(bodyFile, ""); save(); }
    }

    public interface Log
    {
        void clear();
        void onIncoming(string text);
        void onOutgoing(string text);
        void onEvent(string text);
    }

    public interface LogFactory
    {
        Log create();
        Log create(SessionID sessionID);
    }

    public class ScreenLogFactory : LogFactory
    {
        readonly SessionSettings settings;
        public ScreenLogFactory(SessionSettings settings) { this.settings = settings; }
        public Log create() { return new ScreenLog("GLOBAL", true, true, true); }
        public Log create(SessionID id)
        {
            Func<string, bool> on = key => SessionSettings.get(settings.sessions[id], key, "Y") == "Y";
            return new ScreenLog(id.ToString(), on("ScreenLogShowIncoming"), on("ScreenLogShowOutgoing"), on("ScreenLogShowEvents"));
        }

        class ScreenLog : Log
        {
            readonly string prefix; readonly bool incoming, outgoing, events;
            public ScreenLog(string prefix, bool incoming, bool outgoing, bool events) { this.prefix = prefix; this.incoming = incoming; this.outgoing = outgoing; this.events = events; }
            void write(bool on, string kind, string text)
            {
                if (on) Console.WriteLine("<{0:yyyyMMdd-HH:mm:ss.fff}, {1}, {2}> ({3})", DateTime.UtcNow, prefix, kind, text.Replace(SOH.VALUE, '|'));
            }
            public void clear() { }
            public void onIncoming(string text) { write(incoming, "incoming", text); }
            public void onOutgoing(string text) { write(outgoing, "outgoing", text); }
            public void onEvent(string text) { write(events, "event", text); }
        }
    }

    public interface MessageFactory { Message create(string beginString, string msgType); }

    // Makes the typed QuickFix42/QuickFix44 message for a version and type, else a plain Message.
    public class DefaultMessageFactory : MessageFactory
    {
        /// <summary>
        /// Only the QuickFix42 and QuickFix44 namespaces are indexed, and a type in any other
        /// namespace is keyed as FIX.4.4; other FIX versions therefore get a plain Message, while
        /// the QuickFIX factory builds typed messages for each FIX version it ships.
        /// </summary>
        static readonly Dictionary<string, Type> types = typeof(Message).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(Message)) && t.GetField("MsgType") != null)
            .ToDictionary(t => (t.Namespace == "QuickFix42" ? "FIX.4.2" : "FIX.4.4") + ":" + t.GetField("MsgType").GetValue(null));

        public Message create(string beginString, string msgType)
        {
            Type t;
            Message m = types.TryGetValue(beginString + ":" + msgType, out t) ? (Message)Activator.CreateInstance(t) : new Message();
            m.getHeader().setField(8, beginString);
            m.getHeader().setField(35, msgType);
            return m;
        }
    }
}
