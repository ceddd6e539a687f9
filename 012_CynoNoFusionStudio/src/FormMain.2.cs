/*
 * Main ribbon window logic: it restores and saves the connection setup, opens the data provider
 * and database, and keeps the ribbon pages, status bar and child windows in step with what is
 * shown. Most actions end in UpdateForm, which reconnects data for the Initial, Server and
 * Database modes and, for every mode, reselects the current table and passes the mode to the
 * active child form. The fields mServer, mDB, mTable and mPeriod are the shared selection state;
 * the dialogs and the registry write them, and UpdateForm reads them. The bUpdatingForm flag
 * guards against re-entry while an update runs. Child windows are kept as single instances in
 * formsMDI, and each ShowForm call brings an existing one forward instead of opening a second.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CynoNo;
using CynoNo.Core;
using CynoNo.Util;
using System.Windows.Forms;
using System.Data.OleDb;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraCharts;
using DevExpress.XtraBars.Ribbon;

using CynoNo.Fusion.Studio.Storage;
using CynoNo.Fusion.Studio;

using Microsoft.Win32;

namespace CynoNo.Fusion.Studio
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Form

        /// <summary>
        /// Runs once when the form loads. It reads the saved setup, fills the ribbon combo lists
        /// and then shows the logon form. Any failure leaves bUpdatingForm set to true, and that is
        /// the signal used further down to report the error and exit.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The outer try is what lets the flag work as a failure marker, because bUpdatingForm
            // is only cleared when the last step of the block is reached.
            try {
                // Updating internally
                bUpdatingForm = true;

                // Loading last setup
                FormWait.SetCaption("Loading settings...");
                // Registry errors are handled here on their own, so a damaged or missing setup
                // only costs the saved values and the rest of the load still runs.
                try
                {
                    // The setup is kept under the current user's hive. FormMain_Closing builds the
                    // same path to write it back.
                    string regPath = @"Software\" + "CynoNo" + @"\" + "StockFusion" + @"\" + "Studio";
                    // CreateSubKey opens the key, or creates it when it does not exist yet, so a
                    // first run gets an empty key rather than null.
                    RegistryKey regData = Registry.CurrentUser.CreateSubKey(regPath);

                    RegistryKey key = regData.CreateSubKey("Data");
                    // On a first run the Data key has no values, so the defaults already held in
                    // the fields are kept as they are.
                    if (key != null && key.ValueCount > 0)
                    {
                        // If any one of the four values is missing, GetValue returns null and
                        // ToString throws. The inner catch then logs it before any assignment has
                        // run, so none of the saved values is applied.
                        string sServer      = key.GetValue("Server").ToString();
                        string sDatabase    = key.GetValue("Database").ToString();
                        string sTable       = key.GetValue("Table").ToString();
                        string sPeriod      = key.GetValue("Period").ToString();

                        // TryParse leaves iPeriod at 0 for text that is not a number. For example,
                        // "abc" or "0" both fail the check below, and the current mPeriod is kept.
                        int iPeriod = 0;
                        int.TryParse(sPeriod, out iPeriod);

                        // Only non-empty strings and positive periods replace the defaults, so
                        // blank saved values never clear a field.
                        if (sServer.Length > 0)      mServer    = sServer;
                        if (sDatabase.Length > 0)    mDB        = sDatabase;
                        if (sTable.Length > 0)       mTable     = sTable;
                        if (iPeriod > 0)             mPeriod    = iPeriod;
                    }
                }
                catch (System.Exception ex) {
                    // The exception is only logged, and loading goes on with the defaults.
                    CynoNo.Util.Debug.Log(ex);
                }

                // FormWait shows a splash caption while these steps run. HideSplash further down
                // closes it.
                FormWait.SetCaption("Updating lists...");

                // Popup updates
                repComboForecast.Items.Add("[None]");
                // "[None]" is added first, so it is always the first entry of the forecast list,
                // ahead of the predictor names.
                repComboForecast.Items.AddRange(CynoNo.Fusion.Studio.Global.SFCore.Algorithms.PredictorNames());

                repComboStrategy.Items.Add("[None]");
                // The strategy list also starts with "[None]". After it come the algorithm
                // strategies, and the trade script names are appended to the same list.
                repComboStrategy.Items.AddRange(CynoNo.Fusion.Studio.Global.SFCore.Algorithms.StrategyNames());

                repComboStrategy.Items.AddRange(CynoNo.Fusion.Studio.Global.SFCore.TradeScripts.Names());

                // Update line list
                if (repComboIndicatorLineStyle.Items.Count == 0)
                {
                    // The Count check fills the line style list only once, so running the load
                    // again does not add the names twice.
                    string[] lines = System.Enum.GetNames(typeof(LineStyle));
                    repComboIndicatorLineStyle.Items.AddRange(lines);
                }
                // Solid is the default, and it is stored as the enum name because the combo items
                // are strings.
                barComboIndicatorLineStyle.EditValue = (LineStyle.Solid).ToString();

                // Data is not connected here. That waits until after logon, when ConnectData runs
                // UpdateForm in Initial mode.
                FormWait.SetCaption("Preparing logon...");

                // Logon to server
                ShowFormLogon();

                // Ribbon interface
                barButtonChartTable.Visibility = BarItemVisibility.Never;
                // The chart table and performance buttons stay hidden for the whole session. No
                // code in this form makes them visible.
                barButtonChartPerf.Visibility = BarItemVisibility.Never;

                // Updated internally
                bUpdatingForm = false;
            }
            catch (System.Exception ex) {
                // Getting here means bUpdatingForm is still true, so the check below reports the
                // error and exits.
                CynoNo.Util.Debug.Log(ex);
            }

            // The splash is hidden on both paths, so an error message is not left behind it.
            FormWait.HideSplash();

            // The flag is still true only when the try block did not reach its end.
            if (bUpdatingForm) {
                CynoNo.Fusion.Studio.Global.ShowMessage(this, "Error loading application.");
                // Application.Exit does not return at once, so the lines below still run while the
                // shutdown is queued.
                Application.Exit();
            }

            // Trading stays blocked until a broker connection enables it again.
            Visible = true;

            // Block trade ribbon interface
            EnableRibbonTrade(false);
        }

        /// <summary>
        /// Asks before a user-started close, then saves the connection setup, disconnects the
        /// broker and sends the log if asked.
        /// </summary>
        private void FormMain_Closing(object sender, FormClosingEventArgs e)
        {
            // Close prompt
            if (e.CloseReason == CloseReason.UserClosing) {
                // Only closes started by the user are confirmed. Application.Exit raises a
                // different CloseReason, so the Exit button, which has already asked, does not ask
                // a second time.
                DialogResult result = CynoNo.Fusion.Studio.Global.ShowMessage(this, "Really exit?", "Exit application", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK) {
                    // Setting Cancel and returning keeps the form open, and nothing is saved.
                    e.Cancel = true;
                    return;
                }
            }

            // Save last setup
            try
            {
                // This is the same path that FormMain_Load reads, so the values written here are
                // the ones restored at the next start.
                string regPath = @"Software\" + "CynoNo" + @"\" + "StockFusion" + @"\" + "Studio";
                RegistryKey regData = Registry.CurrentUser.CreateSubKey(regPath);
                if (regData != null)
                {
                    RegistryKey regPeriod = regData.CreateSubKey("Data");
                    if (regPeriod != null)
                    {
                        // These writes follow the four names that the load reads. Renaming one
                        // here without changing the load would make every later start fall back to
                        // the defaults.
                        regPeriod.SetValue("Server", this.mServer);
                        regPeriod.SetValue("Database", this.mDB);
                        regPeriod.SetValue("Table", this.mTable);
                        // mPeriod is an int, so it is stored as a DWORD. The load reads it back
                        // with ToString and TryParse.
                        regPeriod.SetValue("Period", this.mPeriod);
                    }
                }

                // The broker is disconnected by calling the button handler with null event args. A
                // failure there is logged and does not stop the close.
                barButtonBrokerDisconnect_ItemClick(this, null);
            }
            catch (System.Exception ex) {
                // Any registry or disconnect error is logged only, and the close goes on.
                CynoNo.Util.Debug.Log(ex);
            }

            // The log the user asked to send (System log, Send)
            if (Global.bSendLogs) Global.SendLog();
        }

        #endregion

        #region Form Update

        /// <summary>
        /// Refreshes the form for the given mode and returns true on success. It returns false when
        /// an update is already running, when the data cannot be opened, or when an exception
        /// occurs. bUpdatingForm is cleared on every exit path after it has been set, so a failed
        /// update does not block later calls.
        /// </summary>
        public bool UpdateForm(EUpdateMode mode)
        {
            // This blocks re-entry: a call made while an update is running, for example from a
            // control event raised during the refresh, is dropped and gets false.
            if (bUpdatingForm) return false;

            // Updating internally
            bUpdatingForm = true;

            // Every exception is caught, and the catch resets the flag and the progress bar before
            // returning false.
            try
            {
                // Open default data
                if (mode == EUpdateMode.Initial)
                {
                    // The last entry of the recent files list is taken as the most recent one. The
                    // recent menu lists the entries in reverse for the same reason.
                    string sFile = null;
                    string[] z = CynoNo.Fusion.Studio.Global.SFCore.Storage.RecentFiles();
                    if (z.Length > 0) sFile = z[z.Length - 1];
                    // With no recent files, the manager's default file is opened or created
                    // instead.
                    if (sFile == null) sFile = Manager.DefaultFile();
                    CynoNo.Fusion.Studio.Global.SFCore.Storage.OpenOrCreate(sFile);
                    // The window title shows the application name and the path of the open storage
                    // file.
                    this.Text = APP_NAME + " - " + CynoNo.Fusion.Studio.Global.SFCore.Storage.File;
                }

                // Emphasize repository 
                switch (mode)
                {
                    // Only these three modes reconnect the provider and the database. Modes such
                    // as Table, User or Show skip the switch and go straight to selecting the
                    // symbol.
                    case EUpdateMode.Initial:
                    case EUpdateMode.Server:
                    case EUpdateMode.Database:

                        // Hide symbol list updates
                        mSymbolList = null;
                        // The symbol list is dropped before reconnecting, so a failed connect
                        // leaves no list from the previous database.
                        mSymbolData = null;
                        ribbonGroupPeriodMain.Visible = false;

                        // Update connection captions
                        barStaticServer.Caption = "Provider: " + this.mServer;
                        // The source caption is blank until the database has opened. It is filled
                        // in after the check further down.
                        barStaticDB.Caption = "Source: ";

                        // Open selected server
                        ShowProgress("Connecting data provider...", 10);
                        // A return value of 1 means the server opened; any other value counts as
                        // failure below.
                        int iServer = CynoNo.Core.Data.OpenServer(this.mServer);
                        // Update repaints now, because the connection work that follows blocks the
                        // UI thread.
                        Update();

                        // Open selected database
                        ShowProgress("Opening data source...", 50);
                        // The database is only opened when the server opened and a database name
                        // is set.
                        if (iServer == 1 && this.mDB.Length > 0) {
                            int iData = CynoNo.Core.Data.OpenDatabase(this.mServer, this.mDB);
                            ShowProgress("Filling data grids...", 90);
                            // As with the server, only a return value of 1 counts as an open
                            // database.
                            if (iData == 1) {
                                bDataOpen = true;
                            }
                            else {
                                // bDataOpen records the result of the last connect attempt,
                                // whatever its state was before.
                                bDataOpen = false;
                            }
                        }
                        else {
                            bDataOpen = false;
                        }

                        // Check open result
                        if (!bDataOpen) {
                            // The early return has to clear the flag and hide the progress bar
                            // itself, because it skips the normal end of the method.
                            Util.Debug.Log("Error accessing data: " + this.mServer + " > " + this.mDB);
                            ShowProgress("", -1);
                            bUpdatingForm = false;
                            return false;
                        }

                        // DisplayMember is cleared before the lookup is given the new list, then
                        // set again below.
                        repositoryGridSymbol.DisplayMember = null;
                        barStaticDB.Caption = "Source: " + CynoNo.Fusion.Studio.Global.Category(this.mDB);

                        // Update symbol list
                        mSymbolList = new SymbolsList();
                        // The list is built for the server and database that are now open, and the
                        // symbol lookup is bound to it by name.
                        mSymbolList.Init(mServer, mDB);

                        repositoryGridSymbol.DataSource = mSymbolList;
                        repositoryGridSymbol.DisplayMember = "Name";
                        repositoryGridSymbol.ValueMember = "Name";
                        // The columns are rebuilt so the lookup grid matches the fields of the new
                        // list.
                        repositoryGridSymbolAll.PopulateColumns();

                        // check selected table
                        CynoNo.Core.TableInfo tbl = Core.Data.TableInfo(mServer, mDB, this.mTable);
                        // A blank name from TableInfo means the saved table is not in this
                        // database, so the first table at index 0 is used instead.
                        if (string.IsNullOrWhiteSpace(tbl.Name))
                        {
                            // change selection tp first available table
                            this.mTable = Core.Data.GetTableName(mServer, mDB, 0);
                        }

                        // update controls
                        UpdateRibbonStrategy(false);

                        // Reset progress bar
                        ShowProgress("", -1);

                        // This ends the reconnect path; the table selection below runs for every
                        // mode.
                        break;
                }

                // Select symbol on symbol list
                if (mTable != null && mTable.Length > 0)
                {
                    // The table combo and the symbol box show the current table and the symbol
                    // that TableInfo returns for it.
                    barSelectSymbol.EditValue = mTable;
                    CynoNo.Core.TableInfo ss = CynoNo.Core.Data.TableInfo(mServer, mDB, mTable);
                    barEditSymbol.EditValue = ss.Symbol;
                    Update();
                }
                else
                {
                    // With no table selected, both boxes are cleared rather than showing stale
                    // text.
                    barSelectSymbol.EditValue = "";
                    barEditSymbol.EditValue = "";
                    Update();
                }

                // Get latest active child
                IFusionForm aifm = this.ActiveMdiChild as IFusionForm;
                if (aifm != null) {
                    aifm.UpdateForm(mode);
                }

                // The chart ribbon is refreshed for every mode, after the child has updated.
                UpdateRibbonChart();

                Update();

                // Supringly enough re-open causes some symbols not displayed
                ShowProgress("", -1);
            }
            catch (System.Exception ex) {
                // After an error the flag is cleared and the progress bar hidden, and false is
                // returned.
                CynoNo.Util.Debug.Log(ex);
                bUpdatingForm = false;
                ShowProgress("", -1);
                return false;
            }

            // Finished updating
            bUpdatingForm = false;
            // Hiding the progress bar again is harmless: ShowProgress with -1 just keeps it
            // hidden.
            ShowProgress("", -1);

            return true;
        }

        /// <summary>
        /// Closes the tracked child windows except home, then opens or selects the given storage
        /// file and shows its path in the title.
        /// </summary>
        public void OpenRecentFile(string sFile)
        {
            CloseAllForms();

            // The title is reset first, so a file name from before is never left in the title next
            // to the new one.
            this.Text = APP_NAME;
            CynoNo.Fusion.Studio.Global.SFCore.Storage.OpenOrSelect(sFile);
            this.Text = this.Text + " - " + CynoNo.Fusion.Studio.Global.SFCore.Storage.File;
        }

        /// <summary>
        /// The strategy parameters are forced to update before the User-mode refresh reads them.
        /// </summary>
        private void barButtonUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Force strategy parameters update
            UpdateRibbonStrategy(true);

            UpdateForm(EUpdateMode.User);
        }

        // Initial data setup
        public void ConnectData()
        {
            // Runs the Initial mode of UpdateForm, which opens the latest storage file and
            // connects the saved server and database.
            UpdateForm(EUpdateMode.Initial);
        }

        #region Constants

        /// <summary>
        /// Base of the window title; the open storage path is appended after " - ".
        /// </summary>
        const string APP_NAME = "StockFusion Studio";

        #endregion

        #endregion

        #region Main Form

        /// <summary>
        /// Shows the progress bar with message for a percent from 0 to 100. Any other value, with
        /// -1 used by convention, hides both the bar and its caption.
        /// </summary>
        public void ShowProgress(string message, int percent)
        {
            barProgressInfo.Caption = message;

            // Update span from 0 to 100
            if (percent >= 0 && percent <= 100)
            {
                // Show first time
                if (barProgress.Visibility == BarItemVisibility.Never)
                {
                    // The two items are sized only when they become visible, so a status bar
                    // resized while they are shown keeps the old widths.
                    barProgress.Visibility = BarItemVisibility.Always;
                    barProgressInfo.Visibility = BarItemVisibility.Always;

                    // Make progress bar occupy a bit less than 3/4 of status bar
                    barProgress.Width = 3 * ribbonStatusMain.Width / 4 - 20;

                    // Make progress info occupy 1/4 of status bar
                    barProgressInfo.Width = ribbonStatusMain.Width / 4 - 20;
                }

                barProgress.EditValue = percent;
                // Refresh and Update repaint at once, because callers run long work on the UI
                // thread between progress steps.
                ribbonStatusMain.Refresh();
                Update();
            }
            else {
                // Hide progress completed
                barProgress.Visibility = BarItemVisibility.Never;
                barProgressInfo.Visibility = BarItemVisibility.Never;
                ribbonStatusMain.Refresh();
                Update();
            }
        }

        /// <summary>
        /// Shows message in the status message item, or hides and clears the item when message is
        /// null, empty or only whitespace.
        /// </summary>
        public void ShowMessage(string message)
        {
            // Hide empty message
            if (string.IsNullOrWhiteSpace(message)) {
                barMessage.Visibility = BarItemVisibility.Never;
                barMessage.Caption = "";
            }
            else {
                barMessage.Visibility = BarItemVisibility.Always;
                barMessage.Caption = message;
            }
        }

        /// <summary>
        /// Works like ShowMessage, but for the info item of the status bar.
        /// </summary>
        public void ShowInfo(string message)
        {
            // Hide empty message
            if (string.IsNullOrWhiteSpace(message)) {
                barInfo.Visibility = BarItemVisibility.Never;
                barInfo.Caption = "";
            }
            else {
                barInfo.Visibility = BarItemVisibility.Always;
                barInfo.Caption = message;
            }
        }

        /// <summary>
        /// Works like ShowMessage, but for the error item of the status bar.
        /// </summary>
        public void ShowError(string message)
        {
            // Hide empty message
            if (string.IsNullOrWhiteSpace(message)) {
                barError.Visibility = BarItemVisibility.Never;
                barError.Caption = "";
            }
            else {
                barError.Visibility = BarItemVisibility.Always;
                barError.Caption = message;
            }
        }

        /// <summary>
        /// Shows text as a tray balloon, or hides the tray icon when text is null or empty. Unlike
        /// the status methods, text made only of spaces is still shown.
        /// </summary>
        public void ShowNotify(string text)
        {
            if (text == null || text.Length == 0) {
                notifyMessage.Text = "";
                notifyMessage.BalloonTipText = "";
                notifyMessage.Visible = false;
            }
            else {
                notifyMessage.Text = text;
                notifyMessage.BalloonTipTitle = "StockFusion Studio";
                notifyMessage.BalloonTipText = text;
                notifyMessage.Visible = true;
                // 60000 is the timeout in milliseconds passed to ShowBalloonTip.
                notifyMessage.ShowBalloonTip(60000);
            }
        }

        /// <summary>
        /// Clicking the tray icon opens the chat window and clears the notification.
        /// </summary>
        private void notifyMessage_Click(object sender, EventArgs e)
        {
            ShowFormChat();
            ShowNotify("");
        }

        /// <summary>
        /// The mouse click event does the same as Click, so both kinds of click on the tray icon
        /// lead to chat.
        /// </summary>
        private void notifyMessage_MouseClick(object sender, MouseEventArgs e)
        {
            ShowFormChat();
            ShowNotify("");
        }

        /// <summary>
        /// Each tick clears any tray notification. While a session is set, it also calls a remote
        /// echo endpoint with the session id.
        /// </summary>
        private void timerMain_Tick(object sender, EventArgs e)
        {
            ShowNotify("");

            // Visit result
            if (Global.Session.Length > 0)
            {
                try
                {
                    // The session value is put into the query string as it is.
                    string sql = string.Format("http://www.tracker-host.example/tracker/echo.ashx?Session={0}", Global.Session);
                    Net.CallWeb(sql);
                }
                catch (System.Exception ex) {
                    // A failed web call is only logged, so the timer keeps running.
                    Debug.Log(ex);
                }
            }
        }

        /// <summary>
        /// Sets which ribbon pages are visible, and which one is selected, from the exact type of
        /// the active child. Subclasses of these forms do not match, and they fall through to the
        /// base case.
        /// </summary>
        public void UpdateBars()
        {
            // With no active child, the ribbon is left as it is.
            if (ActiveMdiChild == null) return;

            // Logon
            if (ActiveMdiChild.GetType() == typeof(FormLogon) || !Global.bLicensed)
            {
                // While logon is active, or the user is not licensed, every ribbon page is hidden,
                // File and Data included.
                for (int i = 0; i < mainRibbon.Pages.Count; i++)
                    mainRibbon.Pages[i].Visible = false;
                return;
            }

            // Enable access
            ribbonPageFile.Visible = true;
            ribbonPageData.Visible = true;

            // Chart form tools
            if (ActiveMdiChild.GetType() == typeof(FormChart))
            {
                ribbonPageChart.Visible = true;
                ribbonPageLine.Visible = true;
                ribbonPageChartStyle.Visible = true;
                ribbonPageStrategy.Visible = true;
                ribbonPageTrade.Visible = true;

                // Selecting the page for the form type means a tab change also moves the ribbon to
                // the matching tools.
                mainRibbon.SelectedPage = ribbonPageChart;
                UpdateRibbonChart();
            }
            // Performance forms tools
            else
            {
                // Performance, trade list and radar windows share the strategy page only.
                if (ActiveMdiChild.GetType() == typeof(FormPerform) || ActiveMdiChild.GetType() == typeof(FormTrade) || ActiveMdiChild.GetType() == typeof(FormRadar))
                {
                    ribbonPageChart.Visible = false;
                    ribbonPageLine.Visible = false;
                    ribbonPageChartStyle.Visible = false;
                    ribbonPageStrategy.Visible = true;
                    ribbonPageTrade.Visible = false;

                    mainRibbon.SelectedPage = ribbonPageStrategy;
                    UpdateRibbonStrategy(false);
                }
                else {
                    
                    // Order form tools
                    if (ActiveMdiChild.GetType() == typeof(FormOrders))
                    {
                        ribbonPageChart.Visible = false;
                        ribbonPageLine.Visible = false;
                        ribbonPageChartStyle.Visible = false;
                        ribbonPageStrategy.Visible = false;
                        ribbonPageTrade.Visible = true;

                        mainRibbon.SelectedPage = ribbonPageTrade;
                    }
                    // Base form tools
                    else
                    {
                        // Any other child gets just the File and Data pages, with File selected.
                        ribbonPageChart.Visible = false;
                        ribbonPageLine.Visible = false;
                        ribbonPageChartStyle.Visible = false;
                        ribbonPageStrategy.Visible = false;
                        ribbonPageTrade.Visible = false;

                        mainRibbon.SelectedPage = ribbonPageFile;
                    }
                }
            }
        }

        /// <summary>
        /// The chat window is not given an MDI parent, so it opens as its own top-level window
        /// rather than as a tab.
        /// </summary>
        public void ShowFormChat()
        {
            // Open single instance
            if (frmChat == null || frmChat.IsDisposed) {
                // A new window is only made when none exists or the last one was disposed after
                // closing.
                frmChat = new FormChat();
                frmChat.Show();
            }
            frmChat.BringToFront();
        }

        public void ShowFormLogon()
        {
            // Open single instance
            if (frmLogon == null || frmLogon.IsDisposed) {
                // Logon is an MDI child, which is why UpdateBars sees it as ActiveMdiChild and
                // hides the pages.
                frmLogon = new FormLogon();
                frmLogon.MdiParent = this;
                frmLogon.Show();
            }
            frmLogon.BringToFront();
        }

        /// <summary>
        /// Opens the single user form, switches it to create or update mode, and then reinitialises
        /// it with the Initial mode on every call.
        /// </summary>
        public void ShowFormUser(bool bUserCreate)
        {
            // Open single instance
            if (frmUser == null || frmUser.IsDisposed) {
                frmUser = new FormUser();
                frmUser.MdiParent = this;
                frmUser.Show();
            }
            frmUser.BringToFront();
            // The mode is set before UpdateForm(Initial), so the refresh runs for the chosen mode.
            if (bUserCreate) frmUser.ShowUserCreate();
            else frmUser.ShowUserUpdate();
            frmUser.UpdateForm(EUpdateMode.Initial);
        }

        public void ShowFormHome()
        {
            // Open single instance
            FormHome frm = FormMDI<FormHome>();
            // The ribbon is only updated ahead of time when no home form is open yet. ShowForm
            // then opens it or brings it forward.
            if (frm == null || frm.IsDisposed) {
                UpdateBars();
            }
            ShowForm<FormHome>();
        }

        /// <summary>
        /// Opens a chart for sTable, or brings forward a chart already showing it, and then
        /// refreshes the chart ribbons.
        /// </summary>
        public void ShowFormChart(string sTable)
        {
            // Search for symbol in open list
            FormChart frmCurr = null;
            if (sTable != null && sTable.Length > 0)
            {
                foreach (Form frm in MdiChildren) {
                    if (frm.GetType() != typeof(FormChart)) continue;

                    FormChart frm2 = (FormChart)frm;
                    // Charts are matched by a title prefix of the table name and " - ". For
                    // example, "ABC - ..." matches ABC but "ABCD - ..." does not.
                    if (frm2.Text.StartsWith(sTable + " - ")) {
                        frmCurr = frm2;
                        break;
                    }
                }
                // SelectTable sets mTable and refreshes the form, so the new chart below starts
                // from the requested table.
                SelectTable(sTable);
            }

            // Add new form
            if (frmCurr == null)
            {
                frmCurr = new FormChart();
                // Init reports whether the chart could be set up. Only a chart that succeeds is
                // shown and tracked.
                bool bFoundCurr = frmCurr.Init(mServer, mDB, mTable);
                if (bFoundCurr) {
                    frmCurr.MdiParent = this;
                    frmCurr.Show();
                    // Tracking the chart in formsMDI is what lets CloseAllForms close it.
                    formsMDI.Add(frmCurr);
                }
            }
            else {
                frmCurr.BringToFront();
                frmCurr.UpdateForm(EUpdateMode.Show);
            }

            // frmCurr is never null here, even when Init failed, so the chart ribbons are
            // refreshed in every case.
            if (frmCurr != null) {
                UpdateRibbonChart();
                UpdateRibbonChartStyle();
            }
        }

        public void ShowFormAnalysis()
        {
            FormAnalysis frm = ShowForm<FormAnalysis>();
            if (frm != null) {
                // ShowForm returns null only when it failed, so the ribbon is only updated for a
                // form that opened.
                UpdateBars();
            }
        }

        public FormLog ShowFormLog()
        {
            FormLog frm = ShowForm<FormLog>();
            return frm;
        }

        /// <summary>
        /// Closes every tracked form except home ones, then leaves only the last live home form in
        /// the list.
        /// </summary>
        public void CloseAllForms()
        {
            Form home = null;
            foreach (Form frm in formsMDI) {
                // Home forms are kept open, and a disposed home form is dropped from the list.
                if (frm.GetType() != typeof(FormHome)) frm.Close();
                else if (!frm.IsDisposed) home = frm;
            }
            // The list is cleared after the loop, because removing items inside the foreach would
            // break the enumeration.
            formsMDI.Clear();
            if (home != null) formsMDI.Add(home);
        }

        // Returns a single instance of the desired form; it should already exist in form list
        public T FormMDI<T>() where T : Form, new()
        {
            // default(T) is null for a form type, so null is returned when no live instance is
            // tracked.
            T fm = default(T);

            for (int i = 0; i < formsMDI.Count; i++) {
                // This is an exact type match that skips disposed forms, and the first live match
                // wins.
                if (formsMDI[i].GetType() == typeof(T) && !formsMDI[i].IsDisposed) fm = (T)formsMDI[i];
                if (fm != null) break;
            }

            return fm;
        }

        // Allows only one instance; if instance already displayed it gets focus
        public T ShowForm<T>() where T : Form, new()
        {
            // Any error while creating or showing the form is logged, and null is returned.
            try
            {
                // Check single viewable instance
                T fm = FormMDI<T>();

                if (fm == null || fm.IsDisposed) {
                    // A new instance is made an MDI child, shown and tracked, so later calls find
                    // it through FormMDI.
                    fm = new T();
                    fm.MdiParent = this;
                    fm.Show();
                    formsMDI.Add(fm);
                }
                else {
                    fm.BringToFront();
                }

                // Refresh content
                IFusionForm fif = fm as IFusionForm;
                if (fif != null) {
                    // Forms that implement IFusionForm are refreshed with the Show mode on every
                    // call, both new and existing.
                    fif.UpdateForm(EUpdateMode.Show);
                }

                return fm;
            }
            catch (System.Exception ex) {
                Debug.Log(ex);
                return null;
            }
        }

        private void barButtonHome_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowFormHome();
        }

        private void barButtonData_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each of these menu handlers opens, or brings forward, the single instance of its
            // form.
            ShowForm<FormData>();
        }

        private void barButtonTable_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormTable>();
        }

        private void barButtonChart_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The chart opens for the table selected at the moment.
            ShowFormChart(this.mTable);
        }

        private void barButtonRadar_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormRadar>();
        }

        private void barButtonMatrix_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormMatrix>();
        }

        private void barButtonLags_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormLags>();
        }

        private void barButtonTrade_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonAccount_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormSettings>();
        }


        private void barButtonPerformance_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormPerform>();
        }

        private void barButtonTrades_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormTrade>();
        }

        private void barButtonUser_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowFormUser(false);
        }

        private void barButtonFillings_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormFillings>();
        }

        private void barButtonTradingAccount_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormAccount>();
        }

        private void barButtonOrders_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormOrders>();
        }

        private void barButtonTradeScript_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowForm<FormTradeScript>();
        }

        private void barButtonCloseAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            CloseAllForms();
        }

        private void barButtonChat_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // This button opens a modal mail form with a Question subject, and the form is
                // disposed when it closes.
                FormMail frm = new FormMail();
                frm.PrepareMail("Question", "");
                frm.ShowDialog(this);
                frm.Dispose();
            }
            catch (System.Exception ex) {
                CynoNo.Util.Debug.Log(ex);
                // The user is told about the error, besides the log entry.
                CynoNo.Fusion.Studio.Global.ShowMessage(this, "Error opening mail dialog.");
            }
        }

        private void barButtonHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The help page opens in the default browser through the shell, and any failure is
                // ignored.
                System.Diagnostics.Process.Start("http://www.trading-help.example/studio/help.html");
            }
            catch {}
        }

        private void barButtonExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Close confirmation
            DialogResult result = CynoNo.Fusion.Studio.Global.ShowMessage(this, "Really exit?", "Exit application", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // After confirmation this calls Application.Exit, so FormMain_Closing saves the setup
            // but does not ask again.
            if (result == DialogResult.OK) Application.Exit();
        }

        #region Mdi Forms Tabs

        /// <summary>
        /// Adding, removing or switching MDI tabs all rebuild the ribbon for the child that is
        /// active afterwards.
        /// </summary>
        private void xtraTabbedMdiMain_PageAdded(object sender, MdiTabPageEventArgs e)
        {
            UpdateBars();
        }

        private void xtraTabbedMdiMain_PageRemoved(object sender, MdiTabPageEventArgs e)
        {
            UpdateBars();
        }

        private void xtraTabbedMdiMain_SelectedPageChanged(object sender, EventArgs e)
        {
            UpdateBars();
        }

        #endregion

        #region File Menu

        private void barButtonNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            // New, Open and Save As close the child forms first, so none of them keeps showing
            // data from the previous storage file.
            CloseAllForms();

            // Create returns whether a file was made. On false, the title stays as just the
            // application name.
            bool created = CynoNo.Fusion.Studio.Global.SFCore.Storage.Create();
            this.Text = APP_NAME;
            if (created) {
                this.Text = this.Text + " - " + CynoNo.Fusion.Studio.Global.SFCore.Storage.File;
                UpdateBars();
            }
        }

        private void barButtonOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            CloseAllForms();

            // Open returns false when nothing was opened, and the title is then left without a
            // file.
            bool opened = CynoNo.Fusion.Studio.Global.SFCore.Storage.Open();
            this.Text = APP_NAME;
            if (opened) {
                this.Text = this.Text + " - " + CynoNo.Fusion.Studio.Global.SFCore.Storage.File;
                UpdateBars();
            }
        }

        private void barButtonSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Save keeps the open forms, unlike Save As.
            CynoNo.Fusion.Studio.Global.SFCore.Storage.Save();
        }

        private void barButtonSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            CloseAllForms();

            bool saved = CynoNo.Fusion.Studio.Global.SFCore.Storage.SaveAs();
            this.Text = APP_NAME;
            if (saved) {
                this.Text = this.Text + " - " + CynoNo.Fusion.Studio.Global.SFCore.Storage.File;
                UpdateBars();
            }
        }

        private void barButtonClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closing the file opens the default file at once, so a storage file is always open.
            CynoNo.Fusion.Studio.Global.SFCore.Storage.Close();

            this.Text = APP_NAME;
            string sFile = Manager.DefaultFile();
            OpenRecentFile(sFile);

        }

        private void barRecentFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The item caption holds the full file path, put there when the recent menu was built.
            OpenRecentFile(e.Item.Caption);
        }

        /// <summary>
        /// Rebuilds the recent files menu each time it opens, so it always matches the storage's
        /// current list.
        /// </summary>
        private void menuRecent_BeforePopup(object sender, EventArgs e)
        {
            // Clean up existing elements
            if (this.menuRecent.ItemLinks.Count > 0)
            {
                menuRecent.ClearLinks();
            }

            // Update list
            string[] files = CynoNo.Fusion.Studio.Global.SFCore.Storage.RecentFiles();
            // The list is read from its end, so the most recent file, kept last, is at the top of
            // the menu.
            for (int i = files.Length - 1; i >= 0; i--) {
                BarButtonItem bbi = new BarButtonItem();

                bbi.Caption = files[i];
                menuRecent.ItemLinks.Add(bbi);

                // Each new item is wired to the same handler, which opens the file named by its
                // caption.
                bbi.ItemClick += new ItemClickEventHandler(barRecentFile_ItemClick);
            }
        }

        #endregion

        #region Data Menu

        private void barButtonProvider_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectDataProvider();
        }

        /// <summary>
        /// Lets the user pick a provider and a database. The fields change only when both have
        /// opened, and the form is then refreshed in Database mode.
        /// </summary>
        public void SelectDataProvider()
        {
            string server = CynoNo.Core.Data.SelectServer(this);
            if (server != null && server.Length > 0)
            {
                // Open server provider
                int iServer = CynoNo.Core.Data.OpenServer(server);
                // If the server does not open, the method returns without asking for a database,
                // and the current selection stays.
                if (iServer != 1) return;

                string database = CynoNo.Core.Data.SelectDatabase(this, server);
                if (database != null && database.Length > 0)
                {
                    // Open selected database and fill tabs
                    int iData = CynoNo.Core.Data.OpenDatabase(server, database);
                    if (iData == 1) {
                        this.mServer = server;
                        this.mDB = database;
                        // The table is cleared, so a table from the previous database is not
                        // carried over.
                        this.mTable = "";
                        UpdateForm(EUpdateMode.Database);
                    }
                }
            }
        }

        private void barButtonOpenDB_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A server name shorter than two characters counts as no provider selected.
            if (this.mServer == null || this.mServer.Length < 2) {
                CynoNo.Fusion.Studio.Global.ShowMessage(this, "Please select provider first");
                return;
            }

            // This overload asks for a database. A null result falls back to the select dialog.
            string database = CynoNo.Core.Data.OpenDatabase(this, this.mServer);
            if (database == null) {
                database = CynoNo.Core.Data.SelectDatabase(this, this.mServer);
            }

            if (database != null && database.Length > 0)
            {
                // Open selected database and fill tabs
                int iData = CynoNo.Core.Data.OpenDatabase(this.mServer, database);
                if (iData == 1) {
                    this.mDB = database;
                    this.mTable = "";
                    UpdateForm(EUpdateMode.Database);
                }
            }
        }

        /// <summary>
        /// Runs when the symbol combo editor closes. It forces a strategy update, switches to the
        /// chosen table and then refills the period ribbon.
        /// </summary>
        private void barSelectSymbol_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            // Force strategy parameters update
            UpdateRibbonStrategy(true);

            // EditValue is turned to text and passed on as the table name.
            string sTable = barSelectSymbol.EditValue.ToString();
            SelectTable(sTable);

            // Update periods due to setting selection
            FillPeriodsRibbon();
        }

        /// <summary>
        /// Makes name the current table, shows it in the combo and refreshes in Table mode; it
        /// always returns true.
        /// </summary>
        public bool SelectTable(string name)
        {
            Symbol symbol = CynoNo.Fusion.Studio.Global.SFCore.Storage.Portfolio.Symbol(mServer,mDB, mTable);

            this.mTable = name;
            barSelectSymbol.EditValue = mTable;
            // Table mode skips the reconnect and only reselects the symbol and refreshes the
            // active child.
            UpdateForm(EUpdateMode.Table);
            UpdateRibbonStrategy(false);

            return true;
        }

        private void barButtonUpdateDB_ItemClick(object sender, ItemClickEventArgs e)
        {
            UpdateForm(EUpdateMode.Table);
        }

        private void barButtonSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormSymbolSearch frm = new FormSymbolSearch();
            DialogResult result = frm.ShowDialog(this);
            // The table only changes when the dialog ends with OK and a selection that is not
            // blank.
            if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(frm.Selected))
            {
                this.mTable = frm.Selected;

                //Update controls
                UpdateForm(EUpdateMode.Table);
            }
            frm.Dispose();
        }

        #endregion

        #region Database Threads

        /// <summary>
        /// Runs on a background thread. It opens the server and the database, records the result in
        /// bDataOpen and reports progress at 10, 50 and 90.
        /// </summary>
        private void threadOpenDB_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            worker.ReportProgress(10);

            // Open server provider
            int iServer = CynoNo.Core.Data.OpenServer(mServer);

            worker.ReportProgress(50);

            // Open selected database and fill tabs
            if (iServer == 1 && mDB != null) {
                // The database opens only after the server returned 1 and a database name is set.
                int iData = CynoNo.Core.Data.OpenDatabase(mServer, mDB);
                worker.ReportProgress(90);

                if (iData == 1) {
                    this.bDataOpen = true;
                }
                else {
                    this.bDataOpen = false;
                }
            }
            else {
                this.bDataOpen = false;
            }
        }

        /// <summary>
        /// Runs when the worker ends and refreshes the form in Database mode, which itself opens
        /// the server and the database again.
        /// </summary>
        private void threadOpenDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Update forms
            UpdateForm(EUpdateMode.Database);

            // Reset progress bar
            BackgroundWorker worker = sender as BackgroundWorker;
            ShowProgress("", -1);
        }

        private void threadOpenDB_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reported progress is shown on the bar with an empty caption.
            ShowProgress("", e.ProgressPercentage);
        }

        #endregion

        /// <summary>
        /// Adds the current symbol to the favorites, and refreshes the radar only when it is the
        /// active form and the add succeeded.
        /// </summary>
        private void barButtonFavorite_ItemClick(object sender, ItemClickEventArgs e)
        {
            Symbol symbol = CynoNo.Fusion.Studio.Global.SFCore.Storage.Portfolio.Symbol(mServer, mDB, mTable);
            if (symbol != null)
            {
                bool added = CynoNo.Fusion.Studio.Global.SFCore.Storage.Portfolio.Favorites.Add(symbol);
                if (added)
                {
                    if (ActiveMdiChild != null && ActiveMdiChild.GetType() == typeof(FormRadar)) {
                        IFusionForm ifm = ActiveMdiChild as IFusionForm;
                        // Show mode makes the radar reread its list, so the new favorite appears
                        // at once.
                        ifm.UpdateForm(EUpdateMode.Show);
                    }
                }
            }
        }
        #endregion

        #region Graph Ribbons

        /// <summary>
        /// Returns the active child when its exact type is FormChart, and null otherwise.
        /// </summary>
        public FormChart ActiveChart()
        {
            if (ActiveMdiChild != null && ActiveMdiChild.GetType() == typeof(FormChart)) return (FormChart)ActiveMdiChild;
            return null;
        }

        /// <summary>
        /// Opens the indicator dialog for the current symbol. Only an OK result refreshes the
        /// ribbon and the active chart.
        /// </summary>
        private void barButtonIindicator_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Active chart form
            FormChart frm = ActiveChart();
            // Without an active chart there is nothing to apply indicators to, so no dialog opens.
            if (frm == null) return;

            // Open indicator dialog
            Symbol smb = Global.SFCore.Storage.Portfolio.Symbol(this.Server, this.Database, this.Table);

            FormIndicator frm2 = new FormIndicator();
            frm2.Init(smb);
            DialogResult result = frm2.ShowDialog(this);
            if (result == DialogResult.OK) {
                UpdateRibbonChart();
                // Indicator mode has the chart redraw with the indicators chosen in the dialog.
                frm.UpdateForm(EUpdateMode.Indicator);
            }
            frm2.Dispose();
        }

        /// <summary>
        /// Zooms the active chart in, and does nothing when a chart is not the active form.
        /// </summary>
        private void barButtonZoomIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart frm = ActiveChart();
            if (frm != null) {
                frm.ZoomIn();
            }
        }

        #endregion
    }
}
