/*
 * Percent-encodes a string for use in a URL. Non-ASCII characters become their UTF-8 bytes written
 * as uppercase %XX, a fixed set of ASCII punctuation is escaped, and every other ASCII character
 * is copied unchanged.
 */
using System.Text;


namespace JalvaDor.OMS.TDAmeritrade  
{
    public static class StringUtils
    {
        public static string Encode_URL(string cUrlString)
        {
            // Null and empty input both return an empty string.
            if (string.IsNullOrEmpty(cUrlString)) { return string.Empty; };
            StringBuilder tmpStr = new StringBuilder();
            char[] tar_chars = cUrlString.ToCharArray();
            char pendingHigh = '\0';
            foreach (char ch in tar_chars)
            {
                if (ch > 127)
                {
                    // A high surrogate is held back until the next character, so that a pair is
                    // encoded as one code point. For example, U+1F600 yields %F0%9F%98%80.
                    if (char.IsHighSurrogate(ch)) { pendingHigh = ch; continue; }
                    string part = (char.IsLowSurrogate(ch) && pendingHigh != '\0') ? new string(new[] { pendingHigh, ch }) : ch.ToString();
                    pendingHigh = '\0';
                    // For example, 'é' (U+00E9) becomes %C3%A9.
                    foreach (byte b in Encoding.UTF8.GetBytes(part)) { tmpStr.Append('%').Append(b.ToString("X2")); }
                    continue;
                }
                pendingHigh = '\0';
                // At this point ch is at most 127, so the cast keeps its value.
                byte chb = (byte)ch;
                switch (chb)
                {
                    case 32: tmpStr.Append("%20"); break;
                    case 35: tmpStr.Append("%23"); break;
                    case 37: tmpStr.Append("%25"); break;
                    case 47: tmpStr.Append("%2F"); break;
                    case 63: tmpStr.Append("%3F"); break;
                    case 40: tmpStr.Append("%28"); break;
                    case 41: tmpStr.Append("%29"); break;
                    case 43: tmpStr.Append("%2B"); break;
                    case 45: tmpStr.Append("%2D"); break;
                    case 38: tmpStr.Append("%26"); break;
                    case 44: tmpStr.Append("%2C"); break;

                    case 58: tmpStr.Append("%3A"); break;
                    case 61: tmpStr.Append("%3D"); break;
                    case 124: tmpStr.Append("%7C"); break;
                    case 126: tmpStr.Append("%7E"); break;

                    // Letters, digits, and unlisted ASCII such as '.', '@' or ';' are not escaped.
                    default: tmpStr.Append(ch); break;
                }
            }
            return tmpStr.ToString();
        }
    }
}
