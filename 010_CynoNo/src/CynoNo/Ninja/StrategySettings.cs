/*
 * Plain holder of trading parameters that AuraStrategy fills once from its own properties and
 * passes to the advice call.
 */
namespace CynoNo.Ninja
{
	using System;
	using VeltaLia.Cbi;
	using VeltaLia.Data;
	using VeltaLia.Indicator;
	using VeltaLia.Gui.Chart;

	public class StrategySettings
	{
		public String Algorithm;
		public Double EntryThreshold;
		public Double ExitThreshold;
		public Double EntryTolerance;
		public Double ExitTolerance;
		public Double Comission;
		public Double Slippage;
		public Double AccountSize;
	}
}
