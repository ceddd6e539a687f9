/*
 * Exports a chart's price bars to a text file under Path, one line per bar. Initialize calls
 * CreateDataFile, which names the file after the instrument and bar period, deletes any old copy
 * and writes the header for the chosen Format. While Historical is true, OnBarUpdate writes all
 * bars in one batch when CurrentBar reaches Count - 2; otherwise it appends the bar at offset 0.
 * DataLine formats each line to match that header.
 */
namespace VeltaLia.Indicator
{
	using System;

	using System.IO;

	using System.Text;

	using System.Windows.Forms;


	using System.ComponentModel;

	using VeltaLia.Cbi;

	using VeltaLia.Gui.Chart;

	using VeltaLia.Data;

	[Description("")]
	public class AuraDataFile : Indicator
	{
		protected override void Initialize()
		{
			CalculateOnBarClose = true;
			Overlay				= true;
			PriceTypeSupported	= false;
			PaintPriceMarkers	= false;

			CreateDataFile();
		}

		/// <summary>
		/// Called on each bar update event (incoming tick)
		/// </summary>
		protected override void OnBarUpdate()
		{
			try
			{
				if (Historical)
				{
					if (CurrentBar == Count - 2)
					{
						// Capacity assumes about 100 characters per bar; with Count 500 it
						// reserves 50,000.
						StringBuilder sb = new StringBuilder("", Count * 100);

						// Runs from the largest offset down to 0, the offset the real-time branch
						// writes on its own.
						for (int i = Time.Count - 2; i >= 0; i--)
						{
							String s = DataLine(i);
							sb.Append(s);
						}

						File.AppendAllText(sFile, sb.ToString());
						sb = null;
					}
				}
				else
				{
					String s = DataLine(0);
					File.AppendAllText(sFile, s);
				}
			}
			catch (Exception e)
			{
				Log("AuraData: " + e.Message, LogLevel.Error);
			}
		}

		private String path = @"C:\";
		[Description("Path to store data files")]
		[Category("Parameters")]
		public String Path
		{
			get { return path; }
			set {
				String p = value;
				// Trailing slashes and backslashes are removed and exactly one backslash is added
				// back; if the folder does not exist a message box appears and the previous path
				// stays.
				p = p.TrimEnd(new char[] { '\\', '/' });
				if (!Directory.Exists(p))
				{
					MessageBox.Show(@"Path """ + p + @""" does not exist!");
					return;
				}
				path = p + @"\";
			}
		}

		[Description("Choose a file format to save data.")]
		[Category("Parameters")]
		[VeltaLia.Gui.Design.DisplayName("File Format")]
		public FileFormat Format
		{
			get { return format; }
			set { format = value; }
		}

		FileFormat format;

		private String sFile = "";

		private Boolean CreateDataFile()
		{
			if (Instrument != null)
			{
				try
				{
					String sHeader = "";
					String sDelim = "";

					if (format == FileFormat.VeltaLia)
					{
						sDelim = ".txt";
						sHeader = "Date\tOpen\tHigh\tLow\tClose\tVolume\r\n";
					}
					else if(format == FileFormat.Excel)
					{
						sDelim = ".csv";
						sHeader = "Date,Open,High,Low,Close,Volume\r\n";
					}
					else if(format == FileFormat.TradeStation)
					{
						sDelim = ".csv";
						sHeader = "Date,Time,Open,High,Low,Close,Vol\r\n";
					}

					// The name and header use the path and format in effect when Initialize calls
					// this method.
					sFile = path;

					// Create unique file name
					sFile += Instrument.FullName + " - ";
					sFile += Bars.Period.Value + " " + Bars.Period.Id + sDelim;

					// Deleting first means each run starts a new file holding only the header
					// instead of appending to an earlier one.
					File.Delete(sFile);
					File.AppendAllText(sFile, sHeader);
				}
				catch (Exception e)
				{
					Log("AuraData: " + e.Message, LogLevel.Error);
					return false;
				}
				return true;
			}
			return false;
		}

		private String DataLine(int offset)
		{
			try
			{
				// Many formats require delimeters, so we make it unified
				String sData = "";
				String sDelim = ",";

				// If format matches none of the three branches, the line has no date column and
				// uses commas; on any exception this logs and returns an empty string, so that bar
				// adds nothing.
				if (format == FileFormat.VeltaLia)
				{
					sDelim = "\t";
					sData = Time[offset].ToString("G") + sDelim;
				}
				else if(format == FileFormat.Excel)
				{
					sDelim = ",";
					sData = Time[offset].ToString("G") + sDelim;
				}
				else if(format == FileFormat.TradeStation)
				{
					sDelim = ",";
					sData = Time[offset].ToString("MM/dd/yyyy") + sDelim;
					sData += Time[offset].ToString("HHmmss") + sDelim;
				}

				sData += Open[offset   ].ToString() + sDelim;
				sData += High[offset   ].ToString() + sDelim;
				sData += Low[offset    ].ToString() + sDelim;
				sData += Close[offset  ].ToString() + sDelim;
				sData += Volume[offset ].ToString() + "\r\n";
				return sData;
			}
			catch (Exception e)
			{
				Log("AuraData: " + e.ToString(), LogLevel.Error);
			}
			return "";
		}
	}
}
