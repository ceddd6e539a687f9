using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CynoNo.Util {
    /// <summary>
    /// Reads the plain XML that XmlItem writes and the web services answer.
    /// </summary>
    public class Xml : XML {
        // Text inside the first <item> element, trimmed; "" when there is none.
        public static string GetValue(string xml, string item) {
            Match m = Regex.Match(xml ?? "", Element(item), RegexOptions.Singleline);
            return m.Success ? m.Groups[2].Value.Trim() : "";
        }

        // Each whole <item> element, in order.
        public static List<string> Split(string xml, string item) {
            List<string> items = new List<string>();
            foreach (Match m in Regex.Matches(xml ?? "", Element(item), RegexOptions.Singleline))
                items.Add(m.Value);
            return items;
        }

        private static string Element(string item) {
            string tag = Regex.Escape(item);
            return "<" + tag + @"(\s[^>]*)?>(.*?)</" + tag + ">";
        }
    }
}
