namespace VeltaLia.Indicator
{
	using System;
	using System.Xml.Serialization;
	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using VeltaLia.Cbi;
	using VeltaLia.Gui.Chart;
	using VeltaLia.Data;

	public class AuraAlgorithmEnum : StringConverter
	{
		private String[] vChoices;

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{ 
			return true; 
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
		{
			if (vChoices == null)
			{
				vChoices = Indicator.AuraAlgorithms();
			}
			return new StandardValuesCollection(vChoices); 
		}
	}

	[Description("Universal indicator providing acces to Aura Forecast Engine")]
	public class AuraIndicator : Indicator
	{
		[TypeConverter(typeof(AuraAlgorithmEnum))]
		[Description("Algorithm name. Must exactly coinside with one of the valid algorithms listed in user guide.")]
		[Category("Parameters")]
		public String Algorithm
		{
			get { return algorithm; }
			set { algorithm = value; }
		}

		[Description("Backhistory data for indicator. Zero means usage of all data history available. Be sure to provide longer than a minimum for given algorithm.")]
		[Category("Parameters")]
		public int Period
		{
			get { return period; }
			set { period = value; }
		}

		[Description("Round factor for output. For instance, 0.25. Exact indicator value will round up to given precision.")]
		[Category("Parameters")]
		public Double RoundTo
		{
			get { return roundTo; }
			set { roundTo = Math.Max(0, value); }
		}


		String algorithm = "Linear Regression";
		int period = 0;
		Double roundTo = 0;

		protected override void Initialize()
		{
			Add(new Plot(Color.FromKnownColor(KnownColor.Orange), PlotStyle.Line, "Forecast"));
			CalculateOnBarClose	= false;
			PriceTypeSupported	= true;
			Overlay				= true;
	
			AuraInit();
			BarsRequired = CheckInputLenght(Algorithm, Period);

			CheckAlgorithmName(Algorithm);
		}

		/// <summary>
		/// Called when the indicator is being unloaded.  Use this method to free unmanaged resources used by your indicator (such as unmanaged memory).
		/// You do not need to free resources that were allocated using managed code (such as .NET variables), as you can assume that these will be freed automatically by the Garbage Collection process.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// Called on each bar update event (incoming tick)
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (Algorithm.Length < 1) return;

			if (Period > 0)
			{
				Double y = AuraForecast(Algorithm, Period);
				if (roundTo != 0) y = Round(y, roundTo);
				if (y != 0) Forecast.Set(y);
			}
			else
			{
				if (CurrentBar < Count - 2) return;
				if (Historical == false && FirstTickOfBar == false) return;
				if (CurrentBar < Count - 1)
				{
					AuraForecasts(ref Values[0], Algorithm);
					if (roundTo != 0)
					{
						for (int i = 0; i <= CurrentBar; i++)
						{
							Value[i] = Round(Value[i], roundTo);
						}
					}
				}
				else 
				{
					//Fast bar update in real-time mode
					Double[] v = AuraForecasts(Algorithm, 1);
					for (int i = 0; i < v.Length; i++)
					{
						if (roundTo != 0) v[i] = Round(v[i], roundTo);
						if (v[i] != 0) Forecast.Set(i, v[i]);
					}
				}
			}

		}

		#region Properties

		[Browsable(false)]
		[XmlIgnore]
		public DataSeries Forecast
		{
			get { return Values[0]; }
		}

		#endregion
	}

	[Description("Universal indicator providing acces to Aura Forecast Engine")]
	public class AuraIndicatorCache : Indicator
	{
		[TypeConverter(typeof(AuraAlgorithmEnum))]
		[Description("Algorithm name. Must exactly coinside with one of the valid algorithms listed in user guide.")]
		[Category("Parameters")]
		public String Algorithm
		{
			get { return algorithm; }
			set { algorithm = value; }
		}

		[Description("Backhistory data for indicator. Zero means usage of all data history available. Be sure to provide longer than a minimum for given algorithm.")]
		[Category("Parameters")]
		public int Period
		{
			get { return period; }
			set { period = value; }
		}

		[Description("Round factor for output. For instance, 0.25. Exact indicator value will round up to given precision.")]
		[Category("Parameters")]
		public Double RoundTo
		{
			get { return roundTo; }
			set { roundTo = Math.Max(0, value); }
		}


		String algorithm = "Linear Regression";
		int period = 0;
		Double roundTo = 0;
		CynoNo.Ninja.Result Cache;

		protected override void Initialize()
		{
			Add(new Plot(Color.FromKnownColor(KnownColor.Orange), PlotStyle.Line, "Forecast"));
			CalculateOnBarClose	= false;
			PriceTypeSupported	= true;
			Overlay				= true;
	
			AuraInit();
			BarsRequired = CheckInputLenght(Algorithm, Period);

			CheckAlgorithmName(Algorithm);
		}

		/// <summary>
		/// Called when the indicator is being unloaded.  Use this method to free unmanaged resources used by your indicator (such as unmanaged memory).
		/// You do not need to free resources that were allocated using managed code (such as .NET variables), as you can assume that these will be freed automatically by the Garbage Collection process.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// Called on each bar update event (incoming tick)
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (Algorithm.Length < 1) return;

			if (Cache == null)
			{
				String sSet;
				sSet = "Algorithm: " + algorithm;
				sSet += "Period: " + period.ToString();
				sSet += "RoundTo: " + roundTo.ToString();
				Cache = new CynoNo.Ninja.Result(this, sSet);
				Cache.Load();
				int anchor = Cache.Anchor();
				if (anchor < 0)
				{
					Log("First Point: " + Time[0].ToString() + "  First Point Saved: " + Cache.FirstDate.ToString() + "  Cache lenght: " + Cache.Length.ToString(), LogLevel.Information);
					Log("AuraEngine: Cache corrupted, recreating", LogLevel.Information);
					Cache.Delete();
				}
			}

			if (Cache == null) return;

			if (Cache.Valid)
			{
				if (Cache.IsValueAt(CurrentBar))
				{
					Value[0] = Cache.ValueAt(CurrentBar);
					return;
				}
				else if(Cache.Delay < 10)
				{
					Double y = AuraForecast(Algorithm, Period);
					if (roundTo != 0) y = Round(y, roundTo);
					if (y != 0) Value[0] = y;
					Cache.Add(Time[0], Value[0]);
					if (CurrentBar == Count - 1) Cache.Save();
					return;
				}
				else
				{
					if (CurrentBar == Count - 1)
					{
						AuraForecasts(ref Values[0], Algorithm);
						if (roundTo != 0)
						{
							for (int i = 0; i <= CurrentBar; i++)
							{
								Value[i] = Round(Value[i], roundTo);
							}
						}
						Cache.Create(Value);
						Cache.Save();
					}
				}
			}
			else
			{
				if (CurrentBar == Count - 1)
				{
					AuraForecasts(ref Values[0], Algorithm);
					if (roundTo != 0)
					{
						for (int i = 0; i <= CurrentBar; i++)
						{
							Value[i] = Round(Value[i], roundTo);
						}
					}
					Cache.Create(Value);
					Cache.Save();
				}
			}
		}

		#region Properties
		[Browsable(false)]
		[XmlIgnore]
		public DataSeries Forecast
		{
			get { return Values[0]; }
		}
		#endregion
	}
}
