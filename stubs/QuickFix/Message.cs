// Stand-in for the old QuickFIX .NET wrapper (quickfix_net.dll): tag=value messages (header, body,
// trailer, repeating groups) with body length and checksum, parsed with a data dictionary when given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuickFix
{
    public class FieldMap
    {
        internal readonly List<KeyValuePair<int, string>> fields = new List<KeyValuePair<int, string>>();
        internal readonly Dictionary<int, List<Group>> groups = new Dictionary<int, List<Group>>();
        internal int[] order;

        protected FieldMap(int[] order) { this.order = order; }

        int IndexOf(int tag) { return fields.FindIndex(kv => kv.Key == tag); }

        public void setField(int tag, string value)
        {
            int i = IndexOf(tag);
            if (i < 0) fields.Add(new KeyValuePair<int, string>(tag, value));
            else fields[i] = new KeyValuePair<int, string>(tag, value);
        }
        public void setField(Field field) { setField(field.getField(), field.getString()); }
        public string getField(int tag)
        {
            int i = IndexOf(tag);
            if (i < 0) throw new FieldNotFound(tag);
            return fields[i].Value;
        }
        public Field getField(Field field) { field.setString(getField(field.getField())); return field; }
        public int getInt(int tag) { return int.Parse(getField(tag)); }
        public bool isSetField(int tag) { return IndexOf(tag) >= 0; }
        public bool isSetField(Field field) { return isSetField(field.getField()); }
        public void removeField(int tag) { fields.RemoveAll(kv => kv.Key == tag); groups.Remove(tag); }

        public bool hasGroup(int tag) { return groups.ContainsKey(tag) && groups[tag].Count > 0; }
        public void addGroup(Group group)
        {
            List<Group> list;
            if (!groups.TryGetValue(group.getFieldTag(), out list)) groups[group.getFieldTag()] = list = new List<Group>();
            list.Add(group.copy());
            setField(group.getFieldTag(), list.Count.ToString());
        }
        public Group getGroup(uint num, Group group)
        {
            List<Group> list;
            if (!groups.TryGetValue(group.getFieldTag(), out list) || num < 1 || num > list.Count) throw new FieldNotFound(group.getFieldTag());
            list[(int)num - 1].copyTo(group);
            return group;
        }

        internal void copyTo(FieldMap to)
        {
            to.fields.Clear(); to.fields.AddRange(fields);
            to.groups.Clear();
            foreach (var g in groups) to.groups[g.Key] = g.Value.Select(x => x.copy()).ToList();
        }

        // Fields in the given order first, the rest as they were set; each group count followed by its entries.
        internal void write(StringBuilder sb, params int[] skip)
        {
            IEnumerable<KeyValuePair<int, string>> list = fields;
            if (order != null)
                list = fields.OrderBy(kv => { int i = Array.IndexOf(order, kv.Key); return i < 0 ? int.MaxValue : i; });
            foreach (var kv in list)
            {
                if (Array.IndexOf(skip, kv.Key) >= 0) continue;
                sb.Append(kv.Key).Append('=').Append(kv.Value).Append(SOH.VALUE);
                List<Group> gl;
                if (groups.TryGetValue(kv.Key, out gl))
                    foreach (var g in gl) g.write(sb);
            }
        }
    }

    public class Group : FieldMap
    {
        readonly int field, delim;
        public Group(int field, int delim) : this(field, delim, null) { }
        public Group(int field, int delim, int[] order) : base(order ?? new[] { delim }) { this.field = field; this.delim = delim; }
        public int getFieldTag() { return field; }
        internal Group copy() { var g = new Group(field, delim, order); copyTo(g); return g; }
    }

    public class Message : FieldMap
    {
        static readonly int[] HeaderTags = { 8, 9, 35, 49, 56, 115, 128, 90, 91, 34, 50, 142, 57, 143, 116, 144, 129, 145, 43, 97, 52, 122, 212, 213, 347, 369, 370, 627 };
        static readonly int[] TrailerTags = { 93, 89, 10 };

        public class Header : FieldMap { internal Header(int[] order) : base(order ?? new[] { 8, 9, 35 }) { } }
        public class Trailer : FieldMap { internal Trailer(int[] order) : base(order) { } }

        Header header;
        Trailer trailer;

        public Message() : this(null, null, null) { }
        public Message(string text) : this() { setString(text, null); }
        public Message(string text, DataDictionary dictionary) : this() { setString(text, dictionary); }
        public Message(BeginString beginString, MsgType msgType) : this()
        {
            header.setField(beginString); header.setField(msgType);
        }
        public Message(int[] headerOrder, int[] bodyOrder, int[] trailerOrder) : base(bodyOrder)
        {
            header = new Header(headerOrder); trailer = new Trailer(trailerOrder);
        }
        public Message(int[] headerOrder, int[] bodyOrder, int[] trailerOrder, string text, DataDictionary dictionary)
            : this(headerOrder, bodyOrder, trailerOrder) { setString(text, dictionary); }

        public Header getHeader() { return header; }
        public Trailer getTrailer() { return trailer; }
        public void set(Field field) { setField(field); }

        // A typed message looks at the same fields as the one it is made from.
        internal void share(Message from) { header = from.header; trailer = from.trailer; from.copyTo(this); }
        internal void adopt(Message from) { header = from.header; trailer = from.trailer; }

        internal string msgType() { return header.isSetField(35) ? header.getField(35) : ""; }
        internal static bool isAdmin(string type) { return type.Length == 1 && "012345A".IndexOf(type[0]) >= 0; }

        /// <summary>
        /// The body length and checksum are worked out only into the returned text and are never
        /// stored in the header or trailer, unlike QuickFIX, whose toString also sets fields 9 and
        /// 10 on the message itself.
        /// </summary>
        public override string ToString()
        {
            var body = new StringBuilder();
            header.write(body, 8, 9);
            write(body);
            trailer.write(body, 10);
            var sb = new StringBuilder();
            sb.Append("8=").Append(header.isSetField(8) ? header.getField(8) : "").Append(SOH.VALUE);
            sb.Append("9=").Append(Encoding.ASCII.GetByteCount(body.ToString())).Append(SOH.VALUE).Append(body);
            int sum = Encoding.ASCII.GetBytes(sb.ToString()).Sum(b => (int)b) % 256;
            return sb.Append("10=").Append(sum.ToString("000")).Append(SOH.VALUE).ToString();
        }

        /// <summary>
        /// This parse never compares the 9 and 10 values it reads against the text, so a wrong body
        /// length or checksum goes through unnoticed; QuickFIX's own parse checks both by default
        /// and throws InvalidMessage when either is wrong.
        /// </summary>
        public void setString(string text, DataDictionary dictionary)
        {
            header.fields.Clear(); fields.Clear(); trailer.fields.Clear(); groups.Clear(); header.groups.Clear();
            var pairs = text.Split(new[] { SOH.VALUE }, StringSplitOptions.RemoveEmptyEntries).Select(p =>
            {
                int eq = p.IndexOf('=');
                if (eq <= 0) throw new InvalidMessage("Bad field: " + p);
                return new KeyValuePair<int, string>(int.Parse(p.Substring(0, eq)), p.Substring(eq + 1));
            }).ToList();
            string type = pairs.FirstOrDefault(kv => kv.Key == 35).Value ?? "";
            int pos = 0;
            while (pos < pairs.Count)
            {
                var kv = pairs[pos++];
                bool inHeader = dictionary != null ? dictionary.header.fields.Contains(kv.Key) || HeaderTags.Contains(kv.Key) : HeaderTags.Contains(kv.Key);
                FieldMap map = inHeader ? (FieldMap)header : TrailerTags.Contains(kv.Key) ? trailer : this;
                map.setField(kv.Key, kv.Value);
                DataDictionary.GroupSpec spec;
                if (dictionary != null && dictionary.groupOf(inHeader ? null : type, kv.Key, out spec))
                    pos = readGroups(map, spec, kv.Key, int.Parse(kv.Value), pairs, pos);
            }
        }

        static int readGroups(FieldMap map, DataDictionary.GroupSpec spec, int tag, int count, List<KeyValuePair<int, string>> pairs, int pos)
        {
            var list = map.groups[tag] = new List<Group>();
            Group g = null;
            while (pos < pairs.Count && list.Count <= count)
            {
                var kv = pairs[pos];
                if (kv.Key == spec.delim) { if (list.Count == count) break; g = new Group(tag, spec.delim, spec.order.ToArray()); list.Add(g); }
                else if (g == null || !spec.order.Contains(kv.Key)) break;
                pos++;
                g.setField(kv.Key, kv.Value);
                DataDictionary.GroupSpec inner;
                if (spec.groups.TryGetValue(kv.Key, out inner)) pos = readGroups(g, inner, kv.Key, int.Parse(kv.Value), pairs, pos);
            }
            return pos;
        }
    }

    public class InvalidMessage : Exception { public InvalidMessage(string text) : base(text) { } }
}
