/*
 * Builds DataTables that describe the available forecasting solvers by querying Solver for their
 * count, names and limits. All gives one row per solver with nine limit columns. Algorithms keeps
 * only the names that match a category, decided by the sign of the maximum forecast length, the
 * input counts and the name itself. Predictors and the other table methods are thin wrappers over
 * Algorithms, and the *Names methods flatten its first column into a string array. Every exception
 * is swallowed, so callers get a partly filled or empty table instead of an error.
 */
using System;

using System.Data;

namespace CynoNo.Forecast.Engine
{
	public class Solvers
	{
		public Solvers()
		{
		}

		/// <summary>
		/// Columns are defined between BeginInit and EndInit, and rows are loaded between
		/// BeginLoadData and EndLoadData. Each row's items array must follow the column order given
		/// to AddColumn.
		/// </summary>
		public static DataTable All()
		{
			DataTable data = new DataTable("SolverTable");

			try
			{
				data.BeginInit();

				AddColumn(data, "Algorithm"   , typeof (string));
				AddColumn(data, "MinNumInputs", typeof (int));
				AddColumn(data, "MaxNumInputs", typeof (int));
				AddColumn(data, "MinNumOutputs", typeof(int));
				AddColumn(data, "MaxNumOutputs", typeof(int));
				AddColumn(data, "MinInputLen"  , typeof (int));
				AddColumn(data, "MaxInputLen"  , typeof (int));
				AddColumn(data, "MinForeLen"   , typeof (int));
				AddColumn(data, "MaxForeLen"   , typeof (int));
				
				data.EndInit();
				int cols = data.Columns.Count;

				int rows = Solver.NumSolvers();
				// Setting the capacity to the solver count reserves room for every row before
				// loading starts.
				data.MinimumCapacity = rows;

				data.BeginLoadData();
				for (int i=0; i<rows; i++)
				{
					string algorithm = Solver.Name(i);
					object[] items = new object[cols];
						
					items[0] = algorithm;
					items[1] = Solver.MinNumInputs(algorithm);
					items[2] = Solver.MaxNumInputs(algorithm);
					items[3] = Solver.MinNumOutputs(algorithm);
					items[4] = Solver.MaxNumOutputs(algorithm);
					items[5] = Solver.MinInputLen(algorithm);
					items[6] = Solver.MaxInputLen(algorithm);
					items[7] = Solver.MinForecastLen(algorithm);
					items[8] = Solver.MaxForecastLen(algorithm);
			
					// ReadOnly columns only block edits to existing rows, so adding new rows still
					// works.
					data.Rows.Add(items);
				}
				data.EndLoadData();
			}
			catch
			{
			}
			// If any query throws, the table keeps only the rows added before the failure, and an
			// early failure leaves it with no rows.
			return data;
		}

		enum EAlgorithmType { Any = 0, Predictor = 1, Filter = 2, Test = 3, Strategy = 4 }

		/// <summary>
		/// The categories overlap. A solver whose max forecast is below 0 and whose min and max
		/// input counts are both 2 appears under Test and also under Strategy. Predictors are
		/// solvers with a max forecast above 0 whose names do not contain "Aura"; the match is
		/// case-sensitive. Filters have a max forecast of exactly 0.
		/// </summary>
		static DataTable Algorithms(EAlgorithmType AlgType)
		{
			DataTable data = new DataTable("PredictorsTable");

			try
			{
				data.BeginInit();

				AddColumn(data, "Name", typeof (string));
				
				data.EndInit();

				int rows = Solver.NumSolvers();
				data.BeginLoadData();
				for (int i=0; i<rows; i++)
				{
					bool match = false;
					string name = Solver.Name(i);
					// MaxForecastLen is queried for every solver, even when AlgType is Any and the
					// value is not needed.
					int maxForecast = Solver.MaxForecastLen(name);
						
					if (AlgType == EAlgorithmType.Any)
						match = true;

					if (AlgType == EAlgorithmType.Predictor && maxForecast >  0 && !name.Contains("Aura")) match = true;
					if (AlgType == EAlgorithmType.Filter    && maxForecast == 0) match = true;
					if (AlgType == EAlgorithmType.Test      && maxForecast <  0) match = true;
					if (AlgType == EAlgorithmType.Strategy)
					{
						if (maxForecast < 0 &&
						    Solver.MinNumInputs(name)==2 &&
							Solver.MaxNumInputs(name)==2) match = true;
					}
					if (match)
						data.Rows.Add(new object[] { name });
				}
				data.EndLoadData();
			}
			catch
			{
			}
			return data;
		}

		public static DataTable Predictors()
		{
			return Algorithms(EAlgorithmType.Predictor);
		}

		public static DataTable Strategies()
		{
			return Algorithms(EAlgorithmType.Strategy);
		}

		public static DataTable Filters()
		{
			return Algorithms(EAlgorithmType.Filter);
		}

		public static DataTable Tests()
		{
			return Algorithms(EAlgorithmType.Test);
		}

		/// <summary>
		/// Each row's first column is copied as a string. An empty table, for example after a
		/// failed query, gives an empty array.
		/// </summary>
		static string[] Names(EAlgorithmType AlgType)
		{
			DataTable data = Algorithms(AlgType);
			string[]  items = new string[data.Rows.Count];

			for(int i = 0; i < data.Rows.Count; i++) 
				{
					items[i] = data.Rows[i][0].ToString(); 
				}
			
			return items;
		}

		public static string[] AlgorithmNames()
		{
			return Names(EAlgorithmType.Any);
		}

		public static string[] PredictorNames()
		{
			return Names(EAlgorithmType.Predictor);
		}

		public static string[] StrategyNames()
		{
			return Names(EAlgorithmType.Strategy);
		}

		public static string[] FilterNames()
		{
			return Names(EAlgorithmType.Filter);
		}

		public static string[] TestNames()
		{
			return Names(EAlgorithmType.Test);
		}

		/// <summary>
		/// Columns are made read-only, with the caption set to the name. The method returns false
		/// when Add throws, for example on a duplicate column name.
		/// </summary>
		public static bool AddColumn(DataTable data, string name, Type type)
		{
			try
			{
				DataColumn  column = new DataColumn(name, type);
				column.Caption     = name;
				column.ReadOnly    = true;
				data.Columns.Add(column);

				return true;
			}
			catch
			{
			}
			return false;
		}
	}
}
