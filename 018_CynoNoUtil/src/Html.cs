/*
 * Removes script elements and HTML comments from markup with regular expressions; each method
 * returns a new string and leaves the input unchanged.
 */
using System.Text.RegularExpressions;

namespace CynoNo.Util {
    public static class Html {
        public static string RemoveScripts(string html) {
            // The lazy .*? with Singleline removes each script element on its own, across line
            // breaks, so the text between two scripts stays; a script with no closing tag is left
            // in place.
            return Regex.Replace(html, @"<script\b.*?</script\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        public static string RemoveComments(string html) {
            return Regex.Replace(html, "<!--.*?-->", "", RegexOptions.Singleline);
        }
    }
}
