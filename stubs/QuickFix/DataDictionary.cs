// Stand-in for the old QuickFIX .NET wrapper (quickfix_net.dll): a data dictionary read from the
// QuickFIX XML format (fields, header, trailer, messages, components, repeating groups).
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuickFix
{
    public class DataDictionary
    {
        internal class GroupSpec
        {
            public int delim;
            public readonly List<int> order = new List<int>();
            public readonly HashSet<int> fields = new HashSet<int>(), required = new HashSet<int>();
            public readonly Dictionary<int, GroupSpec> groups = new Dictionary<int, GroupSpec>();
        }

        readonly Dictionary<string, int> tags = new Dictionary<string, int>();
        readonly Dictionary<string, XmlElement> components = new Dictionary<string, XmlElement>();
        internal readonly GroupSpec header = new GroupSpec(), trailer = new GroupSpec();
        readonly Dictionary<string, GroupSpec> messages = new Dictionary<string, GroupSpec>();

        public DataDictionary(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement f in doc.SelectNodes("/fix/fields/field"))
                tags[f.GetAttribute("name")] = int.Parse(f.GetAttribute("number"));
            foreach (XmlElement c in doc.SelectNodes("/fix/components/component"))
                components[c.GetAttribute("name")] = c;
            read((XmlElement)doc.SelectSingleNode("/fix/header"), header);
            read((XmlElement)doc.SelectSingleNode("/fix/trailer"), trailer);
            foreach (XmlElement m in doc.SelectNodes("/fix/messages/message"))
                read(m, messages[m.GetAttribute("msgtype")] = new GroupSpec());
        }

        void read(XmlElement element, GroupSpec spec)
        {
            // A missing header or trailer section leaves that spec empty here. QuickFIX's own
            // dictionary throws a ConfigError when the section is absent.
            if (element == null) return;
            foreach (XmlNode n in element.ChildNodes)
            {
                var e = n as XmlElement;
                if (e == null) continue;
                if (e.Name == "component") { XmlElement c; if (components.TryGetValue(e.GetAttribute("name"), out c)) read(c, spec); continue; }
                int tag;
                // A name that is not in the fields section is skipped silently. QuickFIX throws a
                // ConfigError when it loads such a dictionary.
                if (!tags.TryGetValue(e.GetAttribute("name"), out tag)) continue;
                spec.order.Add(tag); spec.fields.Add(tag);
                if (e.GetAttribute("required") == "Y") spec.required.Add(tag);
                if (e.Name != "group") continue;
                var g = new GroupSpec();
                read(e, g);
                if (g.order.Count == 0) continue;
                g.delim = g.order[0];
                spec.groups[tag] = g;
            }
        }

        // The first required field of the message's type that it lacks, or 0.
        internal int missingField(Message message)
        {
            GroupSpec m;
            if (!messages.TryGetValue(message.msgType(), out m)) return 0;
            return m.required.FirstOrDefault(tag => !message.isSetField(tag));
        }

        // The group that the count field starts, in the header (type null) or in the message's body.
        internal bool groupOf(string msgType, int tag, out GroupSpec spec)
        {
            GroupSpec m;
            if (msgType == null) return header.groups.TryGetValue(tag, out spec);
            spec = null;
            return messages.TryGetValue(msgType, out m) && m.groups.TryGetValue(tag, out spec);
        }
    }
}
