/*
 * Global starts and frees the Native solver, reporting success when a call returns 1, and defines
 * the markers used for absent data: DateTime.MaxValue for dates and NaN for values.
 */
using System;

namespace CynoNo.Core
{
    public class Global
    {
        public static bool Init()
        {
            int iRes = Native.EESolverInit("", "", "");

            return (iRes == 1);
        }

        public static bool Free()
        {
            int iRes = Native.EESolverFree();

            return (iRes == 1);
        }

        public DateTime MissingDate
        {
            get { return NoDate; }
        }

        public static DateTime NoDate
        {
            get { return DateTime.MaxValue; }
        }

        public double MissingValue
        {
            get { return NoValue; }
        }

        /// <summary>
        /// NaN never equals itself, so missing values must be tested with double.IsNaN.
        /// </summary>
        public static double NoValue
        {
            get { return double.NaN; }
        }
    }
}
