using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CynoNo.Core;
using CynoNo.Trade;
using CynoNo.Fusion.Studio.Storage;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CynoNo.Util;

namespace CynoNo.Fusion.Studio
{
	public partial class FormChart : DevExpress.XtraEditors.XtraForm, IFusionForm, IFusionChart
	{
		private const int RT_DATA_EXTRA_DEPTH = 100;

		private bool bFormIsClosing = false;

		private int    iDataTotal = 0;
		private int    iDataLimit = 0;

		private DateTime dtLastDate;

		private DateTime dtLastUpdate;
		private DateTime dtLastNewBar;
		private DateTime dtLastFullUpd;

		private int iUpdatePeriod;

		private Bars   Bars;

		private string sServer;
		private string sDB;
		private string sTable;
		private int    iPeriod;

		private Solver Indicators;

		/// <summary>
		/// List of received orders.
		/// </summary>
		private List<Order> Orders;
		private List<DateTime> OrderDates;

		private int         iAverageCalcSum = 0;
		private List<int>   vCalcTime;

		/// Properties ///

		/// <summary>
		/// Real-Time flag (can be changed through the menu).
		/// </summary>
		public bool RealTime
		{
			get 
			{
				if (Symbol != null && Symbol.RealTime)
					return true;
				return false;
			}
			set 
			{
				if (bFormIsClosing)
					return;
				if (Symbol != null && Symbol.Intraday)
				{
					timerIntraday.Enabled = value;
					Symbol.RealTime = value;
					Symbol.Save();
					UpdateForm(EUpdateMode.Initial);
				}
				else
					timerIntraday.Enabled = false;
			}
		}

		/// <summary>
		/// Automated Trading flag (can be changed through the menu).
		/// </summary>
		public bool AutoTrade
		{
			get
			{
				if (Symbol != null && Symbol.AutoTrade)
					return true;
				return false;
			}
			set 
			{
				if (Symbol != null && Symbol.Intraday)
				{
					Symbol.AutoTrade = value; 
				}
				else if (Symbol != null)
					Symbol.AutoTrade = false;
			}
		}
		
		/// <summary>
		/// Chart representation.
		/// </summary>
		public ControlStockChart Chart 
		{
			get { return ctlStockChart; }
		}

		/// <summary>
		/// Last bar data representation.
		/// </summary>
		public ControlBarInsider Bar 
		{
			get { return ctlBarInsider; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FormChart()
		{
			InitializeComponent();
			Global.LockUpdate.Reset();

			Bars = new Bars();

			Indicators = new Solver();
		}

		/// <summary>
		/// Closing event handler.
		/// </summary>
		private void FormChart_FormClosing(object sender, FormClosingEventArgs e)
		{
			bFormIsClosing = true;
            
			timerIntraday.Enabled = false;

			if (Symbol != null)
			{
                ctlStockChart.SaveSettings();
			}

			FormMain form = (FormMain)this.ParentForm;

			// Close any open trade form for this symbol
			foreach (Form fm in form.MdiChildren)
			{
				if (fm.GetType() == typeof(FormTrade) && sTable != null && fm.Text.StartsWith(sTable + " - "))
					fm.Close();
			}

			// Close any open performance form for this symbol
			foreach (Form fm in form.MdiChildren)
			{
				if (fm.GetType() == typeof(FormPerform) && sTable != null && fm.Text.StartsWith(sTable + " - "))
					fm.Close();
			}

            form.SetDataConnectionStatus(CynoNo.Trade.Status.Offline);


			bFormIsClosing = false;
		}

		/// <summary>
		/// Form Loading event handler.
		/// </summary>
		private void FormChart_Load(object sender, EventArgs e)
		{
			panelForecast.Visible = false;

			// Hide chart tabs headers
			tabMain.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;

			ctlStockChart.MenuManager = Global.MainForm.Ribbon.Manager;

			timerInit.Interval = 200;

			timerIntraday.Enabled = false;

			timerIntraday.Interval = RT_DATA_EXTRA_DEPTH;
			vCalcTime = new List<int>();

			dtLastUpdate = DateTime.Now;
			dtLastNewBar = DateTime.Now;
			dtLastFullUpd = DateTime.Now;
			iUpdatePeriod = 1000;   // 1 second

			Orders = new List<Order>();
			OrderDates = new List<DateTime>();
		}


		/// <summary>
		/// Form initializations.
		/// </summary>
		private void timerInit_Tick(object sender, EventArgs e)
		{
			timerInit.Enabled = false;
			UpdateForm(EUpdateMode.Initial);
		}


		/// <summary>
		/// Initialize chart with a specific data source.
		/// </summary>
		public bool Init(string server, string db, string table)
		{
            if (Symbol != null)
                return false;

            labelEmptyMessage.Text = "Loading chart data..";

			if (string.IsNullOrWhiteSpace(server) ||
				string.IsNullOrWhiteSpace(db) ||
				string.IsNullOrWhiteSpace(table))
			{
                labelEmptyMessage.Text = "Data source not defined";
				return false;
			}

            // Load Symbol for this Server/DB/Table
			ctlStockChart.Symbol = Global.SFCore.Storage.Portfolio.Symbol(server, db, table);
			if (Symbol == null)
				return false;

			int period	 = ctlStockChart.Symbol.Period;

			sServer	= server;
			sDB		= db;
			sTable	= table;
			iPeriod	= period;

			return true;
		}

		/// <summary>
		/// Set a new period on the data and refresh the chart.
		/// </summary>
		public bool SetPeriod(int period)
		{
			if (Symbol == null)
				return false;

			if (ctlStockChart.VisiblePoints < 25)
				ctlStockChart.Symbol.NumChartPoints = RT_DATA_EXTRA_DEPTH;

			iPeriod = period;
			ctlStockChart.Symbol.Period = iPeriod;
			ctlStockChart.Symbol.Save();

			Analysis.SyncAlgoList(ctlStockChart.Symbol, Indicators);
			Analysis.UpdateSettings(ctlStockChart.Symbol, Indicators);

			return UpdateForm(EUpdateMode.Initial);
		}


		/// <summary>
		/// Updates the form with new data. It can perform an initial update that re-calculates all the indicators
		/// that depend on the current data, or a periodic update due to arrival of new data.
		/// </summary>
		public bool UpdateForm(EUpdateMode UpdateMode)
		{
			if (Symbol == null)
			{
				ClearAll();
				return false;
			}
			bool bRepaint = false;

			Global.LockUpdate++;

			// Stop real-time timer.
			timerIntraday.Enabled = false;

			FormWait form = null;
			if (UpdateMode == EUpdateMode.Initial || UpdateMode == EUpdateMode.Indicator)
			{
				form = new FormWait();
				form.Caption = "Initializing the chart...";
				labelEmptyMessage.Text = "Loading chart data..";
			}

			try
			{
				if (UpdateMode == EUpdateMode.Initial)
				{
					form.Caption = "Loading data for the chart...";
					if (iPeriod <= 0)
					iPeriod = Global.Period(sServer, sDB, sTable);

					bool bBars = Bars.Init(sServer, sDB, sTable, iPeriod);
					if (bBars)
						bBars = Bars.Update();
					if (!bBars)
					{
						string msg = "Data update failed for: '" + sServer + "' > '"
							+ sDB + "' > '" + sTable + "' > '"
							+ Bars.PeriodLongName(iPeriod);
						Global.MainForm.ShowError(msg);
						Debug.Log(msg);
					}
				}

				if (UpdateMode == EUpdateMode.Initial)
					UpdateInitial();
				else if (UpdateMode == EUpdateMode.Zoom)
					UpdateZoom();

				if (iDataTotal > 10)
				{
					if (UpdateMode == EUpdateMode.Indicator)
					{
						// Reload before updating the chart
						Symbol.Reload();
						ctlStockChart.ClearChart();
					}

					if (UpdateMode == EUpdateMode.Initial || UpdateMode == EUpdateMode.Indicator)
					{
                        form.Caption = "Calculating model for the chart...";

						Analysis.SyncAlgoList(Symbol, Indicators);
						Analysis.UpdateSettings(Symbol, Indicators);
					}
					else if (UpdateMode == EUpdateMode.User)
						Analysis.UpdateSettings(Symbol, Indicators);

					UpdateAnalysis();

					if (Symbol.Intraday)
					{
						Bar bar = Bars.GetLastBar();
						if (bar.IsValid())
						{
							DateTime dt = BarStartTime(dtLastDate);
							Debug.LogDebug("New Bar: " + dt.ToString("HH:mm:ss") + " - "
								+ bar.Date.ToString("HH:mm:ss"));
							ctlBarInsider.InitBar(dt, dtLastDate, bar.Close);
						}
					}

					panelForecast.Visible = Symbol.RealTime;

					bRepaint = ctlStockChart.UpdateChart(UpdateMode);

					Global.MainForm.ShowError("");
				}
				else
				{
					tabMain.SelectedTabPage = tabPageEmpty;
					labelEmptyMessage.Text = "No data available";
					Global.MainForm.ShowError("No data available for '" + sTable + "'");
				}
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
			}

			if (form != null)
			{
				form.Hide();
				form = null;
			}
			Global.LockUpdate--;
			
			// Restart the real-time timer if this is a RT chart
			timerIntraday.Enabled = Symbol.RealTime;
				
			return bRepaint;
		}

		/// <summary>
		/// Initial update and chart drawing
		/// </summary>
		public bool UpdateInitial()
		{
			bool bIsNew = Symbol.IsNew;

			if (bIsNew)
				PrepareNewSymbol();

			iPeriod = Symbol.Period;

			// Query the database to get the symbol period (if period indicates undefined)
			if (bIsNew || iPeriod < 0)
			{
				iPeriod = DetectPeriod();
				Symbol.Period = iPeriod;
			}

			// Show form caption
			string period;
            if (iPeriod >= 0)
            {
                period = Bars.PeriodLongName(iPeriod);
                Text = sTable + " - " + period + " - Chart";
            }
            else
                Text = sTable + " - Chart";


			// Get Chart data
			iDataTotal = Bars.NumBars();
			iDataLimit = 0;

			if (Symbol.RealTime)
			{
				iDataLimit = Symbol.NumChartPoints + RT_DATA_EXTRA_DEPTH;
				if (iDataLimit > iDataTotal)
					iDataLimit = iDataTotal;
			}
			else
				iDataLimit = iDataTotal;

			// Load Data bars
			LoadData(iDataLimit);

			// Determine if this is intraday data
			TimeSpan ttp;
            if (Symbol.Period > 0)
            {
                ttp = new TimeSpan(0, 0, Symbol.Period);
                if (ttp.TotalDays < 1d)
                {
                    double fstep = ttp.TotalMilliseconds / 600.0d;
                    if (fstep < 100d)
                        fstep = 100d;

                    Symbol.Intraday = true;
                }
            }

            // Update form connection status.
            FormMain form = Global.MainForm;
            if (Symbol.RealTime)
                form.SetDataConnectionStatus(CynoNo.Trade.Status.Connected);
            else if (Symbol.Intraday)
                form.SetDataConnectionStatus(CynoNo.Trade.Status.Offline);
            else
                form.SetDataConnectionStatus(CynoNo.Trade.Status.Error);

            // Get last bar
            Bar bar = Bars.GetLastBar();

			Symbol.Length = Bars.NumBars();
            Symbol.ForecastLength = Global.MainForm.ForecastLength;

			if (bar.IsValid() && iPeriod > 0)
			{
				Symbol.Date = bar.Date;
				Symbol.Price = bar.Close;
			}

			Symbol.Save();

			// Load open orders
			LoadOrders();
			ctlStockChart.SetTrades(Orders);

			// Load indicator properties (chart colors).
			ctlBarInsider.ChartAppearance = Symbol.Chart(0).ColorSchema;
			ctlBarInsider.ChartPalette = Symbol.Chart(0).ColorPalette;
			ctlBarInsider.PriceColor = Color.FromArgb(Symbol.Chart(0).ColorLine);

			return true;
		}

		/// <summary>
		/// Update chart when zoom-in or zoom-out is requested.
		/// </summary>
		public bool UpdateZoom()
		{
			iDataTotal = Bars.NumBars();
			iDataLimit = 0;

			if (Symbol.RealTime)
			{
				iDataLimit = Symbol.NumChartPoints + RT_DATA_EXTRA_DEPTH;
				if (iDataLimit > iDataTotal)
					iDataLimit = iDataTotal;
			}
			else
				iDataLimit = iDataTotal;

			// Load Data bars
			LoadData(iDataLimit);

			return true;
		}

		/// <summary>
		/// Prepare Symbol information for a table that has not been analyzed before.
		/// </summary>
		private void PrepareNewSymbol()
		{
			TableInfo ti = Core.Data.TableInfo(sServer, sDB, sTable);
			if (ti.Intraday)
			{
				Symbol.Intraday = true;
				Symbol.RealTime = true;
			}
			else
			{
				Symbol.Intraday = false;
				Symbol.RealTime = false;
			}

			Symbol.SymbolName = ti.Symbol;
			Symbol.Exchange = ti.Exchange;
			Symbol.NumChartPoints = RT_DATA_EXTRA_DEPTH;
			Symbol.Column = "Close";

			// Default to bar charts
			Symbol.Charts[0].ChartType = (int)CynoNo.Core.ChartType.StockCandleStick;
		}

        private void ClearAll()
        {
			Text = "";
            ctlStockChart.ClearChart();
			ctlStockChart.ClearChartPoints();
			ctlBarInsider.ClearAll();
		}

		/// <summary>
		/// Load data into chart control
		/// </summary>
		private bool LoadData(int iLimit)
		{
			dtLastDate = Bars.LastBarTime();

			int size = Bars.NumBars();

			int iFore = Symbol.ForecastLength;
			FormMain form = Global.MainForm;
			int len = size + iFore;

			Global.MainForm.ChartPoints = len;

			return true;
		}

		/// <summary>
		/// Load all current open orders.
		/// </summary>
		private bool LoadOrders()
		{
			try
			{
				FormMain form = Global.MainForm;
				Module trade = form.TradeEngine();
				if (trade == null || trade.Status != CynoNo.Trade.Status.Connected)
					return false;

				DateTime dtLastOpen = DateTime.MinValue;
				if (Orders.Count > 0)
					dtLastOpen = Orders[Orders.Count - 1].ExecTime;

				foreach (Order order in trade.Orders)
				{
					// Confirm I've not seen this order already.
					if (order.Symbol == Symbol.SymbolName && 
						order.ExecTime > dtLastOpen)
						Orders.Add(order);
				}
				return true;
			}
			catch (Exception ex)
			{
				CynoNo.Util.Debug.Log(ex);
				return false;
			}
		}

		/// <summary>
		/// Automatically detect and set the chart period.
		/// </summary>
		private int DetectPeriod()
		{
			int iNumBars = 10;

			int iMin = Bars.MinPeriod(sServer, sDB, sTable);
			int iMax = Bars.MaxPeriod(sServer, sDB, sTable, iNumBars);

			if (iMax < iMin)
				iMax = (int)iMin;

			// Load the current symbol period
			int iSet = -1;
			if (Symbol != null)
				iSet = Symbol.Period;
			if (iSet < iMin)
				iSet = (int)iMin;

			if (iSet > iMax)
				iSet = (int)iMax;

			return iSet;
		}

		/// <summary>
		/// Update last bar and add new points if new bars arrived.
		/// </summary>
		private bool UpdateChartData(bool bFullUpdate)
		{
			// Clear chart points if fullupdate is true
			if (!bFullUpdate)
			{
				TimeSpan ts = DateTime.Now - dtLastFullUpd;
				int iInterval = iPeriod * ctlStockChart.VisiblePoints;
				if (iInterval > 0 && ts.TotalSeconds > iInterval / 2)
				{
					Debug.LogDebug("Reached full update interval");
					bFullUpdate = true;
				}
				Debug.LogDebug("UpdateChartData - FullUpdate: " + bFullUpdate);
			}
			dtLastNewBar = DateTime.Now;

			// See if we have new bar data
			DateTime dt = Bars.LastBarTime();
			if (dt <= dtLastDate)  //  We don't have new bar(s). Do nothing.
			{
				Global.MainForm.SetDataConnectionStatus(CynoNo.Trade.Status.Normal);
				return true;
			}

			// We do have new data
			Global.MainForm.SetDataConnectionStatus(CynoNo.Trade.Status.Connected);
			dtLastDate = dt;

			// Update last bar data display
			Bar bar = Bars.GetLastBar();
			if (!bar.IsValid())
			{
				Debug.LogDebug("UpdateChartData - GetLastBar() failed");
				return false;
			}

			DateTime dtStart = BarStartTime(dtLastDate);
			Debug.LogDebug("New Bar: " + dtStart.ToString("HH:mm:ss") + " - "
				+ dtLastDate.ToString("HH:mm:ss"));
			ctlBarInsider.InitBar(dtStart, dtLastDate, bar.Close);

			bool bOK;
			if (bFullUpdate)
				dtLastFullUpd = DateTime.Now;
			else
			{
				// Load new data
				bOK = ctlStockChart.LoadLastBar();
				if (!bOK)
					Debug.Log("Error loading last bar");
			}

			// Don't make the range spot on to the data points, leave some empty space at the end
			ctlStockChart.UpdateDataRange();

			// Apply necessary analyses
			UpdateAnalysis();

			// Update the view to dock to the last bar
			ctlStockChart.ScrollToEnd(bFullUpdate);

			// Update last bar indicators
			ctlBarInsider.UpdateIndicator(Indicators.ColumnNames, Indicators.LastValues);

			// Update signals
			double dSignalPrice = ctlStockChart.Symbol.LastSignalPrice;
			DateTime dtSignalTime = ctlStockChart.Symbol.LastSignalTime;
			CynoNo.Core.TradeSignal signal = (CynoNo.Core.TradeSignal)ctlStockChart.Symbol.LastSignal;
			ctlBarInsider.UpdateSignal(dtSignalTime, dSignalPrice, signal);

			// Update forecast(s)
			int iFore = ctlStockChart.Symbol.ForecastLength;
			DateTime fd = dtLastDate;

            if (!string.IsNullOrEmpty(PredictorName))
            {
                ctlBarInsider.UpdateForecast(Indicators.LastForecast);
            }

			// Real-time update
			bool autoTrade = ctlStockChart.Symbol.AutoTrade;
			DateTime dtTime = ctlStockChart.Symbol.LastSignalTime;
			CynoNo.Core.TradeSignal lastSignal = (CynoNo.Core.TradeSignal)ctlStockChart.Symbol.LastSignal;
			if (autoTrade && dtTime == fd)
			{
				CynoNo.Trade.TradeType trade = CynoNo.Trade.TradeType.Wait;
				if (lastSignal == CynoNo.Core.TradeSignal.Long)
					trade = CynoNo.Trade.TradeType.Buy;
				if (lastSignal == CynoNo.Core.TradeSignal.LongClose)
					trade = CynoNo.Trade.TradeType.Exit;
				if (lastSignal == CynoNo.Core.TradeSignal.Short)
					trade = CynoNo.Trade.TradeType.Sell;
				if (lastSignal == CynoNo.Core.TradeSignal.ShortClose)
					trade = CynoNo.Trade.TradeType.Exit;

				if (trade != CynoNo.Trade.TradeType.Wait)
				{
					long lQty = 1;
					bool sent = SendOrder(trade, ctlStockChart.Symbol.SymbolName, lQty);
					if (sent)
					{
						// Give it some time to execute order (3 seconds).
						System.Windows.Forms.Timer timerOrders = new System.Windows.Forms.Timer();
						timerOrders.Interval = 3000;
						timerOrders.Tick += (s, ev) =>
						{
							timerOrders.Stop();
							timerOrders.Dispose();
							if (IsDisposed)
								return;

							// Reload current open orders and show the new ones in the chart.
							LoadOrders();
							ctlStockChart.ShowOrders(bFullUpdate);
						};
						timerOrders.Start();
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Calculate the starting time of a bar based on its ending time and its period.
		/// </summary>
		private DateTime BarStartTime(DateTime dtBarEnd)
		{
			long lng = (long)iPeriod * (long)(10000000);
			TimeSpan ts = new TimeSpan(lng);

			DateTime dtBarStart = dtBarEnd - ts;

			return dtBarStart;
		}

		/// <summary>
		/// Real-time update.
		/// </summary>
		private void timerIntraday_Tick(object sender, EventArgs e)
		{
			UpdateChartIntraday();
		}


		/// <summary>
		/// Real-time update.
		/// </summary>
		public bool UpdateChartIntraday()
		{
			if (Symbol.RealTime)
			{
				string sDebug = "None";

				DateTime dtStart = DateTime.Now;

				DateTime dtBarDate;
				long lNumTicksFromLast;

				// See if we have new data
				try
				{
					bool bOK = Bars.Update();   // Looks for new data
					if (!bOK)
						return false;

					dtBarDate = Bars.LastBarTime();
					lNumTicksFromLast = (dtBarDate.Ticks - dtLastDate.Ticks) / TimeSpan.TicksPerSecond;
					if (lNumTicksFromLast < 0)
						return false;

					if (lNumTicksFromLast < Symbol.Period / 2)
					{
						// Update the last bar
						UpdateLastBar();
						sDebug = "UpdateLastBar";
					}
					else if (lNumTicksFromLast >= Symbol.Period / 2 && 
						lNumTicksFromLast < 3 * Symbol.Period / 2)
					{
						UpdateChartData(false);
						sDebug = "AddLastPoint";
					}
					else
					{
						UpdateChartData(true);
						sDebug = "UpdateChart";
					}
				}
				catch (Exception ex)
				{
					Debug.Log(ex);
					return false;
				}

				DateTime dtEnd = DateTime.Now;
				TimeSpan span = dtEnd - dtStart;

				if (sDebug == "UpdateLastBar")
				{
					iAverageCalcSum += span.Milliseconds;
					vCalcTime.Add(span.Milliseconds);

					// Keep only up to XX most recent loop computations.
					if (vCalcTime.Count > RT_DATA_EXTRA_DEPTH)
					{
						iAverageCalcSum -= vCalcTime[0];
						vCalcTime.RemoveAt(0);
					}
					int iCalcAvg = iAverageCalcSum / vCalcTime.Count;
				}
			}
			return true;
		}

		/// <summary>
		/// Real-time update (interval calculation).
		/// </summary>
		public bool UpdateLastBar()
		{
			Bar bar = Bars.GetLastBar();
			if (!bar.IsValid())
				return false;

			ctlBarInsider.UpdateBar(bar.Date, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume);

			// If the last bar update in the chart was too recent, do nothing (return)
			long lng = (long)(DateTime.Now.Ticks - dtLastUpdate.Ticks);
			if (lng < iUpdatePeriod * TimeSpan.TicksPerMillisecond)
				return true;

			dtLastUpdate = DateTime.Now;
			ctlStockChart.UpdateLastBar(bar.Date, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume);

			return true;
		}


		/// <summary>
		/// Send a simple order with predefined properties.
		/// </summary>
		private bool SendOrder(CynoNo.Trade.TradeType trade, string symbol, long quantity)
		{
			try
			{
				FormMain form = (FormMain)this.ParentForm;
				Module module = form.TradeEngine();
				if (module.Status != CynoNo.Trade.Status.Connected)
					return false;

				// Get first exchange in the list of supported exchanges. Typically we expect one, like "Smart".
				string exchange = "";
				foreach (string exch in module.SupportedExchanges)
				{
					exchange = exch;
					break;
				}

				if (string.IsNullOrWhiteSpace(exchange))
					return false;

				DateTime dtExpiry = System.DateTime.Now;
				dtExpiry = dtExpiry.AddMonths(1);
				int iYear = dtExpiry.Year;
				int iMonth = dtExpiry.Month;
				int iDay = dtExpiry.Day;

				bool sent = module.PlaceOrder(
					Guid.NewGuid(),
					"",
					symbol,
					quantity,	// min quantity
					quantity,   // max quantity
					trade,
					CynoNo.Trade.OrderType.Market,
					CynoNo.Trade.SecurityType.Stock,
					0.0M,       // limit price
					0.0M,       // stop price
					exchange,
					CynoNo.Trade.ExpirationType.Day,
					iYear,
					iMonth,
					iDay,
					0,  // strike
					0); // right
				return sent;
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
			}
			return false;
		}

		/// <summary>
		/// Update analysis.
		/// </summary>
		private bool UpdateAnalysis()
		{
			try
			{
				string predictor = PredictorName;
				string strategy = StrategyName;

				// First check if there is any indicator, predictor or strategy attached to the chart
				string[] algo = Symbol.Algorithm();
				if (algo.Length == 0 &&
					string.IsNullOrWhiteSpace(predictor) &&
					string.IsNullOrWhiteSpace(strategy))
					return true;

				bool bOK = Indicators.Calculate();
				if (!bOK)
				{
					string sMsg = Indicators.Message();
					if (sMsg.Length > 0)
					{
						Global.MainForm.ShowError(sMsg);
						Debug.Log(sMsg);
					}
					return false;
				}

				// Save forecast
				if (predictor == null)
					return true;

				Symbol.Expert = predictor;
				Symbol.Forecast = Indicators.LastForecast;
				Symbol.Change = Symbol.Forecast - Symbol.Price;
				Symbol.Save();

				return bOK;
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
			}
			return false;
		}

		/// <summary>
		/// Calculate predictions and the bets for this chart's forecast.
		/// The returned report with contain a list of bets along with any suggested performance evaluation.
		/// </summary>
		public CynoNo.Core.TradeReport BackTest()
		{
			CynoNo.Core.TradeReport report = Indicators.BackTest();
			if (report == null)
			{
				string sMsg = Indicators.Message();
				if (sMsg.Length > 0)
					Debug.Log(sMsg);
			}
			return report;
		}

        /// <summary>
        /// Expert Advisor or Analysis Algorithm name.
        /// </summary>
        public string PredictorName
		{
			get { return ctlStockChart.PredictorName; }
            set { ctlStockChart.PredictorName = value; }
		}

		public void GetBars()
		{
		}

        /// <summary>
        /// Strategy name used for backtesting.
        /// </summary>
        public string StrategyName
		{
			get 
            {
                string strategy = null;
                if (Symbol != null && Symbol.Strategy != null)
                    strategy = Symbol.Strategy.Name;
                if (strategy == null || strategy.Length == 0)
                {
                    FormMain form = (FormMain)this.ParentForm;
                    strategy = form.SelectedStrategy;
                }
                if (strategy == "[None]")
                    strategy = null;
                return strategy;
            }
		}

		/// <summary>
		/// Called by the main UI when a value indicator is added.
		/// </summary>
		public void OnAddIndicator(string name, int window=0)
		{
            // Get default properties for specified indicator.
            FormIndicatorProperties form = new FormIndicatorProperties();
            if (form.New(name, window, CynoNo.Core.AlgorithmWindow.Other_Chart, Chart.Symbol))
            {
                // Open dialog to update properties.
                DialogResult dlg = form.ShowDialog(this.Parent);
                if (dlg == DialogResult.OK)
                    UpdateForm(EUpdateMode.Indicator);
            }
            form.Dispose();
		}

		/// <summary>
		/// Called by the main UI when a value indicator is added.
		/// Ensure only a single occurrence of the indicator can be added (moving average).
		/// </summary>
		public void OnAddIndicatorUnique(string name)
		{
			// Check in chart Symbol, see if it has any occurrence.
			CynoNo.Fusion.Studio.Storage.Algorithm algo = null;
			foreach (CynoNo.Fusion.Studio.Storage.Algorithm item in Chart.Symbol.LineStudies)
			{
				if (item.Name == name)
				{
					algo = item;
					break;
				}
			}

			// Get properties for specified Algorithm
			bool bOK = false;
			FormIndicatorProperties form = new FormIndicatorProperties();
			if (algo != null)
			{
				// Open existing indicator for display and edit
				bOK = form.Open(algo);
			}
			else
			{
				// Create a new indicator, to be added on screen
				bOK = form.New(name, 0, CynoNo.Core.AlgorithmWindow.Other_Chart, Chart.Symbol);
			}

			if (bOK)
			{
				// Open Form for properties edit
				DialogResult dlg = form.ShowDialog(this.Parent);
				if (dlg == DialogResult.OK)
					UpdateForm(EUpdateMode.Indicator);
			}
			form.Dispose();
		}

		/// <summary>
		/// Called by the main UI when user clicks Edit Indicator.
		/// </summary>
		public void OnEditIndicator()
		{
			// Identify selected series
			DevExpress.XtraCharts.Series series = Chart.SelectedSeries;
			if (series == null)
			{
				Global.ShowMessage(this, "No series is selected. Please select a series on the chart and try again.");
				return;
			}

			// Get the properties associated with this series
			object item = series.Tag;
			CynoNo.Fusion.Studio.Storage.Algorithm algo = (CynoNo.Fusion.Studio.Storage.Algorithm)item;
			if (algo == null)
			{
				Global.ShowMessage(this, "Selected series has no properties associated with it.");
				return;
			}

			// Get the properties form 
			FormIndicatorProperties form = new FormIndicatorProperties();
			bool bOK = form.Open(algo);
			if (!bOK)
			{
				form.Dispose();
				return;
			}

			// Open Form for properties edit
			DialogResult dlg = form.ShowDialog(this);
			form.Dispose();

			if (dlg == DialogResult.OK)
			{
				// Save new properties to the database.
				algo.Save();

				// We have new properties, update chart
				UpdateForm(EUpdateMode.Indicator);
			}
        }

        /// <summary>
        /// Called by main user interface to zoom-in the current chart.
        /// </summary>
		public void ZoomIn()
		{
			ctlStockChart.ZoomIn();
		}

        /// <summary>
        /// Check if Zoom-in is possible
        /// </summary>
        public bool CanZoomIn()
		{
			return ctlStockChart.CanZoomIn;
		}

        /// <summary>
        /// Called by main user interface to zoom-out the current chart.
        /// </summary>
        public void ZoomOut()
		{
			// In reality we don't know how much data is available. Maximum should be 20,
			// 30, 40, 60 or 90 days back depending on the interval.
			if (ctlStockChart.Symbol.RealTime)
			{
				int numPoints = ctlStockChart.Symbol.NumChartPoints;
				numPoints = numPoints * 2;
				if (numPoints > iDataTotal)
					numPoints = iDataTotal;

				ctlStockChart.Symbol.NumChartPoints = numPoints;
				UpdateForm(EUpdateMode.Zoom);
			}
			ctlStockChart.ZoomOut();
		}

        /// <summary>
        /// Check if Zoom-Out is possible.
        /// </summary>
        public bool CanZoomOut()
		{
			return ctlStockChart.CanZoomOut;
		}

        /// <summary>
        /// Reset the chart to its default (1:1) zoom level
        /// </summary>
		public void ZoomReset()
		{
			ctlStockChart.ZoomReset();
		}

		public CynoNo.Fusion.Studio.Storage.Symbol Symbol
		{
			get { return ctlStockChart.Symbol; }
		}

		public void ShowChart()
		{
			// Select the chart tab
			tabMain.SelectedTabPage = tabPageChart;
		}

		public void ShowTable()
		{
			FillData();

			// Select the table tab
			tabMain.SelectedTabPage = tabPageTable;
        }

		public void ShowPerformance()
		{
			// Select the "Performance" tab
			tabMain.SelectedTabPage = tabPagePerform;
		}

		/// <summary>
		/// Fill stock data bars into table tab.
		/// </summary>
		public bool FillData()
		{
            try
            {
                gridTable.DataSource = ctlStockChart.BarTable();
                gridTable.DefaultView.PopulateColumns();

                // Add format to the date column
                if (gridViewTable.Columns.Count > 0)
                {
                    string sFormat = "d";
                    CynoNo.Fusion.Studio.Storage.Symbol symbol = Global.SFCore.Storage.Portfolio.Symbol(sServer, sDB, sTable);
                    if (symbol != null)
                    {
                        if (symbol.Intraday)
                            sFormat = ("yyyy-MM-dd HH:mm:ss");
                    }
                    gridViewTable.Columns[0].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gridViewTable.Columns[0].DisplayFormat.FormatString = sFormat;
                }
                gridViewTable.BestFitColumns();

                gridViewTable.MoveLast();

                string period = CynoNo.Core.Bars.PeriodLongName(iPeriod);
                labelTable.Text = sTable + " - " + period;

                TableInfo ti = CynoNo.Core.Data.TableInfo(sServer, sDB, sTable);

                labelSymbol.Text = ti.Symbol;
                labelExchange.Text = ti.Exchange;
                labelPoints.Text = "";
                labelFirstDate.Text = ti.FirstDateTime.ToString();
                labelLastDate.Text = ti.LastDateTime.ToString();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Search within the form (not supported).
        /// </summary>
        public bool SearchForm(string lookup)
		{
			return true;
		}

        /// <summary>
        /// Export Form to another file format (not supported).
        /// </summary>
        public bool SaveAsWord(string sFile)
		{
			Global.ShowMessage("Not supported", "Error");
			return true;
		}

        /// <summary>
        /// Export Form to another file format (not supported).
        /// </summary>
        public bool SaveAsExcel(string sFile)
		{
			return true;
		}

        /// <summary>
        /// Export Form to another file format (not supported).
        /// </summary>
        public bool SaveAsText(string sFile)
		{
			Global.ShowMessage("Not supported", "Error");
			return true;
		}

        /// <summary>
        /// Export Form to another file format (not supported).
        /// </summary>
        public bool SaveAsPDF(string sFile)
		{
			return true;
		}

        /// <summary>
        /// Export Form to another file format (not supported).
        /// </summary>
        public bool SaveAsHTML(string sFile)
		{
			return true;
		}

        /// <summary>
        /// Export Form to another file format (not supported).
        /// </summary>
        public bool SaveAsMHT(string sFile)
		{
			return true;
		}

        /// <summary>
        /// Export Form to another file format (not supported).
        /// </summary>
		public bool SaveAsImage(string sFile)
		{
			return true;
		}
    }
}
