using System.Text;


namespace JalvaDor.OMS.TDAmeritrade  
{
    public static class StringUtils
    {
        public static string Encode_URL(string cUrlString)
        {
            if (string.IsNullOrEmpty(cUrlString)) { return string.Empty; };
            StringBuilder tmpStr = new StringBuilder();
            char[] tar_chars = cUrlString.ToCharArray();
            foreach (char ch in tar_chars)
            {
                byte chb = (byte)ch;
                switch (chb)
                {
                    case 32: tmpStr.Append("%20"); break;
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

                    default: tmpStr.Append(ch); break;
                }
            }
            return tmpStr.ToString();
        }
    }
}
