/*
 * Exposes an Aura-based trading strategy whose parameters are edited in a property grid. Two
 * converters turn the solver's predictor and strategy name lists into dropdown choices. From the
 * eighth bar on, OnBarUpdate copies the settings into a StrategySettings object once, reads the
 * AuraIndicatorCache forecast, asks Strategy.Advise for a signal given the last nonzero advice,
 * and hands the result to AuraTrade. The Report region renders the same settings as nested XML
 * text.
 */
namespace VeltaLia.Strategy
{
	using System;
	using System.Xml.Serialization;
	using System.Drawing.Design;
	using CynoNo;
	using CynoNo.Ninja;
	using VeltaLia.Cbi;
	using System.ComponentModel;
	using VeltaLia.Gui.Chart;
	using VeltaLia.Data;

	public class AuraPredictorEnum : StringConverter
	{
		private String[] vChoices;

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{ 
			return true; 
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
		{
			// The list is fetched on the first request and reused by later calls on the same
			// converter instance, as in AuraStrategyEnum.
			if (vChoices == null)
			{
				vChoices = CynoNo.Forecast.Engine.Solvers.PredictorNames();
			}
			return new StandardValuesCollection(vChoices); 
		}
	}

	public class AuraStrategyEnum : StringConverter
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
				vChoices = CynoNo.Forecast.Engine.Solvers.StrategyNames();
			}
			return new StandardValuesCollection(vChoices); 
		}
	}

	[Description("")]
	public class AuraStrategy : Strategy
	{
		// New strategy option
		[TypeConverter(typeof(AuraPredictorEnum))]
		[Description("Algorithm name. Must exactly coinside with one of the valid algorithms listed in user guide.")]
		[Category("Parameters")]
		public String Algorithm
		{
			get { return algorithm; }
			set { algorithm = value; }
		}

		// New strategy option
		[Description("Strategy name. Must exactly coinside with one of the valid algorithms listed in user guide.")]
		[TypeConverter(typeof(AuraStrategyEnum))]
		[Category("Parameters")]
		public String Strategy
		{
			get { return strategy; }
			set { strategy = value; }
		}

		// New strategy option
		[Description("Backhistory data for indicator. Be sure to provide longer than a minimum for given algorithm.")]
		[Category("Parameters")]
		public int Period
		{
			get { return period; }
			// Values below 20 are raised to 20, matching the default, so the indicator always gets
			// at least that much history.
			set { period = Math.Max(20, value); }
		}

		[Description("Round factor for output. For instance, 0.25. Exact indicator value will round up to given precision.")]
		[Category("Parameters")]
		public Double RoundTo
		{
			get { return roundTo; }
			set { roundTo = Math.Max(0, value); }
		}

		[Description("")]
		[Category("Parameters")]
		public Double EntryThreshold
		{
			get { return entryThreshold; }
			set { entryThreshold = Math.Max(0, value); }
		}

		[Description("")]
		[Category("Parameters")]
		public Double ExitThreshold
		{
			get { return exitThreshold; }
			set { exitThreshold = Math.Max(0, value); }
		}

		[Description("")]
		[Category("Parameters")]
		public Double EntryTolerance
		{
			get { return entryTolerance; }
			set { entryTolerance = Math.Max(0, value); }
		}

		[Description("")]
		[Category("Parameters")]
		public Double ExitTolerance
		{
			get { return exitTolerance; }
			set { exitTolerance = Math.Max(0, value); }
		}

		String algorithm = "Linear Regression";
		String strategy = "Safe Balance";
		// New strategy option
		int period = 20;
		Double roundTo = 0;
		double entryThreshold = 0;
		double exitThreshold = 0;
		double entryTolerance = 0;
		double exitTolerance = 0;
		/// <summary>
		/// Last nonzero advise[0], fed back into Advise on the next bar.
		/// </summary>
		int iPrevAdvise = 0;
		CynoNo.Ninja.StrategySettings Settings;

		/// <summary>
		/// This method is used to configure the strategy and is called once before any strategy method is called.
		/// </summary>
		protected override void Initialize()
		{
			SetStopLoss("", CalculationMode.Percent, 0, false);
			CalculateOnBarClose = false;
			Settings = new CynoNo.Ninja.StrategySettings();
		}

		/// <summary>
		/// Called on each bar update event (incoming tick)
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (CurrentBar < 7) return;
			// Settings are copied once, so later property changes do not reach them; if Strategy
			// is null, Settings.Algorithm stays null and the copy repeats every bar.
			if (Settings.Algorithm == null) FillStrategySettings();

			IDataSeries ds = AuraIndicatorCache(Algorithm, Period, RoundTo);
			int[] advise = CynoNo.Ninja.Strategy.Advise(Settings, Close, ds, iPrevAdvise);

			// A zero advice leaves the remembered value unchanged.
			if (advise[0] != 0) iPrevAdvise = advise[0];

			AuraTrade(advise);
		}

		void FillStrategySettings()
		{
			// Settings.Algorithm receives the strategy name, not the predictor Algorithm property.
			Settings.Algorithm = this.Strategy;

			Settings.EntryThreshold = EntryThreshold;
			Settings.ExitThreshold = ExitThreshold;

			Settings.EntryTolerance = EntryTolerance;
			Settings.ExitTolerance = ExitTolerance;

			if (IncludeCommission)
			{
				Settings.Comission = Performance.RealtimeTrades.TradesPerformance.Commission;
			}
			else
			{
				Settings.Comission = 0;
			}

			Settings.Slippage = Slippage;
			int accountSize = AccountSize;
			// An AccountSize of 0 becomes 100; the report applies the same rule to TradeVolume.
			if (accountSize == 0) accountSize = 100;
			Settings.AccountSize = accountSize;
		}

		#region Report
		/// <summary>
		/// Wraps the text of val in opening and closing tags named item, followed by a newline;
		/// text longer than 32 characters goes on its own line. For example TradeVolume with 100
		/// gives the opening tag, 100, the closing tag and a newline.
		/// </summary>
		String XmlItem(String item, object val)
		{
			String s = "";
			if (item != null || val != null)
			{
				s += "<" + item + ">";
				string text = val.ToString();
				if (text.Length > 32) s += "\n";
					s += text;
				if (text.Length > 32) s += "\n";
				s += "</" + item + ">\n";
			}
			return s;
		}

		/// <summary>
		/// The items are wrapped in Strategy, then Strategies, then AuraExpert; each inner text
		/// exceeds 32 characters, so every outer tag stands on its own line. Commission and
		/// slippage fill both the entry and the exit fields.
		/// </summary>
		String StrategySettings()
		{
			string text = XmlItem("CreateReport", 0);
			text += XmlItem("EntryPriceThreshold", EntryThreshold);
			text += XmlItem("ExitPriceThreshold", ExitThreshold);
			text += XmlItem("EntryToleranceValue", EntryTolerance);
			text += XmlItem("ExitToleranceValue", ExitTolerance);
			double commission; 
			if (IncludeCommission)
			{
				commission = Performance.RealtimeTrades.TradesPerformance.Commission;
			}
			else
			{
				commission = 0;
			}
			text += XmlItem("EntryComissionValue", commission);
			text += XmlItem("ExitComissionValue", commission);
			double slippage = Slippage;
			text += XmlItem("EntrySlippageValue", slippage);
			text += XmlItem("ExitSlippageValue", slippage);
			int accountSize = AccountSize;
			if (accountSize == 0) accountSize = 100;
			text += XmlItem("TradeVolume", accountSize);
			text = XmlItem("Strategy", text);
			text = XmlItem("Strategies", text);
			text = XmlItem("AuraExpert", text);
			return text;
		}
		#endregion
	}
}
