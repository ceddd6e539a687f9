/*
 * Copies a chart's price bars into a table reached through GalleVoData.dll, keyed by bar time as
 * an OLE Automation date. Initialize derives the database name from the instrument type, the table
 * name from instrument and period, and a period label, then opens or creates the table and keeps
 * the outcome in bConnect. OnBarUpdate bulk-loads an empty table or adds only newer bars during
 * the historical batch step, and adds one record per call in real time.
 */
namespace VeltaLia.Indicator
{
	using System;
	using System.Text;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Drawing.Design;
	using VeltaLia.Cbi;
	using VeltaLia.Data;
	using VeltaLia.Gui.Chart;

	[Description("")]
	public class AuraDataSync : Indicator
	{
		private String sPeriod = "";
		private String sTable = "";
		private String sDB = "";

		protected override void Initialize()
		{
			CalculateOnBarClose = true;
			Overlay				= true;
			PriceTypeSupported	= false;
			PaintPriceMarkers	= false;

			if (Instrument == null) return;
			sDB			= Instrument.MasterInstrument.InstrumentType.ToString();
			sTable		= Instrument.FullName + " ";
			sTable		+= Bars.Period.Value + "_" + Bars.Period.Id;
			if (Bars.Period.Id == PeriodType.Day)
			{
				sPeriod = "Day";
			}
			else if (Bars.Period.Id == PeriodType.Week)
			{
				sPeriod = "Week";
			}
			else if (Bars.Period.Id == PeriodType.Month)
			{
				sPeriod = "Month";
			}
			else if (Bars.Period.Id == PeriodType.Year)
			{
				sPeriod = "Year";
			}
			else
			{
				sPeriod = "Intraday";
			}

			// OpenTable writes sPeriod into the new table's metadata, so the label must be set
			// before this call.
			bConnect = OpenTable(sDB, sTable);
		}

		/// <summary>
		/// Called on each bar update event (incoming tick)
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (Historical)
			{
				try
				{
					if (CurrentBar == Count - 2)
					{
						// A 0 to 0 range is passed; zero or fewer records selects the bulk upload,
						// anything more the incremental path.
						int i = NumRecords("Ninja", sDB, sTable, 0, 0);

						if (i <= 0)
						{
							int num = Time.Count - 1;

							// Column-major buffer of six blocks of num values: dates, open, high,
							// low, close, volume. With Time.Count 4, num is 3 and offsets 2, 1, 0
							// land at k 0, 1, 2, so the largest offset comes first in each block.
							double[] data = new double[num * 6];
							String sColumns = "Date,Open,High,Low,Close,Volume";
							for (int j = Time.Count - 2; j >= 0; j--)
							{
								int k = num - j - 1;
									data[k               ] = Time[j].ToOADate();
									data[num + k         ] = Open[j];
									data[2 * num + k     ] = High[j];
									data[3 * num + k     ] = Low[j];
									data[4 * num + k     ] = Close[j];
									data[5 * num + k     ] = Volume[j];
							}

							// d1 and d2 are the first and last buffered dates and become the begin
							// and end given to SetData; with no bars num is 0, GetValue throws and
							// the catch logs it.
							double d1 = (double)data.GetValue(0);
							double d2 = (double)data.GetValue(num - 1);
							Print("AuraData: end " + d2.ToString() + "   " + d1.ToString());

							SetData("Ninja", sDB, sTable, sColumns, d1, d2, data, num * 6);
							data = null;
						}
						else
						{
							double dt = LastDateTime("Ninja", sDB, sTable);
							DateTime dt0 = new DateTime();
							// A NaN last time leaves dt0 at the default DateTime, earlier than any
							// bar, so every bar is added.
							if (!Double.IsNaN(dt))
							{
								dt0 = DateTime.FromOADate(dt);
							}

							for (int j = Time.Count - 2; j >= 0; j--)
							{
								if (Time[j] > dt0)
								{
									CreateRecord(j);
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					Log("AuraData: " + e.ToString(), LogLevel.Error);
				}
			}
			else
			{
				// CreateRecord returns false at once here if the table never opened.
				CreateRecord(0);
			}
		}

		[DllImport("GalleVoData.dll")]
		static extern int OpenServer(String server);

		[DllImport("GalleVoData.dll")]
		static extern int OpenDatabase(String server, String db);

		[DllImport("GalleVoData.dll")]
		static extern int CreateTable(String server, String db, String table);

		[DllImport("GalleVoData.dll")]
		static extern int OpenTable(String server, String db, String table);

		[DllImport("GalleVoData.dll")]
		static extern double LastDateTime(String server, String db, String table);

		[DllImport("GalleVoData.dll")]
		static extern int CreateColumn(String server, String db, String table, String column);

		[DllImport("GalleVoData.dll")]
		public static extern int SetData(String server, String db, String table, String columns, double begin, double end, [In] double[] data, int max);

		[DllImport("GalleVoData.dll")]
		static extern int NumRecords(String server, String db, String table, double begin, double end);

		[DllImport("GalleVoData.dll")]
		static extern int CreateRecord(String server, String db, String table, double date);

		[DllImport("GalleVoData.dll")]
		static extern int SetRecord(String server, String db, String table, double date, [In]double[] values, int max);

		[DllImport("GalleVoData.dll")]
		static extern int GetCommentText(String server, String db, String table, String comment, [Out] StringBuilder text, int max);

		[DllImport("GalleVoData.dll")]
		static extern int SetCommentText(String server, String db, String table, String comment, String text, int max);

		Boolean bConnect = false;

		/// <summary>
		/// Overloads the native OpenTable by argument count. A result of 1 counts as success;
		/// otherwise the table is created, its metadata comments are written and it is reopened, so
		/// the return reflects that second open.
		/// </summary>
		Boolean OpenTable(String sDB, String sTable)
		{
			int result = 0;
			try
			{
				OpenServer("Ninja");
				OpenDatabase("Ninja", sDB);
				result = OpenTable("Ninja", sDB, sTable);
				if (result != 1)
				{
					result = CreateTable("Ninja", sDB, sTable);
					SetCommentText("Ninja", sDB, sTable, "NumberOfColumns", "5", 10);
					SetCommentText("Ninja", sDB, sTable, "ColumnNames", "Open,High,Low,Close,Volume", 128);
					SetCommentText("Ninja", sDB, sTable, "Symbol", Instrument.FullName, 64);
					SetCommentText("Ninja", sDB, sTable, "Frame", sPeriod, 10);
					result = OpenTable("Ninja", sDB, sTable);
					Log("AuraData: Symbol added: " + sTable, LogLevel.Information);
				}
			}
			catch (Exception e)
			{
				Log("AuraData: " + e.ToString(), LogLevel.Error);
				return false;
			}
			return (result == 1);
		}

		/// <summary>
		/// Also an overload of the native call, told apart by its single int. No values are written
		/// unless creating the record returns 1; values follow Open, High, Low, Close, Volume, the
		/// order of the ColumnNames comment.
		/// </summary>
		Boolean CreateRecord(int offset)
		{
			if (bConnect == false) return false;
			int result = 0;

			try
			{
				result = CreateRecord("Ninja", sDB, sTable, Time[offset].ToOADate());
				if (result != 1)
				{
					return false;
				}

				double[] values = new double[5];
				values[0] = Open[offset];
				values[1] = High[offset];
				values[2] = Low[offset];
				values[3] = Close[offset];
				values[4] = Volume[offset];
				result = SetRecord("Ninja", sDB, sTable, Time[offset].ToOADate(), values, 5);
			}
			catch (Exception e)
			{
				Log("AuraData: " + e.ToString(), LogLevel.Error);
				return false;
			}
			return (result == 1);
		}
	}
}
