/*
 * Converts between DateTime and OLE Automation doubles, mapping 0.0 to Constants.ZeroDate and back
 * instead of converting it.
 */
namespace Ralvotor.QuotesMgr
{
	using System;

    internal static class TimeConverter
    {
	    internal static DateTime doubleToDateTime(double date)
	    {
		    if (0.0d == date)
		    {
			    return Constants.ZeroDate;
		    }
		    return DateTime.FromOADate(date);
	    }

        internal static double dateTimeToDouble(DateTime date)
	    {
		    if (DateTime.Equals(Constants.ZeroDate, date))
		    {
			    return 0.0d;
		    }
		    return date.ToOADate();
	    }
    }
}
