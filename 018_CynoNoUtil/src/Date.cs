using System;

namespace CynoNo.Util {
    public static class Date {
        // An OLE date that is no date gives DateTime's zero value.
        public static DateTime FromOLE(double date) {
            try {
                return DateTime.FromOADate(date);
            } catch (ArgumentException) {
                return new DateTime();
            }
        }

        // Server times are UTC: shown in the user's time zone.
        public static string LocalTime(DateTime time) {
            return time.ToLocalTime().ToString();
        }
    }
}
