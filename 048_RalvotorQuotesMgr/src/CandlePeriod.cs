/*
 * Exposes candle and trading-calendar calculations that run in the native shim library, converting
 * between managed and native values on the way in and out. Each public method casts the Unit enum
 * to int and turns DateTime into an OLE Automation double through TimeConverter, calls its
 * matching native entry point, and converts any resulting doubles back. The static constructor
 * goes through ShimLoader first, so the shim is loaded from its configured folder before any
 * P/Invoke here resolves.
 */
namespace Ralvotor.QuotesMgr
{
	using System;
	using System.Runtime.InteropServices;

	public class CandlePeriod
	{
		/// <summary>
		/// The members are passed to native code as their implicit int values (Tick = 0 up to Month
		/// = 5), so reordering or inserting members changes what the shim receives.
		/// </summary>
		public enum Unit
		{
			Tick,
			Minute,
			Hour,
			Day,
			Week,
			Month,
		}


		/// <summary>
		/// Calling ShimLoader.load triggers ShimLoader's static constructor, which loads the shim
		/// library before the first P/Invoke in this class needs it.
		/// </summary>
		static CandlePeriod ()
		{
			ShimLoader.load ();
		}


		/// <summary>
		/// I1 marshals the native return as a one-byte bool, not the four-byte BOOL that the
		/// default bool return marshalling expects.
		/// </summary>
		[DllImport(ShimLoader.SHIM_DLL_FILE_NAME, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs (UnmanagedType.I1)]
		private static extern bool CandlePeriod_validate (int unit, int unitLength);

		/// <summary>
		/// The name crosses as a null-terminated ANSI string; unit and unitLength are both read and
		/// written by the native side.
		/// </summary>
		[DllImport(ShimLoader.SHIM_DLL_FILE_NAME, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs (UnmanagedType.I1)]
		private static extern bool CandlePeriod_parsePeriod([MarshalAs(UnmanagedType.LPStr)] string name, ref int unit, ref int unitLength);

		[DllImport(ShimLoader.SHIM_DLL_FILE_NAME, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs (UnmanagedType.I1)]
		private static extern bool CandlePeriod_getCandle (Double time, out Double start, out Double end, int unit, int unitLength, int startHourOffset, int startWeekOffset);

		[DllImport(ShimLoader.SHIM_DLL_FILE_NAME, CallingConvention = CallingConvention.Cdecl)]
		private static extern Double CandlePeriod_getTradingDayStart (Double time, int startHourOffset);

		[DllImport(ShimLoader.SHIM_DLL_FILE_NAME, CallingConvention = CallingConvention.Cdecl)]
		private static extern void CandlePeriod_getTradingMonth (Double time, out Double start, out Double end, int startHourOffset);

		[DllImport(ShimLoader.SHIM_DLL_FILE_NAME, CallingConvention = CallingConvention.Cdecl)]
		private static extern void CandlePeriod_getTradingYear (Double time, out Double start, out Double end, int startHourOffset);

		[DllImport(ShimLoader.SHIM_DLL_FILE_NAME, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs (UnmanagedType.I1)]
		private static extern bool CandlePeriod_isNonTrading (Double date, int startHourOffset, out Double lastend);




		public static bool validate (Ralvotor.QuotesMgr.CandlePeriod.Unit unit, int unitLength)
		{
			return CandlePeriod_validate ((int) unit, unitLength);
		}


		/// <summary>
		/// The unit is copied into an int for the ref call and copied back whatever the result, so
		/// a failed parse may still change unit.
		/// </summary>
		public static bool parsePeriod (String name , ref Ralvotor.QuotesMgr.CandlePeriod.Unit unit, ref int unitLength)
		{
			int unit_val = (int) unit;
			bool res = CandlePeriod_parsePeriod (name, ref unit_val, ref unitLength);
			unit = (Ralvotor.QuotesMgr.CandlePeriod.Unit) unit_val;
			return res;
		}


		/// <summary>
		/// start and end are overwritten only when the native call returns true; on false the
		/// caller's values stay as they were.
		/// </summary>
		public static bool getCandle (DateTime time, ref DateTime start, ref DateTime end, Ralvotor.QuotesMgr.CandlePeriod.Unit unit, int unitLength, int startHourOffset, int startWeekOffset)
		{
			Double start_double, end_double;
			bool res = CandlePeriod_getCandle (TimeConverter.dateTimeToDouble (time), out start_double, out end_double, (int) unit, unitLength, startHourOffset, startWeekOffset);
			if (res)
			{
				start = TimeConverter.doubleToDateTime (start_double);
				end = TimeConverter.doubleToDateTime (end_double);
			}
			return res;
		}


		public static DateTime getTradingDayStart (DateTime time, int startHourOffset)
		{
			Double start = CandlePeriod_getTradingDayStart (TimeConverter.dateTimeToDouble (time), startHourOffset);
			return TimeConverter.doubleToDateTime (start);
		}


		/// <summary>
		/// Unlike getCandle, this always overwrites start and end, since the native call reports no
		/// failure.
		/// </summary>
		public static void getTradingMonth (DateTime time, ref DateTime start, ref DateTime end, int startHourOffset)
		{
			Double start_double, end_double;
			CandlePeriod_getTradingMonth (TimeConverter.dateTimeToDouble (time), out start_double, out end_double, startHourOffset);
			start = TimeConverter.doubleToDateTime (start_double);
			end = TimeConverter.doubleToDateTime (end_double);
		}


		public static void getTradingYear (DateTime time, ref DateTime start, ref DateTime end, int startHourOffset)
		{
			Double start_double, end_double;
			CandlePeriod_getTradingYear (TimeConverter.dateTimeToDouble (time), out start_double, out end_double, startHourOffset);
			start = TimeConverter.doubleToDateTime (start_double);
			end = TimeConverter.doubleToDateTime (end_double);
		}


		/// <summary>
		/// lastend is written only when the date is reported as non-trading; otherwise the caller's
		/// value is kept.
		/// </summary>
		public static bool isNonTrading (DateTime date, int startHourOffset, ref DateTime lastend)
		{
			Double lastend_double;
			bool res = CandlePeriod_isNonTrading (TimeConverter.dateTimeToDouble (date), startHourOffset, out lastend_double);
			if (res)
			{
				lastend = TimeConverter.doubleToDateTime (lastend_double);
			}
			return res;
		}
	}
}
