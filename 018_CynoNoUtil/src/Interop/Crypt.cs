using System;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace CynoNo.Util.Interop {
    public static class Crypt {
        // Blowfish (ECB, PKCS7 padding) of UTF-8 text under a UTF-8 key; the cipher text is Base64.
        // An empty text stays empty both ways.
        public static string Blowfish(string text, string key, bool encrypt) {
            if (string.IsNullOrEmpty(text)) return "";
            PaddedBufferedBlockCipher cipher = new PaddedBufferedBlockCipher(new BlowfishEngine(), new Pkcs7Padding());
            cipher.Init(encrypt, new KeyParameter(Encoding.UTF8.GetBytes(key)));
            byte[] data = cipher.DoFinal(encrypt ? Encoding.UTF8.GetBytes(text) : Convert.FromBase64String(text));
            return encrypt ? Convert.ToBase64String(data) : Encoding.UTF8.GetString(data);
        }
    }
}
