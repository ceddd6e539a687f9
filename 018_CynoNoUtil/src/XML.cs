/*
 * Wraps a value's text in an XML element named by the caller, or returns an empty string when
 * either the name or the value is null.
 */
namespace CynoNo.Util {
    public class XML {
        public static string XmlItem(string item, object val) {
            string xml = "";
            if (item != null && val != null) {
                xml += $"<{item}>";
                string xval = val.ToString();
                // Text longer than 32 characters goes on its own line between the tags; shorter
                // text stays inline.
                if (xval.Length > 32) {
                    xml += "\n";
                }
                xml += xval;
                if (xval.Length > 32) {
                    xml += "\n";
                }
                xml += $"</{item}>\n";
            }
            return xml;
        }
    }
}
