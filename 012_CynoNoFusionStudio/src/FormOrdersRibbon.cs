/*
 * Builds a trading-orders window that lets the user pick a configured broker, log in or out
 * through its trade module, compose and send buy, sell and short orders from ribbon fields, and
 * cancel orders. Orders are shown in a grid backed by a DataTable keyed on order number. Load
 * order matters: FormOrders_Load hides the trade page and disables the trade controls, fills the
 * broker list, rebuilds the per-broker combos, creates the table, and only then fills it. While
 * the module is connected or connecting, a timer that ticks every 1000 ms merges the module's
 * current Orders into that table in place. Connect and disconnect rebuild the grid and push the
 * new status to the main form.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;

using CynoNo.Util;
using CynoNo.Util.Data;
using CynoNo.Core;
using CynoNo.Trade;
using CynoNo.Fusion.Studio.Storage; 

namespace CynoNo.Fusion.Studio 
{
    /// <summary>
    /// Orders tab form for StockFusion application
    /// </summary>
    public partial class FormOrdersRibbon : RibbonForm, IFusionForm
    {
        /// <summary>
        /// Server and database names saved by SetDataSource; SendOrder reuses them to turn the
        /// selected table name into a trading symbol.
        /// </summary>
        private String mServer;
        private String mDB;
        /// <summary>
        /// Symbol source for the Security lookup; it is created again on each SetDataSource call.
        /// </summary>
        private SymbolsList mSymbolList;
        /// <summary>
        /// Grid data source built by SetupTable; it stays null until then, and the timer tick
        /// checks for that.
        /// </summary>
        private DataTable DataReport;
        /// <summary>
        /// Module taken from the parent FormMain in FillForm; UpdateData and buttonCancel_Click
        /// read it, so it reflects the last FillForm call.
        /// </summary>
        private CynoNo.Trade.Module TradeModule;

        /// <summary>
        /// Ctor
        /// </summary>
        public FormOrdersRibbon()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Form load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormOrders_Load(object sender, EventArgs e)
        {
            // The "Trade Broker" page is the page selected in the designer, but it stays hidden
            // here whatever the broker state.
            ribbonPageTrade_FormOrders.Visible = false; // Hides trade ribbon page
            // Start in the disconnected layout; the connect handler switches it over after a
            // successful login.
            EnableRibbonTrade(false);
            // The broker combo must hold a selection before UpdateRibbonTrade reads
            // barComboBroker.EditValue.
            RefreshConnections(); // Get properly all broker modules connections
            UpdateRibbonTrade();
            // SetupTable must run before FillForm, because FillForm calls Clear, which empties
            // DataReport.Rows and fails if the table was never created.
            SetupTable();
            FillForm();            
        }

        /// <summary>
        /// Browse form with server and database parameters
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="DB"></param>
        /// <returns></returns>
        public bool SetDataSource(String Server, String DB)
        {
            // Save server and data
            mServer = Server;
            // Both names are later passed to CynoNo.Core.Data.TableInfo when an order is sent, so
            // this call has to happen before any order is placed.
            mDB = DB;
            // Create symbols list
            mSymbolList = new SymbolsList();
            mSymbolList.Init(mServer, mDB);
            // Attach edit controls sources
            repositoryGridSymbol.DataSource = mSymbolList;
            // Setup symbols list
            repositoryGridSymbol.DisplayMember = "Name";
            // Display and value both use Name, so barSelectSymbol.EditValue holds the table name
            // string that SendOrder looks up.
            repositoryGridSymbol.ValueMember = "Name";
            repositoryGridSymbolAll.PopulateColumns();
            // Set first symbol as current if exists
            String sTable = CynoNo.Core.Data.GetTableName(mServer, mDB, 0);
            if (!String.IsNullOrWhiteSpace(sTable))
            {
                // Preselects the first table in the lookup and shows its symbol in the Symbol
                // edit.
                barSelectSymbol.EditValue = sTable;

                TableInfo tableInfo = CynoNo.Core.Data.TableInfo(mServer, mDB, sTable);
                String sSymbol = tableInfo.Symbol;
                barEditSymbol.EditValue = sSymbol;       
            }
            return true;
        }

        private void FormOrders_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs every second while timerUpdateOrders is enabled; FillForm enables it only for
        /// Connected or Connecting modules.
        /// </summary>
        private void timerUpdateOrders_Tick(object sender, EventArgs e)
        {
            // Skips the refresh until SetupTable has created the table.
            if (DataReport != null)
            {
                UpdateData();
            }
        }

        #region IFusionForm Members

        public bool UpdateForm(EUpdateMode type)
        {            
            // Table mode clears everything and reloads from the module; any other mode only merges
            // current orders into the existing rows.
            if (type == EUpdateMode.Table)
            {
                return FillForm();
            }
            else
            {
                return UpdateData();
            }
        }

        /// <summary>
        /// Builds the 17-column report table: text, a Guid, a time and a 64-bit quantity, with most
        /// order fields stored as strings.
        /// </summary>
        public bool SetupTable()
        {
            try
            {
                DataReport = new DataTable();
                DataReport.BeginInit();
                CynoNo.Util.Data.Table.AddColumn(DataReport, "N", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "ID", typeof(Guid), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Time", typeof(DateTime), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Symbol", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Quantity", typeof(Int64), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Order", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Trade", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Broker", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Status", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Stop", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Average", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Total Qty", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Exp Type", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Security", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Exchange", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Message", typeof(String), true);
                CynoNo.Util.Data.Table.AddColumn(DataReport, "Maturity", typeof(String), true);


                // Column 0 ("N", the order number as text) is the primary key, which lets
                // UpdateData match an incoming order to its row with Rows.Find.
                DataReport.PrimaryKey = new DataColumn[] { DataReport.Columns[0] };
                DataReport.EndInit();
                // Attach report datatable to grid source
                gridTable.DataSource = DataReport;
                // Columns are generated from the table here and again after every update.
                gridTable.DefaultView.PopulateColumns();
                gridViewTable.BestFitColumns();
                return true;
            }
            catch (Exception e)
            {
                // On failure the error is logged and false returned; DataReport may then hold a
                // partly built table.
                CynoNo.Util.Debug.Log(e);                
            }
            return false;
        }

        /// <summary>
        /// Clear tab data
        /// </summary>
        public void Clear()
        {
            // Resets the header labels and removes all rows; the column layout is kept.
            labelConnection.Text = "";
            labelStatus.Text = "";
            labelFirstDate.Text = "";
            labelLastDate.Text = "";
            DataReport.Rows.Clear();
        }

        /// <summary>
        /// Populate table with data from the trading module
        /// </summary>
        private bool FillForm()
        {
            // Clear runs first so a failed load leaves an empty grid and blank labels instead of
            // stale data.
            Clear();
            try
            {
                // The module comes only from a FormMain parent; any other parent, or none, gives
                // an empty form and false.
                FormMain fm = ParentForm as FormMain;
                if (fm == null)
                {
                    Clear();
                    return false;
                }
                TradeModule = fm.TradeEngine();
                if (TradeModule == null)
                {
                    Clear();
                    return false;
                }
                labelConnection.Text = TradeModule.Name;
                labelStatus.Text = TradeModule.Status.ToString();

                // Connecting also enables the timer, so polling is already running when the module
                // reaches Connected; UpdateData adds rows only once it is Connected.
                if (TradeModule.Status == Status.Connected)
                {
                    timerUpdateOrders.Enabled = true;
                }
                else if (TradeModule.Status == Status.Connecting)
                {
                    timerUpdateOrders.Enabled = true;
                }
                else
                {
                    // Disconnected and every other status stop polling.
                    timerUpdateOrders.Enabled = false;
                }
                // Rows were already emptied by Clear, and FillData empties them again before
                // merging.
                return FillData();
            }
            catch (Exception e)
            {
                Clear();
                CynoNo.Util.Debug.Log(e);
            }
            return false;
        }
        
        /// <summary>
        /// Full reload: removes all rows, then lets UpdateData add every current order as new.
        /// </summary>
        private bool FillData()
        {
            DataReport.Rows.Clear();
            return UpdateData();
        }

        /// <summary>
        /// Merges the module's Orders into DataReport: an existing row with the same order number
        /// is overwritten in place, otherwise a new row is added. Rows whose orders no longer
        /// appear stay until the next FillData. Returns true only when the module is connected.
        /// </summary>
        private bool UpdateData()
        {
            try
            {
                if (TradeModule != null && TradeModule.Status == Status.Connected)
                {
                    // Row count before the merge; zero means this is the first fill, which decides
                    // the column auto-fit below.
                    int iRows = DataReport.Rows.Count;
                    // Suspends notifications, index upkeep and constraints while many cells
                    // change; EndLoadData below restores them.
                    DataReport.BeginLoadData();
                    // Enumerate all orders
                    foreach (Order order in TradeModule.Orders)
                    {
                        // Lookup by primary key ("N"); order number 42 finds the row whose N is
                        // "42", or null if it has not been seen yet.
                        DataRow dr = DataReport.Rows.Find(order.OrderNumber);
                        bool bNew = (dr == null);
                        if (bNew)
                        {
                            dr = DataReport.NewRow();
                        }
                            // Every field is rewritten on every tick, so status, average price and
                            // message changes show up in existing rows.
                            dr["N"] = order.OrderNumber;
                            dr["ID"] = order.UniqueId;
                            dr["Time"] = order.ExecTime;
                            dr["Symbol"] = order.Symbol;
                            dr["Quantity"] = order.Quantity;
                            dr["Order"] = order.OrderType.ToString();
                            dr["Trade"] = order.TradeType.ToString();
                            dr["Broker"] = order.BrokerageName;
                            dr["Status"] = order.OrderStatus.ToString();
                            dr["Stop"] = order.StopPrice.ToString();
                            dr["Average"] = order.AveragePrice.ToString();
                            dr["Total Qty"] = order.TotalQuantity.ToString();
                            dr["Exp Type"] = order.ExpirationType.ToString();
                            dr["Security"] = order.SecurityType.ToString();
                            dr["Exchange"] = order.Exchange;
                            dr["Message"] = order.Message;
                            // Maturity is shown as month/year; month 3 and year 12 give "3/12",
                            // and unset values give "0/0".
                            dr["Maturity"] = order.MaturityMonth.ToString() + "/" + order.MaturityYear.ToString();
                        if (bNew)
                        {
                            // A failed add, such as a duplicate key, is logged for that one order
                            // and the loop carries on with the rest.
                            try
                            {
                                DataReport.Rows.Add(dr);
                            }
                            catch (Exception ex)
                            {
                                CynoNo.Util.Debug.Log(ex);
                            }
                        }
                    }
                    DataReport.EndLoadData();
                    gridTable.DefaultView.PopulateColumns();
                    // Columns are fitted only when the table was empty before this merge, so
                    // widths do not jump on every timer tick.
                    if (iRows == 0)
                    {
                        gridViewTable.BestFitColumns();
                    }
                    return true;
                }
                else
                {
                    // When the module is not connected, its status is forwarded to the parent
                    // form's broker indicator, and false is returned.
                    if (TradeModule != null)
                    {
                        FormMain fm = ParentForm as FormMain;
                        fm.SetBrokerConnectionStatus(TradeModule.Status);                        
                    }
                }               
            }
            catch (Exception e)
            {
                CynoNo.Util.Debug.Log(e);
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Cancels the order in the focused grid row through TradeModule.CancelOrder and reports
        /// the result in a message box; nothing happens unless the module is connected.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (TradeModule != null && TradeModule.Status == Status.Connected)
                {
                    int iCurr = gridViewTable.FocusedRowHandle;
                    // Int32.MinValue is the grid's invalid row handle, which it returns when no
                    // row is focused.
                    if (iCurr == System.Int32.MinValue) return; // no current row to update
                    // Here id takes the order number from column N, and order takes the Guid text
                    // from column ID; both are passed to CancelOrder.
                    String id = gridViewTable.GetRowCellValue(iCurr, "N").ToString();
                    String order = gridViewTable.GetRowCellValue(iCurr, "ID").ToString();
                    Guid guid = Guid.Parse(order);
                    bool res = TradeModule.CancelOrder(guid, id);
                    if (res)
                    {
                        Global.ShowMessage(this, "Order cancelled: " + id, "Cancellation success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        // On failure the module's Error text is shown; an exception, for example
                        // from a null cell or an unparsable Guid, shows a generic message instead.
                        Global.ShowMessage(this, "Error cancelling order: " + TradeModule.Error);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                CynoNo.Util.Debug.Log(ex);
                Global.ShowMessage(this, "Error cancelling order");
            }
        }
                

        /// <summary>
        /// Resolves the broker chosen in the combo to its trade module: "[None]" or a name missing
        /// from Global.SFCore.Brokers gives null; otherwise the module comes from that broker's
        /// Provider.
        /// </summary>
        public CynoNo.Trade.Module TradeEngine()
        {
            String sBrokerName = barComboBroker.EditValue.ToString();
            if (sBrokerName == "[None]") return null;
            Broker broker = Global.SFCore.Brokers.Item(sBrokerName);
            if (broker == null) return null;
            return Global.SFCore.Trading.GetModule(broker.Provider);            
        }
        #region Trading Ribbon

        private void barButtonBrokerSetup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Modal broker setup; after it closes, the broker list is reloaded and the trade
            // combos rebuilt, because brokers may have been added, changed or removed.
            FormBrokers formBrokers = new FormBrokers();
            formBrokers.ShowDialog(this);
            formBrokers.Dispose();
            // RefreshConnections always resets the selection to the first broker, so an earlier
            // choice is not kept.
            RefreshConnections();            
            UpdateRibbonTrade();            
        }

        /// <summary>
        /// Logs in to the selected broker, but only when its module exists and is Disconnected;
        /// clicking in any other state does nothing.
        /// </summary>
        private void barButtonBrokerConnect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            String sBrokerName = barComboBroker.EditValue.ToString();
            if (sBrokerName == "[None]") return;
            Broker broker = Global.SFCore.Brokers.Item(sBrokerName);
            if (broker == null) return;

            CynoNo.Trade.Module module = Global.SFCore.Trading.GetModule(broker.Provider);
            if (module != null && module.Status == Status.Disconnected) 
            {
                // The stored broker password goes through CynoNo.Util.Interop.Crypt.Blowfish with
                // a constant key, and the result is what Login receives.
                String sPassword = CynoNo.Util.Interop.Crypt.Blowfish(broker.Password, "BROKER_PASSWORD_KEY_PLACEHOLDER", false);
                bool res = Global.SFCore.Trading.Login(this, broker.Provider, broker.Login, sPassword, broker.Param_1, broker.Param_2, broker.Param_3, broker.Param_4, broker.Param_5);
                if (res)
                {
                    // Only a successful login switches the ribbon to the connected layout; a
                    // failure shows Trading.Error and leaves it disconnected.
                    EnableRibbonTrade(true);
                }
                else
                {
                    Global.ShowMessage(Global.SFCore.Trading.Error, "Connection error");
                }
                // Runs whether or not login succeeded, so the grid, labels and timer state always
                // match the new module status.
                UpdateForm(EUpdateMode.Table);
                Global.MainForm.SetBrokerConnectionStatus(module.Status);
            }
        }

        /// <summary>
        /// Logs out only when the selected broker's module is Connected, then returns the ribbon,
        /// grid and main-form indicator to the disconnected state.
        /// </summary>
        private void barButtonBrokerDisconnect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            String sBrokerName = barComboBroker.EditValue.ToString();
            if (sBrokerName == "[None]") return;
            Broker broker = Global.SFCore.Brokers.Item(sBrokerName);
            if (broker == null) return;

            CynoNo.Trade.Module module = Global.SFCore.Trading.GetModule(broker.Provider);
            if (module != null && module.Status == Status.Connected)
            {
                Global.SFCore.Trading.Logout(broker.Provider);
                EnableRibbonTrade(false);
                UpdateForm(EUpdateMode.Table);
                Global.MainForm.SetBrokerConnectionStatus(module.Status);
            }
        }
        

        /// <summary>
        /// Reads every order field from the ribbon, checks the required ones, and passes them to
        /// PlaceOrder on the selected broker's module. Returns false after showing a message on bad
        /// input, returns false silently if the module is not connected, and logs and returns false
        /// on any exception.
        /// </summary>
        public bool SendOrder(TradeType TradeTyp)
        {
            try
            {
                // A new order is sent with an empty Guid and an empty broker string.
                Guid id = Guid.Empty;
                String brk = String.Empty;
                // The Security lookup holds a table name; TableInfo maps it to the trading symbol
                // that is actually sent.
                String sTable = barSelectSymbol.EditValue.ToString();
                TableInfo tableInfo = CynoNo.Core.Data.TableInfo(mServer, mDB, sTable);
                String smb = tableInfo.Symbol;

                // Forming order
                long qty = 0;
                String sVol = barEditOrderVolume.EditValue.ToString();
                try
                {
                    // Quantity must be a whole number: "100" gives 100, while "" (the value left
                    // by CleanRibbonTrade) or "1.5" fails to parse, leaves 0 and is rejected.
                    qty = Int64.Parse(sVol);
                }
                catch
                {
                }
                if (qty == 0)
                {
                    Global.ShowMessage("Order quantity is empty!", "Order error");
                    return false; // We must have some qty
                }
                // The total quantity sent is always the same as the order quantity.
                long tqty = qty;

                OrderType orderType = OrderType.Unknown;
                sVol = barEditOrderType.EditValue.ToString();
                try
                {
                    // Combo entries are built from OrderType.ToString(), so they parse back;
                    // "[None]" fails and stays Unknown, which is rejected.
                    orderType = (OrderType)Enum.Parse(typeof(OrderType), sVol);
                }
                catch
                {
                }
                if (orderType == OrderType.Unknown)
                {
                    Global.ShowMessage("Invalid order type!", "Order error");
                    return false; // OrderType must be valid
                }

                SecurityType securityType = SecurityType.Unknown;
                sVol = barEditOrderSymbolType.EditValue.ToString();
                try
                {
                    // The same round-trip as the order type, using the SecurityType names loaded
                    // into the symbol type combo.
                    securityType = (SecurityType)Enum.Parse(typeof(SecurityType), sVol);
                }
                catch
                {
                }
                if (securityType == SecurityType.Unknown)
                {
                    Global.ShowMessage("Invalid security type!", "Order error");
                    return false; // SecurityType must be valid
                }

                decimal lmtprice = 0;
                sVol = barEditOrderLimit.EditValue.ToString();
                try
                {
                    // An unparsable limit price is an error only for Limit, Limit2 and StopLimit
                    // orders; other types send 0.
                    lmtprice = Decimal.Parse(sVol);
                }
                catch
                {
                    if (orderType == OrderType.Limit || orderType == OrderType.Limit2 || orderType == OrderType.StopLimit)
                    {
                        Global.ShowMessage("Invalid limit price!", "Order error");
                        return false; // Limit price must be valid
                    }
                }

                decimal stpprice = 0;
                sVol = barEditOrderActivation.EditValue.ToString();
                try
                {
                    // An unparsable activation price is an error only for Stop and StopLimit
                    // orders; other types send 0.
                    stpprice = Decimal.Parse(sVol);
                }
                catch 
                {                    
                    if (orderType == OrderType.Stop || orderType == OrderType.StopLimit)
                    {
                        Global.ShowMessage("Invalid stop price!", "Order error");
                        return false; // Stop price must be valid
                    }
                }
                String exch = barEditOrderExchange.EditValue.ToString();

                ExpirationType expirationType = ExpirationType.Unknown;
                sVol = barEditExpirationType.EditValue.ToString();
                try
                {
                    // Combo entries are ExpirationType names, so "[None]" or an empty list ends
                    // here with Unknown.
                    expirationType = (ExpirationType)Enum.Parse(typeof(ExpirationType), sVol);
                }
                catch
                {
                }
                if (expirationType == ExpirationType.Unknown)
                {
                    Global.ShowMessage("Invalid expiration type!", "Order error");
                    return false; // ExpirationType must be valid
                }

                Int32 Yr = 0;
                Int32 Mn = 0;
                Int32 Dy = 0;
                // MaxValue marks "no date entered"; if parsing fails, year, month and day stay 0
                // and are sent as such.
                DateTime expDate = DateTime.MaxValue;
                sVol = barEditDateOrderExpire.EditValue.ToString();
                try
                {
                    expDate = DateTime.Parse(sVol);
                }
                catch
                {
                }
                // A parsed date is split into its parts; for example, 15 March 2012 gives Yr 2012,
                // Mn 3, Dy 15.
                if (expDate != DateTime.MaxValue)
                { 
                    Yr = expDate.Year;
                    Mn = expDate.Month;
                    Dy = expDate.Day;
                }
                Int32 mMonth = 0;
                Int32 mYear = 0;
                sVol = barEditOrderMaturityMonth.EditValue.ToString();
                try
                {
                    // Maturity month and year fall back to 0 when empty or not numeric; they are
                    // not checked any further.
                    mMonth = Int32.Parse(sVol);
                }
                catch
                {
                }
                sVol = barEditOrderMaturityYear.EditValue.ToString();
                try
                {
                    mYear = Int32.Parse(sVol);
                }
                catch
                {
                }

                // The module is looked up again from the broker combo at send time, not taken from
                // TradeModule.
                CynoNo.Trade.Module module = TradeEngine();
                if (module.Status != Status.Connected)
                {
                    return false;
                }
                bool res = module.PlaceOrder(id, brk, smb, qty, tqty, TradeTyp, orderType, securityType, lmtprice, stpprice, exch, expirationType, Yr, Mn, Dy, mMonth, mYear);
                if (!res)
                {
                    // When PlaceOrder returns false, the trading core's last error is shown.
                    Global.ShowMessage(Global.SFCore.Trading.Error, "Order error");
                }
                return res;
            }
            catch (Exception ex)
            {
                CynoNo.Util.Debug.Log(ex);
            }
            return false;
        }

        private void barButtonOrderBuy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SendOrder(TradeType.Buy);
        }

        private void barButtonOrderSell_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SendOrder(TradeType.Sell);
        }

        private void barButtonOrderShort_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SendOrder(TradeType.SellShort);
        }

        /// <summary>
        /// Calls CancelOrder for every order the selected module lists, whatever its status, and
        /// ignores each result; an exception stops the loop and is logged.
        /// </summary>
        private void barButtonExitAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                CynoNo.Trade.Module module = TradeEngine();
                foreach (Order order in module.Orders)
                {
                    module.CancelOrder(order.UniqueId, order.OrderNumber);
                }
            }
            catch (Exception ex)
            {
                CynoNo.Util.Debug.Log(ex);
            }
        }

        /// <summary>
        /// Reloads the broker combo from Global.SFCore.Brokers and selects the first name, or
        /// "[None]" when no brokers are configured, which TradeEngine and the connect handlers
        /// treat as no broker.
        /// </summary>
        private void RefreshConnections()
        {
            try
            {
                repComboBroker.Items.Clear();
                foreach (CynoNo.Fusion.Studio.Storage.Broker broker in Global.SFCore.Brokers.Items)
                {
                    repComboBroker.Items.Add(broker.Name);
                }
                if (repComboBroker.Items.Count > 0)
                {
                    barComboBroker.EditValue = repComboBroker.Items[0].ToString();
                }
                else
                {
                    barComboBroker.EditValue = "[None]";
                }
            }
            catch (Exception ex)
            {
                CynoNo.Util.Debug.Log(ex);
            }
        }

        /// <summary>
        /// Switches the ribbon between the connected and disconnected layouts from the selected
        /// module's status; with no module it changes nothing.
        /// </summary>
        public void RefreshRibbonTrade()
        {
            try
            {
                CynoNo.Trade.Module module = TradeEngine();
                if (module == null) return;
                Status status = module.Status;
                if (status == Status.Connected)
                {
                    EnableRibbonTrade(true);
                }
                else
                {
                    EnableRibbonTrade(false);
                }
            }
            catch (Exception ex)
            {
                CynoNo.Util.Debug.Log(ex);
            }
        }

        /// <summary>
        /// Rebuilds the exchange, security type, order type and expiration combos from what the
        /// selected module reports as supported, then derives which dependent controls are shown or
        /// enabled. With no module it shows the disconnected layout.
        /// </summary>
        private void UpdateRibbonTrade()
        {
            try
            {
                // Clearing first is required because the loops below only add items; without it,
                // each broker change would append duplicates.
                CleanRibbonTrade();
                if (repComboBroker.Items.Count == 0)
                {
                    // Fills an empty broker list before reading the selection, so a value is
                    // always present.
                    RefreshConnections();
                }
                CynoNo.Trade.Module module = null;
                String brokerName = barComboBroker.EditValue.ToString();
                if (!String.IsNullOrWhiteSpace(brokerName) && brokerName != "[None]")
                {
                    Broker broker = Global.SFCore.Brokers.Item(brokerName);
                    if (broker != null)
                    {
                        module = Global.SFCore.Trading.GetModule(broker.Provider);
                    }
                }
                if (module == null)
                {
                    EnableRibbonTrade(false);
                    return;
                }

                // 1) Fill list of supported exchanges
                foreach (String exch in module.SupportedExchanges)
                {
                    // Exchanges and security types are added as given; only order and expiration
                    // types are filtered for "Unknown".
                    repComboOrderExchange.Items.Add(exch);
                }
                if (repComboOrderExchange.Items.Count > 0)
                {
                    barEditOrderExchange.EditValue = repComboOrderExchange.Items[0].ToString();
                }
                else
                {
                    barEditOrderExchange.EditValue = "[None]";
                }
                // 2) Fill list if supported security types
                foreach (SecurityType sstype in module.SupportedSecurityTypes)
                {
                    repComboOrderSymbolType.Items.Add(sstype.ToString());
                }
                if (repComboOrderSymbolType.Items.Count > 0)
                {
                    barEditOrderSymbolType.EditValue = repComboOrderSymbolType.Items[0].ToString();
                }
                else
                {
                    barEditOrderSymbolType.EditValue = "[None]";
                }
                // 3) Activate security type related controls (maturity fields for now)
                UpdateRibbonTradeMaturity();
                // 4) Fill list of supported order types
                foreach (OrderType otype in module.SupportedOrderTypes)
                {
                    // Unknown is skipped so the user cannot pick a type that SendOrder would
                    // reject.
                    if (otype.ToString() != "Unknown")
                    {
                        repComboOrderType.Items.Add(otype.ToString());
                    }
                }
                if (repComboOrderType.Items.Count > 0)
                {
                    barEditOrderType.EditValue = repComboOrderType.Items[0].ToString();
                }
                else
                {
                    barEditOrderType.EditValue = "[None]";
                }
                // 5) Activate price controls
                UpdateRibbonTradePrice();
                // 6) Fill list of supported expiration types
                foreach (ExpirationType etype in module.SupportedExpirationTypes)
                {
                    if (etype.ToString() != "Unknown")
                    {
                        repComboExpirationType.Items.Add(etype.ToString());
                    }
                }
                if (repComboExpirationType.Items.Count > 0)
                {
                    barEditExpirationType.EditValue = repComboExpirationType.Items[0].ToString();
                }
                else
                {
                    barEditExpirationType.EditValue = "[None]";
                }
                // 7) Activate expiration controls
                UpdateRibbonTradeExpiration();
            }
            catch (Exception ex)
            {
                CynoNo.Util.Debug.Log(ex);
            }
        }

        /// <summary>
        /// Hides the Month/Year maturity group for Stock and shows it for any other value,
        /// including "[None]".
        /// </summary>
        private void UpdateRibbonTradeMaturity()
        {
            String eval = barEditOrderSymbolType.EditValue.ToString();
            if (eval == SecurityType.Stock.ToString())
            {
                ribbonGroupMaturity.Visible = false;
            }
            else
            {
                ribbonGroupMaturity.Visible = true;
            }
        }

        /// <summary>
        /// Enables the two price edits to match the order type: Market uses none, Limit and Limit2
        /// use the limit price, Stop uses the activation price, and StopLimit uses both. Any other
        /// value leaves them unchanged.
        /// </summary>
        private void UpdateRibbonTradePrice()
        {
            String eval = barEditOrderType.EditValue.ToString();
            if (eval == OrderType.Market.ToString()) 
            {
                barEditOrderLimit.Enabled = false;
                barEditOrderActivation.Enabled = false;
            }
            else if (eval == OrderType.Limit.ToString())
            {
                barEditOrderLimit.Enabled = true;
                barEditOrderActivation.Enabled = false;
            }
            else if (eval == OrderType.Limit2.ToString())
            {
                barEditOrderLimit.Enabled = true;
                barEditOrderActivation.Enabled = false;
            }
            else if (eval == OrderType.StopLimit.ToString())
            {
                barEditOrderLimit.Enabled = true;
                barEditOrderActivation.Enabled = true;
            }
            else if (eval == OrderType.Stop.ToString())
            {
                barEditOrderLimit.Enabled = false;
                barEditOrderActivation.Enabled = true;
            }
        }

        /// <summary>
        /// Any expiration text containing "GTC", such as "GTC + Ext. Hours", enables the date edit;
        /// every other value disables it.
        /// </summary>
        private void UpdateRibbonTradeExpiration()
        {
            String eval = barEditExpirationType.EditValue.ToString();
            if (eval.Contains("GTC")) 
            {
                barEditDateOrderExpire.Enabled = true;
            }
            else
            {
                barEditDateOrderExpire.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the ribbon for one connection state: when connected, the broker can no longer be
        /// changed, Disconnect replaces Connect, and the order controls become active.
        /// </summary>
        private void EnableRibbonTrade(bool connected)
        {
            if (connected)
            {
                barComboBroker.Enabled = false;
                barButtonBrokerConnect.Visibility = BarItemVisibility.Never;
                barButtonBrokerDisconnect.Visibility = BarItemVisibility.Always;
                barButtonBrokerSetup.Enabled = false;
            }
            else
            {
                barComboBroker.Enabled = true;
                barButtonBrokerConnect.Visibility = BarItemVisibility.Always;
                barButtonBrokerDisconnect.Visibility = BarItemVisibility.Never;
                barButtonBrokerSetup.Enabled = true;
            }
            barEditOrderExchange.Enabled = connected;
            barEditOrderSymbolType.Enabled = connected;
            barEditOrderMaturityMonth.Enabled = connected;
            barEditOrderMaturityYear.Enabled = connected;

            barEditOrderType.Enabled = connected;
            barEditOrderVolume.Enabled = connected;
            // Both price edits follow the connection flag alone here, which overrides whatever
            // UpdateRibbonTradePrice chose for the current order type.
            barEditOrderLimit.Enabled = connected;
            barEditOrderActivation.Enabled = connected;

            barEditExpirationType.Enabled = connected;
            barEditDateOrderExpire.Enabled = connected;

            barButtonOrderBuy.Enabled = connected;
            barButtonOrderSell.Enabled = connected;
            barButtonOrderShort.Enabled = connected;
            barButtonExitAll.Enabled = connected;
        }

        /// <summary>
        /// Empties the broker-dependent combos and resets their values to "[None]" or blank, so
        /// SendOrder rejects them until UpdateRibbonTrade fills them again; the expiration date is
        /// not reset.
        /// </summary>
        private void CleanRibbonTrade()
        {
            repComboOrderExchange.Items.Clear();
            barEditOrderExchange.EditValue = "[None]";

            repComboOrderSymbolType.Items.Clear();
            barEditOrderSymbolType.EditValue = "[None]";
            barEditOrderMaturityMonth.EditValue = "";
            barEditOrderMaturityYear.EditValue = "";

            barEditOrderType.EditValue = "[None]";
            repComboOrderType.Items.Clear();
            barEditOrderVolume.EditValue = "";
            barEditOrderLimit.EditValue = "";
            barEditOrderActivation.EditValue = "";

            repComboExpirationType.Items.Clear();
            barEditExpirationType.EditValue = "[None]";
        }

        /// <summary>
        /// Runs when the broker editor closes; a different broker can support different exchanges
        /// and types, so the whole trade ribbon is rebuilt.
        /// </summary>
        private void barEditBroker_HiddenEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UpdateRibbonTrade();
        }

        /// <summary>
        /// Re-evaluates maturity visibility after the user picks a security type.
        /// </summary>
        private void barEditOrderSymbolType_HiddenEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UpdateRibbonTradeMaturity();
        }

        /// <summary>
        /// Re-evaluates the price edits after the user picks an order type.
        /// </summary>
        private void barEditOrderType_HiddenEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UpdateRibbonTradePrice();
        }

        /// <summary>
        /// Re-evaluates the expiration date edit after the user picks an expiration type.
        /// </summary>
        private void barEditExpirationType_HiddenEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UpdateRibbonTradeExpiration();
        }

        /// <summary>
        /// Shows the data-connection check item and the status bar only for Confirming and hides
        /// them for every other status. Separately, it sets the caption, checked state and progress
        /// value: 0 for Disconnected, 50 for Connecting, 100 for Connected.
        /// </summary>
        public void SetDataConnectionStatus(Status status)
        {
            if (status == Status.Confirming)
            {
                barCheckDataConnect.Visibility = BarItemVisibility.Always;
                barDataConnectionStatus.Visibility = BarItemVisibility.Always;
            }
            else
            {
                barCheckDataConnect.Visibility = BarItemVisibility.Never;
                barDataConnectionStatus.Visibility = BarItemVisibility.Never;
            }
            if (status == Status.Disconnected)
            {
                barCheckDataConnect.Caption = "Connect";
                barCheckDataConnect.Checked = false;
                barDataConnectionStatus.EditValue = 0;
            }
            else if (status == Status.Connecting)
            {
                barCheckDataConnect.Caption = "Disconnect";
                barCheckDataConnect.Checked = false;
                barDataConnectionStatus.EditValue = 50;
            }
            else if (status == Status.Connected)
            {
                barCheckDataConnect.Caption = "Disconnect";
                barCheckDataConnect.Checked = true;
                barDataConnectionStatus.EditValue = 100;
            }
        }

        #endregion

        #region IFusionFile Members

        /// <summary>
        /// Looks up a row by order number in the report table; any exception is logged and the
        /// method still returns true.
        /// </summary>
        public bool SearchForm(String lookup)
        {
            try
            {
                DataReport.Rows.Find(lookup);
            }
            catch (Exception ex)
            {
                CynoNo.Util.Debug.Log(ex);
            }
            return true;        
        }

        public bool SaveAsWord(String sFile)
        {
            return true;
        }

        public bool SaveAsExcel(String sFile)
        {
            return true;
        }

        public bool SaveAsText(String sFile)
        {
            return true;
        }

        public bool SaveAsPDF(String sFile)
        {
            return true;
        }

        public bool SaveAsHTML(String sFile)
        {
            return true;
        }

        public bool SaveAsMHT(String sFile)
        {
            return true;
        }

        public bool SaveAsImage(String sFile)
        {
            return true;
        }

        #endregion
    }
}
