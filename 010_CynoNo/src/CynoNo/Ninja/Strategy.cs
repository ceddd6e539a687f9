using System;
using System.Data;
using VeltaLia.Data;

public enum FileFormat
{
	Text,
	VeltaLia = Text,
	Excel,
	TradeStation
}

namespace CynoNo.Ninja
{
	public class Strategy
	{
		#region Constants

		public const int NO_TRADE		=  0;
		public const int LONG_ENTRY		=  1;
		public const int LONG_EXIT		= -1;
		public const int SHORT_ENTRY	=  2;
		public const int SHORT_EXIT		= -2;

		public const int LONG_ENTRY_FLAG	= 1;
		public const int LONG_EXIT_FLAG		= 2;
		public const int SHORT_ENTRY_FLAG	= 4;
		public const int SHORT_EXIT_FLAG	= 8;

		public const string ADVISE_DIRECT_FORECAST			= "Direct Forecast";
		public const string ADVISE_EXACT_PRICE_CHANGE		= "Exact Price Change";
		public const string ADVISE_EXACT_FORECAST_THRESHOLD	= "Exact Forecast Threshold";
		public const string ADVISE_EXACT_FORECAST_CHANGE	= "Exact Forecast Change";
		public const string ADVISE_SAFE_EXIT				= "Safe Exit";
		public const string ADVISE_SAFE_BALANCE				= "Safe Balance";

		#endregion

		#region Advise functions

		private static int[] TransitionMatrix(int iPrevAdvise, int iAdvise)
		{
			int iNewAdvise = 0;
			int iUpdateAdvise = 0;
			if(iAdvise == 0)
			{
				// do nothing whatever the position was
			}
			else
			{
				if(iPrevAdvise == 0)
				{
					if((iAdvise & LONG_ENTRY_FLAG) == LONG_ENTRY_FLAG)
					{
						// new long entry
						iNewAdvise = LONG_ENTRY;
					}
					if((iAdvise & SHORT_ENTRY_FLAG) == SHORT_ENTRY_FLAG)
					{
						iNewAdvise = SHORT_ENTRY;
					}
				}
				else if(iPrevAdvise == 1)
				{
					if((iAdvise & LONG_EXIT_FLAG) == LONG_EXIT_FLAG)
					{
						// quit long position
						iNewAdvise = LONG_EXIT;
					}
					if((iAdvise & SHORT_ENTRY_FLAG) == SHORT_ENTRY_FLAG)
					{
						// quit long, open short
						iNewAdvise = SHORT_ENTRY;
					}
				}
				else if(iPrevAdvise == -1)
				{
					if((iAdvise & LONG_ENTRY_FLAG) == LONG_ENTRY_FLAG)
					{
						// buy more
						iNewAdvise = LONG_ENTRY;
					}
					if((iAdvise & SHORT_ENTRY_FLAG) == SHORT_ENTRY_FLAG)
					{
						// open short
						iNewAdvise = SHORT_ENTRY;
					}
				}
				else if(iPrevAdvise == 2)
				{
					if((iAdvise & LONG_ENTRY_FLAG) == LONG_ENTRY_FLAG)
					{
						// quit short, open long
						iNewAdvise = LONG_ENTRY;
					}
					if((iAdvise & SHORT_EXIT_FLAG) == SHORT_EXIT_FLAG)
					{
						// quit short;
						iNewAdvise = SHORT_EXIT;
					}
				}
				else if(iPrevAdvise == -2)
				{
					if((iAdvise & LONG_ENTRY_FLAG) == LONG_ENTRY_FLAG)
					{
						// open long
						iNewAdvise = LONG_ENTRY;
					}
					if((iAdvise & SHORT_ENTRY_FLAG) == SHORT_ENTRY_FLAG)
					{
						// open short
						iNewAdvise = SHORT_ENTRY;
					}
				}
				else
				{
					iNewAdvise = 0;
				}
			}

            if(iNewAdvise != 0)
            {
				if(iNewAdvise == LONG_ENTRY && iPrevAdvise == SHORT_ENTRY)
				{
					// short position exists, buy back order
					iUpdateAdvise = SHORT_EXIT;
				}
				if(iNewAdvise == SHORT_ENTRY && iPrevAdvise == LONG_ENTRY)
				{
					// long position exists, sell order
					iUpdateAdvise = LONG_EXIT;
				}
            }
			int[] arrAdvises = new int[2];
			arrAdvises[0] = iNewAdvise;
			arrAdvises[1] = iUpdateAdvise;

			return arrAdvises;
		}

		/// <summary>
		/// This function takes all the relevant parameters (current price, forecast, previous price etc)
		/// as arguments and returns one of the above constants as an instruction to execute LONGENTRY, LONGEXIT, 
		/// SHORTENTRY, SHORTEXIT or NOTRADE.  This is a VeltaLia specific function that uses IDataSeries.
		/// </summary>
		/// <param name="setting">strategy settings</param>
		/// <param name="price">VeltaLia data series containing price</param>
		/// <param name="forecast">VeltaLia data series containing forecast</param>
		/// <param name="iPrevAdvise">previously issued advise</param>
		/// <returns>array of two advises: new and update</returns>
		public static int[] Advise(StrategySettings setting, IDataSeries price, IDataSeries forecast, int iPrevAdvise)
		{
			int[] arrAdvise = new int[2]{0,0};

			// guard against out of bound data reads
			if(price[0]		> 1e11 || forecast[0] > 1e11 ||
			   price[0]		< 1e-5 || forecast[0] < 1e-5)
			{
				return arrAdvise;
			}

			string strAlgorithm = setting.Algorithm;
			int iAdvise = 0;
			if(strAlgorithm == ADVISE_DIRECT_FORECAST)
			{
				iAdvise = AdviseDirectForecast(setting, price, forecast);
			}
			else if(strAlgorithm == ADVISE_EXACT_PRICE_CHANGE)
			{
				iAdvise = AdviseExactPriceChange(setting, price, forecast);
			}
			else if(strAlgorithm == ADVISE_EXACT_FORECAST_THRESHOLD)
			{
				iAdvise = AdviseExactForecastThreshold(setting, price, forecast);
			}
			else if(strAlgorithm == ADVISE_EXACT_FORECAST_CHANGE)
			{
				iAdvise = AdviseExactForecastChange(setting, price, forecast);

			}
			else if(strAlgorithm == ADVISE_SAFE_EXIT)
			{
				iAdvise = AdviseSafeExit(setting, price, forecast);

			}
			else if(strAlgorithm == ADVISE_SAFE_BALANCE)
			{
				iAdvise = AdviseSafeBalance(setting, price, forecast);

			}
			else
			{
				iAdvise = AdviseDirectForecast(setting, price, forecast);
			}
			return TransitionMatrix(iPrevAdvise, iAdvise);
		}

		/// <summary>
		/// Make a decision based on the price change only
		/// </summary>
		/// <param name="prices">price</param>
		/// <param name="forecasts">forecast</param>
		/// <returns>advise flag</returns>
		private static int AdviseExactPriceChange(StrategySettings settings, IDataSeries prices, IDataSeries forecasts)
		{
			int iAdvise = 0;
			double dCurrent, dForecast, dPrevious;
			dCurrent   = prices[0];
			dForecast  = forecasts[0];
			dPrevious  = prices[1];

			// entry rules
			if(dCurrent < dForecast && dCurrent < dPrevious - settings.Comission - settings.EntryThreshold)
			{
				iAdvise = LONG_ENTRY_FLAG; 
			}
			if(dCurrent > dPrevious && dCurrent - dPrevious > settings.EntryTolerance)
			{
				iAdvise = LONG_EXIT_FLAG; 
			}

			// exit rules
			if(dCurrent > dForecast && dCurrent > dPrevious + settings.Comission + settings.EntryThreshold)
			{
				iAdvise = SHORT_ENTRY_FLAG; 
			}
			if(dCurrent < dPrevious && dPrevious - dCurrent > settings.ExitTolerance)
			{
				iAdvise = SHORT_EXIT_FLAG; 
			}
			return iAdvise;
		}

		/// <summary>
		/// Always trust the market
		/// </summary>
		/// <param name="prices">price</param>
		/// <param name="forecasts">forecast</param>
		/// <returns>advise flag</returns>
		private static int AdviseExactForecastThreshold(StrategySettings settings, IDataSeries prices, IDataSeries forecasts)
		{
			int iAdvise = 0;
			double dCurrent, dForecast;
			dCurrent  = prices[0];
			dForecast = forecasts[0];

			double dEntryThreshold = settings.EntryThreshold;
			double dExitThreshold  = settings.ExitThreshold;
			double forecastChange  = dForecast - dCurrent;

			// entry rules
			if(forecastChange > 0.0)
			{
				// normal LONG entry
				if(forecastChange > settings.Comission && forecastChange > dEntryThreshold)
				{
					iAdvise += LONG_ENTRY_FLAG;
				}
				// normal SHORT exit
				if(forecastChange > settings.EntryTolerance)
				{
					iAdvise += SHORT_EXIT_FLAG;
				}
				// stop all if oscillation is too small
				if(forecastChange < dEntryThreshold)
				{
					iAdvise = NO_TRADE;
				}
			}
			else if(forecastChange < 0.0)
			{
				forecastChange = Math.Abs(forecastChange);
				// normal SHORT entry
				if(forecastChange > settings.Comission && forecastChange > dExitThreshold)
				{
					iAdvise += SHORT_ENTRY_FLAG;
				}
				// normal LONG exit
				if(forecastChange > settings.ExitTolerance)
				{
					iAdvise += LONG_EXIT_FLAG;
				}
				// stop all if oscillation is too small
				if(forecastChange < dExitThreshold)
				{
					iAdvise = NO_TRADE;
				}
			}

			return iAdvise;
		}

		/// <summary>
		/// Trust the market
		/// </summary>
		/// <param name="prices">price</param>
		/// <param name="forecasts">forecast</param>
		/// <returns>advise flag</returns>
		private static int AdviseExactForecastChange(StrategySettings settings, IDataSeries prices, IDataSeries forecasts)
		{
			int iAdvise = 0;
			double dCurrent, dForecast;
			dCurrent = prices[0];
			dForecast = forecasts[0];

			// entry rules
			double forecastChange = dForecast - dCurrent;
			if(forecastChange > 0.0)
			{
				// normal SHORT exit
				if(forecastChange > settings.ExitTolerance)
				{
					iAdvise += SHORT_EXIT_FLAG;
				}
				// normal LONG entry
				if(forecastChange > settings.Comission)
				{
					iAdvise += LONG_ENTRY_FLAG;
				}
				// stop all if oscillation is too small
				if(forecastChange < settings.EntryThreshold)
				{
					iAdvise = NO_TRADE;
				}
			}
			else if(forecastChange < 0.0)
			{
				// normal LONG exit
				if(Math.Abs(forecastChange) > settings.ExitTolerance)
				{
					iAdvise += LONG_EXIT_FLAG;
				}
				// normal SHORT entry
				if(Math.Abs(forecastChange) > settings.Comission)
				{
					iAdvise += SHORT_ENTRY_FLAG;
				}
				if(settings.ExitThreshold > 0.0 && Math.Abs(forecastChange) < settings.ExitThreshold)
				{
					iAdvise = LONG_EXIT_FLAG;
				}
			}
			return iAdvise;
		}

		
		/// <summary>
		/// Rigid forecast algorithm
		/// </summary>
		/// <param name="prices">price</param>
		/// <param name="forecasts">forecasts</param>
		/// <returns>advise flag</returns>
		private static int AdviseDirectForecast(StrategySettings settings, IDataSeries prices, IDataSeries forecasts)
		{
			int iAdvise = 0;
			double dCurrent, dForecast;
			dCurrent  = prices[0];
			dForecast = forecasts[0];

			double dEntryThreshold = settings.EntryThreshold;
			double dEntryTolerance = settings.EntryTolerance;
			double dExitThreshold  = settings.ExitThreshold;
			double dExitTolerance  = settings.ExitTolerance;

			// exit rules
			if(dCurrent > dForecast && dCurrent - dForecast > dEntryTolerance)
			{
				iAdvise += LONG_EXIT_FLAG;
			}
			if(dCurrent < dForecast && dForecast - dCurrent > dExitTolerance)
			{
				iAdvise += SHORT_EXIT_FLAG;
			}

			// entry rules
			if(dCurrent > dForecast + settings.Comission + dExitThreshold)
			{
				iAdvise += SHORT_ENTRY_FLAG;
			}
			if(dCurrent < dForecast - settings.Comission - dEntryThreshold)
			{
				iAdvise += LONG_ENTRY_FLAG;
			}
			return iAdvise;
		}

		/// <summary>
		/// Close the window when incur loss
		/// </summary>
		/// <param name="prices">price</param>
		/// <param name="forecasts">forecasts</param>
		/// <returns>advise flag</returns>
		private static int AdviseSafeExit(StrategySettings settings, IDataSeries prices, IDataSeries forecasts)
		{
			int iAdvise = 0;
			double dCurrent, dForecast, dPrevious;
			dCurrent  = prices[0];
			dForecast = forecasts[0];
			dPrevious = prices[1];

			double dEntryThreshold = settings.EntryThreshold;
			double dEntryTolerance = settings.EntryTolerance;
			double dExitThreshold  = settings.ExitThreshold;
			double dExitTolerance  = settings.ExitTolerance;

			// short rules
			if(dCurrent > dPrevious && dCurrent - dPrevious > settings.ExitTolerance)
			{
				iAdvise += SHORT_EXIT_FLAG;
			}
			if(dCurrent > dForecast + settings.Comission + dExitThreshold)
			{
				iAdvise += SHORT_ENTRY_FLAG;
			}

			// long rules
			if(dCurrent < dForecast - settings.Comission - dEntryThreshold)
			{
				iAdvise += LONG_ENTRY_FLAG;
			}
			if(dCurrent < dPrevious && dPrevious - dCurrent > dEntryTolerance)
			{
				iAdvise += LONG_EXIT_FLAG;
			}

			return iAdvise;
		}

		/// <summary>
		/// Trust the market only if the direction is trending
		/// </summary>
		/// <param name="prices">price</param>
		/// <param name="forecasts">forecasts</param>
		/// <returns>advise flag</returns>
		private static int AdviseSafeBalance(StrategySettings settings, IDataSeries prices, IDataSeries forecasts)
		{
			int iAdvise = 0;
			if(prices.Count < 3)
			{
				return NO_TRADE;
			}

			// Get difference between last 3 forecasts
			int iForecastsPresent = 0;
			for(int i=0; i<2; i++)
			{
				double forecastFork = forecasts[i] - forecasts[i + 1];
				iForecastsPresent += Math.Sign(forecastFork);
			}
			// if forecast seems to be stuck in an oscillation - don't enter
			if(Math.Abs(iForecastsPresent) != 2)
			{
				return NO_TRADE;
			}

			double forecastChange = forecasts[0] - prices[0];

			int iPricesPresent = 0;
			double dPricesCumulativeDiff = 0.0;
			for(int i=0; i<2; i++)
			{
				double priceFork = prices[i] - prices[i+1];
				iPricesPresent		+= Math.Sign(priceFork);
				dPricesCumulativeDiff   += priceFork;
			}
			iPricesPresent /= 2;

			// check forecast trend
			// exit advise
			if(iForecastsPresent > 0 && iPricesPresent >= 0 && forecastChange > settings.Comission)
			{
				iAdvise++;
			}
			// entry advise
			if(iPricesPresent < 0 && Math.Abs(dPricesCumulativeDiff) > settings.ExitThreshold)
			{
				iAdvise += 2;
			}
			
			return iAdvise;
		}

		#endregion

		#region Trainer

		private static double AuraAdvises(DataTable DataSeries, ref DataTable DataSolver, string predictor, string strategy, string setting)
		{
			if(DataSolver == null || DataSeries == null)
			{
				return 0.0;
			}
			if(DataSolver.Columns.Contains("Advise") == false)
			{
				return 0.0;
			}
			if(DataSolver.Columns.Contains(predictor) == false)
			{
				return 0.0;
			}

			try
			{
				DataTable DataTrain = new DataTable();
				DataTrain.BeginInit();
				DataTrain.Columns.Add("Date", Type.GetType("System.DateTime"));
				DataTrain.Columns.Add("Series", Type.GetType("System.Double"));
				DataTrain.Columns.Add("Forecast", Type.GetType("System.Double"));			
				DataTrain.EndInit();

				DataTable DataAdvises = new DataTable();
				DataAdvises.BeginInit();
				DataAdvises.Columns.Add("Date", Type.GetType("System.DateTime"));
				DataAdvises.Columns.Add("Forecast", Type.GetType("System.Double"));			
				DataAdvises.EndInit();

				DataTable DataVariance = new DataTable();
				DataAdvises.BeginInit();
				DataVariance.Columns.Add("Date", Type.GetType("System.DateTime"));
				DataVariance.Columns.Add("Variance", Type.GetType("System.Double"));			
				DataAdvises.EndInit();

				// Prepare DataTrain
				int iAll = DataSeries.Rows.Count;
				DataTrain.BeginLoadData();
				for(int i=0; i<iAll; i++)
				{
					DataRow newRow = DataTrain.NewRow();
					newRow[0] = DataSeries.Rows[i][0];
					newRow[1] = DataSeries.Rows[i][1];
					DataTrain.Rows.Add(newRow);
				};
				DataTrain.EndLoadData();

				// Prepare DataAdvises
				DataAdvises.BeginLoadData();
				for(int i=0; i<iAll; i++)
				{
					DataRow newRow = DataAdvises.NewRow();
					newRow[0] = DataSolver.Rows[i][0];
					DataAdvises.Rows.Add(newRow);
				};
				DataAdvises.EndLoadData();

				// Prepare DataVariance
				DataVariance.BeginLoadData();
				for(int i=0; i<iAll; i++)
				{
					DataRow newRow = DataVariance.NewRow();
					newRow[0] = DataSolver.Rows[i][0];
					newRow[1] = 0;
					DataVariance.Rows.Add(newRow);
				};
				DataVariance.EndLoadData();

				string Message = "";
				string SetPara = setting;
				double Variance = -1.0;

				bool calculated = CynoNo.Forecast.Engine.Solver.CalculateForecasts(strategy, 1, DataTrain, ref DataAdvises, ref DataVariance, ref Message, ref SetPara);
				if(calculated)
				{
					try
					{
						for(int i=0; i<iAll; i++)
						{
							DataSolver.Rows[i]["Advise"] = DataAdvises.Rows[i][1];
						}
						Variance = (double)DataVariance.Rows[0][1];
					}
					catch(Exception)
					{
						return 0.0;
					}
				}
				return Variance;
			}
			catch(Exception)
			{
			}
			return 0.0;
		}

		#endregion
	}
}
