using System;

namespace CynoNo.Util.Interop {
    /// <summary>
    /// Licence check of a product's logon: the licence server decides; without its "OK" the logon is refused.
    /// </summary>
    public static class Guard {
        private const string LicenseUrl = "http://tracker.example/tracker/license.ashx";

        public static bool Logon(string product, string login, string password) {
            string answer = Net.GetWebResult(LicenseUrl, "Product=" + Uri.EscapeDataString(product ?? "")
                + "&Login=" + Uri.EscapeDataString(login ?? "") + "&Password=" + Uri.EscapeDataString(password ?? ""));
            return answer == "OK";
        }
    }
}
