/*
 * Handles the main window's ribbon commands for the active chart and the selected symbol: zoom,
 * live data and auto-trade toggles, bar-period galleries, indicators, forecast and strategy
 * choices, table conversion, document export and broker connections. Most handlers act on the
 * active MDI child, so they return early when it is missing or is not a FormChart.
 * UpdateRibbonChart and UpdateRibbonStrategy copy the model into the ribbon. While
 * UpdateRibbonChart runs, Global.LockUpdate and bUpdatingForm are raised so that change handlers
 * skip work and nothing is written back into the chart. The expert advisor loads bars on the UI
 * thread, searches on a BackgroundWorker and asks the user before storing the result in the
 * symbol.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;

using CynoNo.Util;
using CynoNo.Util.Interop;

namespace CynoNo.Fusion.Studio
{
    public partial class FormMain
    {
        #region Chart

        private void barButtonZoomOut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormChart frm = ActiveChart();

            if (frm != null) frm.ZoomOut();
        }

        private void barButtonZoomReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormChart frm = ActiveChart();

            if (frm != null) frm.ZoomReset();
        }

        private void barCheckChartValue_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// The Global.LockUpdate check lets UpdateRibbonChart set barCheckDataConnect.Checked from
        /// the chart without this handler pushing the same value back into the chart.
        /// </summary>
        private void barCheckDataConnect_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Global.LockUpdate == 0) {
                FormChart frm = ActiveChart();

                if (frm != null) frm.RealTime = barCheckDataConnect.Checked;
            }
        }

        private void barButtonAutoTrade_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Global.LockUpdate == 0) {
                FormChart frm = ActiveChart();

                if (frm != null) frm.AutoTrade = barCheckAutoTrade.Checked;
            }
        }

        /***********
         * PERIODS *
            ***********/

        public int ChartPoints
        {
            // Convert.ToInt32 returns 0 for a null EditValue, so an empty editor reads as zero
            // points.
            get { return Convert.ToInt32(barEditNumPoints.EditValue); }
            set { barEditNumPoints.EditValue = value; }
        }

        /// <summary>
        /// Checks the item whose integer Tag equals val and unchecks every other item in every
        /// group. Only a match stores val in mPeriod and scrolls the gallery to that item. If
        /// nothing matches, all items end up unchecked and mPeriod keeps its old value.
        /// </summary>
        private void SelectGalleryItem(BaseGallery gallery, int val)
        {
            foreach (GalleryItemGroup group in gallery.Groups) {
                foreach (GalleryItem item in group.Items) {
                    if (item.Tag != null && val == (int)item.Tag) {
                        mPeriod = val;
                        gallery.MakeVisible(item);
                        item.Checked = true;
                    } else
                    {
                        item.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds both period galleries from the period range stored on the current symbol. Any
        /// exception is logged and the galleries are left as they were when it happened.
        /// </summary>
        private void FillPeriodsRibbon()
        {
            try {
                // clear all items
                galleryPeriods.Gallery.Groups[0].Items.Clear();
                ribbonGalleryPeriods.Gallery.Groups[0].Items.Clear();

                // check periods
                int minPeriod = 0;
                // A stored value of zero means unset. A range whose min equals max is treated the
                // same way and recomputed.
                int maxPeriod = 0;
                int defPeriod = 0;
                Storage.Symbol sym = Global.SFCore.Storage.Portfolio.Symbol(mServer, mDB, mTable);
                if (sym != null) {
                    minPeriod =  sym.MinPeriod;
                    maxPeriod =  sym.MaxPeriod;
                    defPeriod =  sym.Period;
                }

                // check periods
                if (minPeriod == 0 || maxPeriod == 0 || defPeriod == 0 || minPeriod == maxPeriod) {
                    int numPeriods = 10;
                    minPeriod = Core.Bars.MinPeriod(mServer, mDB, mTable);
                    // Asks Core.Bars for the smallest period in the data and for a maximum
                    // computed with numPeriods = 10. Then it clamps the maximum so it is never
                    // below the minimum, defaults the period to that minimum and saves the
                    // recomputed range on the symbol.
                    maxPeriod = Core.Bars.MaxPeriod(mServer, mDB, mTable, numPeriods);
                    if (maxPeriod < minPeriod) maxPeriod = minPeriod;
                    if (defPeriod <= 0) defPeriod = minPeriod;
                    // save periods
                    if (sym != null) {
                        sym.MinPeriod = minPeriod;
                        sym.MaxPeriod = maxPeriod;
                        sym.Period = defPeriod;
                        sym.Save();
                    }
                }

                // check default value
                if (defPeriod < minPeriod) defPeriod = minPeriod;
                if (defPeriod > maxPeriod) defPeriod = maxPeriod;

                // create galleries where user can select period
                foreach (int value in Core.Bars.StandardPeriods) {
                    // The loop stops at the first standard period above maxPeriod, so later
                    // entries are never considered. Values below minPeriod are skipped.
                    if (value > maxPeriod) break;
                    if (value >= minPeriod) {
                        string sShortName = Core.Bars.PeriodShortName(value);
                        GalleryItem item = new GalleryItem();
                        item.Image = Draw.TextImage(32, 32, "Arial", 10, sShortName);
                        item.Caption = Core.Bars.PeriodLongName(value);
                        item.HoverImage = item.Image;
                        item.Description = "Bars with period of " + item.Caption;
                        // The period value is kept in Tag. SelectGalleryItem and the click
                        // handlers cast it back to int.
                        item.Tag = value;

                        // The same GalleryItem object is passed to the Add calls of both
                        // galleries.
                        galleryPeriods.Gallery.Groups[0].Items.Add(item);
                        ribbonGalleryPeriods.Gallery.Groups[0].Items.Add(item);
                    }
                }

                SelectGalleryItem(ribbonGalleryPeriods.Gallery, defPeriod);
                // With one period or none there is nothing to choose, so both period groups are
                // hidden.
                if (galleryPeriods.Gallery.Groups[0].Items.Count <= 1) {
                    ribbonGroupPeriod.Visible = false;
                    ribbonGroupPeriodMain.Visible = false;
                } else {
                    ribbonGroupPeriod.Visible = true;
                    ribbonGroupPeriodMain.Visible = true;
                }
            } catch (Exception x) {
               Debug.Log(x);
            }
        }

        /// <summary>
        /// Marks the clicked period in the ribbon gallery, which also updates mPeriod, and then
        /// rebars the active chart.
        /// </summary>
        private void ribbonGalleryPeriods_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
            if (e.Item != null && e.Item.Tag != null)
            {
                int val = (int)e.Item.Tag;

                // select in both galleries the same value
                SelectGalleryItem(ribbonGalleryPeriods.Gallery, val);

                // update current chart
                FormChart frm = ActiveChart();
                if (frm != null) frm.SetPeriod(val);
            }
        }

        private void galleryPeriods_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
        {
            if (e.Item != null && e.Item.Tag != null)
            {
                int val = (int)e.Item.Tag;

                // select in both galleries the same value
                SelectGalleryItem(ribbonGalleryPeriods.Gallery, val);

                // update current chart
                FormChart frm = ActiveChart();
                if (frm != null) frm.SetPeriod(val);
            }
        }

        /// <summary>
        /// Before the gallery drops down, the item for the current mPeriod is checked again.
        /// </summary>
        private void galleryPeriods_Popup(object sender, EventArgs e)
        {
            SelectGalleryItem(galleryPeriods.Gallery, mPeriod);
        }

        /*********
         * FONTS *
            *********/

        public void InitFont()
        {
            galleryAddFilter.Gallery.Groups[0].Items.Clear();
            for (int i = 0; i < 10; i++) {
                GalleryItem item = new GalleryItem();
                item.Caption = "Test";
                item.Description = "Test";
                item.Hint = "Test";

                galleryAddFilter.Gallery.Groups[0].Items.Add(item);
            }
        }

        private void galleryAddFilter_BeforePopup(object sender, EventArgs e)
        {
            InitFont();
        }

        /**************
         * Indicators *
            **************/

        private void barButtonIndicatorClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Uses an exact type comparison, so only a FormChart child is accepted and any other
            // form type makes the click do nothing.
            if (this.ActiveMdiChild == null || this.ActiveMdiChild.GetType() != typeof(FormChart)) return;

            FormChart frm = (FormChart)this.ActiveMdiChild;
            if (frm == null) return;

            Storage.Symbol sym = frm.Symbol;

            // Removes every indicator from the symbol. Then it refreshes the ribbon lists and
            // redraws the chart's indicators.
            sym.ClearAlgorithms();

            // update form
            UpdateRibbonChart();
            frm.UpdateForm(EUpdateMode.Indicator);
        }

        private void barButtonIndicatorAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild == null || this.ActiveMdiChild.GetType() != typeof(FormChart)) return;

            FormChart frm = (FormChart)this.ActiveMdiChild;
            if (frm == null) return;

            Storage.Symbol sym = frm.Symbol;
            
            // get name of selected algorithm
            string alg = barEditIndicatorAdd.EditValue.ToString();

            // add new algorithm
            sym.AddAlgorithmUnique(alg);

            // update form
            UpdateRibbonChart();
            frm.UpdateForm(EUpdateMode.Indicator);
        }

        private void barButtonIndicatorRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild == null || this.ActiveMdiChild.GetType() != typeof(FormChart)) return;

            FormChart frm = (FormChart)this.ActiveMdiChild;
            if (frm == null) return;

            Storage.Symbol sym = frm.Symbol;

            // remove selected indicator
            string alg = barEditIndicatorShown.EditValue.ToString();
            // Removes the indicator currently chosen in the shown-indicator combo.
            sym.RemoveAlgorithm(alg);

            // update form
            UpdateRibbonChart();
            frm.UpdateForm(EUpdateMode.Indicator);
        }

        private void barEditIndChart_EditValueChanged(object sender, EventArgs e)
        {
            UpdateRibbonChart();
        }

        /// <summary>
        /// Copies the active chart's state into the chart ribbon. While it runs, LockUpdate and
        /// bUpdatingForm are raised so that the check and edit handlers ignore the values set here.
        /// An exception is logged, and the counter and flag are still restored afterwards.
        /// </summary>
        protected void UpdateRibbonChart()
        {
            if (this.ActiveMdiChild == null) return;
            if (this.ActiveMdiChild.GetType() != typeof(FormChart)) return;
            bUpdatingForm = true;
            Global.LockUpdate++;

            try {
                FormChart frm = (FormChart)this.ActiveMdiChild;

                // update periods
                FillPeriodsRibbon();

                repComboIndicatorShown.Items.Clear();
                // The shown combo lists the symbol's indicators. The add combo then gets every
                // filter name not already shown. For example, filters {A, B, C} with B shown give
                // the add list {A, C}, and A is preselected.
                repComboIndicatorShown.Items.AddRange(frm.Symbol.Algorithm());
                repComboIndicatorAdd.Items.Clear();

                string[] sFilterNames = Global.SFCore.Algorithms.FilterNames();
                for (int i = 0; i < sFilterNames.Length; i++)
                {
                    if (!repComboIndicatorShown.Items.Contains(sFilterNames[i]))
                        repComboIndicatorAdd.Items.Add(sFilterNames[i]);
                }

                // When every filter is already shown, the add editor displays "[None]".
                if (repComboIndicatorAdd.Items.Count > 0)
                    barEditIndicatorAdd.EditValue = repComboIndicatorAdd.Items[0].ToString();
                else barEditIndicatorAdd.EditValue = "[None]";

                // update forecast
                if (repComboForecast.Items.Contains(frm.Symbol.Expert))
                    barEditForecast.EditValue = frm.Symbol.Expert;
                else
                    barEditForecast.EditValue = "[None]";

                // update strategy box
                if (frm.Symbol.Strategy != null)
                {
                    // With a strategy whose name is not in the combo, "[None]" is shown only if
                    // the combo has items; otherwise the editor keeps its previous value. With no
                    // strategy, "Safe Balance" is proposed when the combo has items.
                    if (repComboStrategy.Items.Contains(frm.Symbol.Strategy.Name))
                        barEditStrategy.EditValue = frm.Symbol.Strategy.Name;
                    else if (repComboStrategy.Items.Count > 0)
                        barEditStrategy.EditValue = "[None]";
                }
                else if (repComboStrategy.Items.Count > 0)
                    barEditStrategy.EditValue = "Safe Balance";
                else barEditStrategy.EditValue = "[None]";

                // update real-time data connection
                barCheckDataConnect.Checked = frm.RealTime;
            } catch (Exception x) {
                Debug.Log(x);
            }
            Global.LockUpdate--;
            bUpdatingForm = false;
        }

        /***************
         * Forecasting *
            ***************/

        public void UpdateStrategyList()
        {
            // add new strategies
            string[] simNames = Global.SFCore.TradeScripts.Names();
            // Adds each trade-script name the strategy combo lacks. It then drops items that are
            // none of: a trade script, "[None]" or an algorithm strategy name.
            foreach (string sim in simNames)
            {
                if (!repComboStrategy.Items.Contains(sim))
                {
                    repComboStrategy.Items.Add(sim);
                }
            }

            List<string> toDelete = new List<string>();
            
            // find old items
            List<string> allItems = new List<string>(simNames);
            allItems.Add("[None]");
            allItems.AddRange(Global.SFCore.Algorithms.StrategyNames());
            // Stale items are collected first and removed in a second loop, so the combo's item
            // collection is not changed while it is being enumerated.
            foreach (object item in repComboStrategy.Items)
            {
                if (!allItems.Contains(item.ToString()))
                {
                    toDelete.Add(item.ToString());
                }
            }

            // delete old items
            foreach (string item in toDelete)
            {
                repComboStrategy.Items.Remove(item);
            }
        }

        /// <summary>
        /// Moves strategy settings between the ribbon editors and the current symbol. When
        /// bUserInput is true, the editors are read into the model and saved. When it is false, the
        /// model is written into the editors.
        /// </summary>
        public void UpdateRibbonStrategy(bool bUserInput)
        {
            try
            {
                if (this.ActiveMdiChild == null) return;

                // A radar child shows the Calculate button and hides the forecast-strategy group;
                // any other child does the opposite.
                if (this.ActiveMdiChild.GetType() == typeof(FormRadar))
                {
                    barButtonCalculate.Visibility = BarItemVisibility.Always;
                    ribbonGroupForecastS.Visible = false;
                }
                else
                {
                    barButtonCalculate.Visibility = BarItemVisibility.Never;
                    ribbonGroupForecastS.Visible = true;
                }

                if (mServer == null || mDB == null || mTable == null) return;

                Storage.Symbol sym = Global.SFCore.Storage.Portfolio.Symbol(mServer, mDB, mTable);
                if (sym == null || sym.Strategy == null) return;

                Storage.StrategySettings strat = sym.Strategy;
                int lenData = sym.Length;

                if (bUserInput)
                {
                    // get user's options
                    strat.EntryPriceThreshold = Convert.ToDouble(barEditLongThreshold.EditValue.ToString());
                    strat.ExitPriceThreshold = Convert.ToDouble(barEditShortThreshold.EditValue.ToString());

                    strat.EntryToleranceValue = Convert.ToDouble(barEditLongTolerance.EditValue.ToString());
                    strat.ExitToleranceValue = Convert.ToDouble(barEditShortTolerance.EditValue.ToString());

                    strat.EntryComissionValue = Convert.ToDouble(barEditEntryComission.EditValue.ToString());
                    strat.ExitComissionValue = Convert.ToDouble(barEditExitComission.EditValue.ToString());

                    strat.EntrySlippageValue = Convert.ToDouble(barEditEntrySlippage.EditValue.ToString());
                    strat.ExitSlippageValue = Convert.ToDouble(barEditExitSlippage.EditValue.ToString());

                    // quantity is selected in ribbon
                    strat.Quantity = Convert.ToInt32(barEditNumShares.EditValue.ToString());

                    strat.Save();
                }
                else
                {
                    // get values from model... first check the length
                    if (sym.HistoryLength <= 0) sym.HistoryLength = lenData;
                    if (lenData - sym.HistoryLength < 100) sym.HistoryLength = lenData;
                    barEditHistoryLen.EditValue = sym.HistoryLength;

                    barEditLongThreshold.EditValue = strat.EntryPriceThreshold;
                    barEditShortThreshold.EditValue = strat.ExitPriceThreshold;

                    barEditLongTolerance.EditValue = strat.EntryToleranceValue;
                    barEditShortTolerance.EditValue = strat.ExitToleranceValue;

                    barEditEntryComission.EditValue = strat.EntryComissionValue;
                    barEditExitComission.EditValue = strat.ExitComissionValue;

                    barEditEntrySlippage.EditValue = strat.EntrySlippageValue;
                    barEditExitSlippage.EditValue = strat.ExitSlippageValue;

                    // quantity is selected in ribbon
                    if (strat.Quantity <= 0) strat.Quantity = 100;
                    barEditNumShares.EditValue = strat.Quantity.ToString();
                }
            } catch (Exception x)
            {
                Debug.Log(x);
            }
        }

        private void barEditForecast_EditValueChanged(object sender, EventArgs e)
        {
            // Ignored while UpdateRibbonChart is setting the editors, so filling the ribbon does
            // not change the predictor.
            if (bUpdatingForm) return;
            if (this.ActiveMdiChild == null || this.ActiveMdiChild.GetType() != typeof(FormChart)) return;
            
            FormChart frm = (FormChart)this.ActiveMdiChild;
            if (frm == null) return;

            frm.PredictorName = barEditForecast.EditValue.ToString();
            // Pending window messages are processed before the chart recomputes its indicators.
            Application.DoEvents();
            frm.UpdateForm(EUpdateMode.Indicator);
        }

        public int ForecastLength
        {
            get
            {
                int value = 0;
                try
                {
                    // A null EditValue or text that does not parse is logged, and the property
                    // then returns 0.
                    value = Convert.ToInt32(barEditForecastSteps.EditValue.ToString());
                }
                catch (Exception x)
                {
                    Debug.Log(x);
                }

                return value;
            }
        }

        public int HistoryLength
        {
            get
            {
                int value = 0;
                try
                {
                    // Same fallback as ForecastLength: a missing or unparsable value yields 0.
                    value = Convert.ToInt32(barEditHistoryLen.EditValue.ToString());
                }
                catch (Exception x)
                {
                    Debug.Log(x);
                }

                return value;
            }
        }

        private void barEditStrategy_EditValueChanged(object sender, EventArgs e)
        {
            if (bUpdatingForm) return;
            if (this.ActiveMdiChild == null || this.ActiveMdiChild.GetType() != typeof(FormChart)) return;

            FormChart frm = (FormChart)this.ActiveMdiChild;
            if (frm == null) return;

            string sim = barEditStrategy.EditValue.ToString();
            if (frm.Symbol.Strategy != null)
                frm.Symbol.Strategy.Name = sim;

            // A strategy whose name contains "Simulation" also forces the forecast to "History
            // Prophet", both in the ribbon editor and on the symbol.
            if (sim.Contains("Simulation"))
            {
                barEditForecast.EditValue = "History Prophet";
                frm.Symbol.Expert = "History Prophet";
            }

            Application.DoEvents();
            frm.UpdateForm(EUpdateMode.Indicator);
        }

        #endregion

        public string SelectedStrategy
        {
            get{ return barEditStrategy.EditValue.ToString(); }
        }

        public Storage.Symbol SelectedSymbol
        {
            get
            {
                // Returns null until server, database and table are all chosen.
                if (mServer == null || mDB == null || mTable == null) return null;
                return Global.SFCore.Storage.Portfolio.Symbol(mServer, mDB, mTable);
            }
        }

        private void mainRibbon_PageGroupCaptionButtonClick(object sender, RibbonPageGroupEventArgs e)
        {
            UpdateRibbonStrategy(true);
        }

        private void mainRibbon_SelectedPageChanged(object sender, EventArgs e)
        {
            // The trade page is filled only the first time it is opened, which is detected by an
            // empty broker combo.
            if (mainRibbon.SelectedPage == ribbonPageTrade && repComboBroker.Items.Count == 0)
                UpdateRibbonTrade();
        }

        private void barButtonExpert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only one expert search runs at a time. The click is ignored while the worker is
            // busy.
            if (threadExpert.IsBusy) return;

            UpdateRibbonStrategy(true);
            // Clearing the algorithm here means a failed run leaves it empty, and
            // RunWorkerCompleted then shows the error message.
            sExpertAlgorithm = "";

            try
            {
                // When no period has been chosen, the global period for this table is used. The
                // bars are loaded on the UI thread and then handed to the worker through
                // ExpertDataSeries.
                if (mPeriod <= 0) mPeriod = Global.Period(mServer, mDB, mTable);
                Core.Bars data = new Core.Bars(mServer, mDB, mTable, mPeriod);
                ExpertDataSeries = data.Table();

                threadExpert.RunWorkerAsync();
            }
            catch (Exception x)
            {
                Debug.Log(x);
            } 
        }

        private void threadExpert_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker runs off the UI thread, so the form is disabled and re-enabled through
            // Invoke.
            this.Invoke((MethodInvoker)delegate { this.Enabled = false; });
            try
            {
                int lenFore = ForecastLength;
                Storage.Symbol sym = Global.SFCore.Storage.Portfolio.Symbol(mServer, mDB, mTable);

                // The search runs over the loaded bars with the forecast length and an empty
                // algorithm name. Its strategy and algorithm are stored in fields that
                // RunWorkerCompleted reads.
                BestStrategy best = Expert.BestStrategy(ExpertDataSeries, sym, lenFore, sExpertAlgorithm, true);

                sExpertStrategy = best.Strategy;
                sExpertAlgorithm = best.Algorithm;
                // The bar table is released once the search has finished with it.
                ExpertDataSeries = null;
            }
            catch (Exception x)
            {
                Debug.Log(x);
            }
            this.Invoke((MethodInvoker)delegate { this.Enabled = true; });            
        }

        private void threadExpert_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ShowProgress("Expert system calculating...", e.ProgressPercentage);
        }

        private void threadExpert_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the progress display. The advice is offered only when both an algorithm and a
            // strategy were found.
            this.Invoke((MethodInvoker)delegate { this.Enabled = true; });
            ShowProgress("", -1);

            try
            {
                if (sExpertAlgorithm.Length > 0 && sExpertStrategy.Length > 0) {
                    string sMessage = "Aura(R) forecasting expert system has successfully analysed performance \n" +
                                    "of all available strategies on \n\n\"";
                    sMessage += mTable;
                    sMessage += "\" \n\nhistorical data. It discovered that the best combination for this symbol is as follows.\n\n";
                    sMessage += "\tForecasting algorithm: \t\"" + sExpertAlgorithm;
                    sMessage +=  "\" \n\tTrading strategy: \t\t\"";
                    sMessage += sExpertStrategy; 
                    sMessage += "\" \n\n" +
                        "Hit [OK] to select this strategy as the current active strategy for this symbol \n" +
                        "and watch the performance results. \n";
                    sMessage += "Hit [Cancel] to discard our expert advise and make your own choice. \n\n";

                    sMessage += "Please remember that past performance cannot guarantee same results in future. \n";

                    DialogResult res = Global.ShowMessage(this, sMessage, "Expert advisor", 
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                    // Accepting the advice sets both ribbon editors and stores the strategy name
                    // and forecast algorithm on the symbol before saving it.
                    if (res == DialogResult.OK)
                    {
                        barEditForecast.EditValue = sExpertAlgorithm;
                        barEditStrategy.EditValue = sExpertStrategy;

                        Storage.Symbol sym = Global.SFCore.Storage.Portfolio.Symbol(mServer, mDB, mTable);
                        sym.Strategy.Name = sExpertStrategy;
                        sym.Expert = sExpertAlgorithm;
                        sym.Save();
                    }
                }
                else
                {
                    string sMessage = "There was error in expert analysis maybe the data are " +
                        "\ntoo short or not compatible for automatic inference. ";
                    sMessage += "Please manually pick different strategies and watch their performance " +
                                    "\nto decide on the best choice. We are sorry for inconvenience. ";
                    Global.ShowMessage(sMessage, "Calculation result");
                }
            }
            catch (Exception x)
            {
                Debug.Log(x);
            }
        }

        private void barButtonCalculate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {   
            // Commits the ribbon settings first, then runs the scan and refreshes the main form's
            // analysis view.
            UpdateRibbonStrategy(true);

            Expert.Scan(true);
            UpdateForm(EUpdateMode.Analysis);
        }

        private void barButtonConvMetastock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveTable("MetaStock");
        }

        private void barButtonConvCSV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveTable("CSV Files");
        }

        private void barButtonConvAccess_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveTable("MS Access");
        }

        private void barButtonConvMSSQL_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveTable("SQL Server");
        }

        private void barButtonConvOracle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveTable("Oracle");
        }

        /// <summary>
        /// Copies the current table into a target chosen by the user in the given format.
        /// OpenServer must return 1 for the format to be supported.
        /// </summary>
        private void SaveTable(string sSaveFormat)
        {
            if (Core.Data.OpenServer(sSaveFormat) != 1)
            {
                Global.ShowMessage(this, "Format not supported!");
                return;
            }
            
            string dbTo = Core.Data.OpenDatabase(this, sSaveFormat);
            // A null or empty target means the user cancelled, and nothing is written.
            if (dbTo != null && dbTo.Length > 0)
            {
                int res = 0;
                FormWait frmWait = new FormWait();
                frmWait.Caption = "Writing data to '" + dbTo + "'";
                frmWait.Update();

                try
                {
                    // CopyTable returns 1 on success. An exception is logged and leaves res at 0,
                    // so the error message is shown, and the wait form is disposed in either case.
                    res = Core.Data.CopyTable(mServer, mDB, mTable, sSaveFormat, dbTo, mTable);
                }
                catch (Exception x)
                {
                    Debug.Log(x);
                }

                frmWait.Hide();
                frmWait.Dispose();
                frmWait = null;

                if (res != 1)
                    Global.ShowMessage(this, "Error saving data!");
            }
        }

        #region Export

        private void barButtonExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string fileName = SelectFile("Microsoft Excel (*.xls)|*.xls");
            if (fileName != null && fileName.Length > 0 && this.ActiveMdiChild != null)
            {
                // The active child is cast to IFusionForm, so it must implement that interface for
                // the export to run.
                IFusionForm frm = (IFusionForm)this.ActiveMdiChild;
                frm.SaveAsExcel(fileName);
            }
        }

        private void barButtonWord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string fileName = SelectFile("Microsoft Word (*.rtf)|*.rtf");
            if (fileName != null && fileName.Length > 0 && this.ActiveMdiChild != null)
            {
                IFusionForm frm = (IFusionForm)this.ActiveMdiChild;
                frm.SaveAsWord(fileName);
            }
        }

        private void barButtonPDF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string fileName = SelectFile("Adobe Acrobat (*.pdf)|*.pdf");
            if (fileName != null && fileName.Length > 0 && this.ActiveMdiChild != null)
            {
                IFusionForm frm = (IFusionForm)this.ActiveMdiChild;
                frm.SaveAsPDF(fileName);
            }
        }

        private void barButtonText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string fileName = SelectFile("Plain text (*.txt)|*.txt");
            if (fileName != null && fileName.Length > 0 && this.ActiveMdiChild != null)
            {
                IFusionForm frm = (IFusionForm)this.ActiveMdiChild;
                frm.SaveAsText(fileName);
            }
        }

        private void barButtonHTML_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string fileName = SelectFile("Web page (*.html)|*.html");
            if (fileName != null && fileName.Length > 0 && this.ActiveMdiChild != null)
            {
                IFusionForm frm = (IFusionForm)this.ActiveMdiChild;
                frm.SaveAsHTML(fileName);
            }
        }

        private void barButtonMHT_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string fileName = SelectFile("Web archive (*.mht)|*.mht");
            if (fileName != null && fileName.Length > 0 && this.ActiveMdiChild != null)
            {
                IFusionForm frm = (IFusionForm)this.ActiveMdiChild;
                frm.SaveAsMHT(fileName);
            }
        }

        private void barButtonImage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string fileName = SelectFile("Image (*.png)|*.png");
            if (fileName != null && fileName.Length > 0 && this.ActiveMdiChild != null)
            {
                IFusionForm frm = (IFusionForm)this.ActiveMdiChild;
                frm.SaveAsImage(fileName);
            }
        }
        
        /// <summary>
        /// Returns the chosen path, or null when the dialog is cancelled. CheckFileExists is false
        /// so a new file name is accepted. RestoreDirectory puts the working directory back after
        /// the dialog closes.
        /// </summary>
        public static string SelectFile(string filter)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = filter;
                dialog.FilterIndex = 1;
                dialog.CheckFileExists = false;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FileName;
                }
            }

            return null;
        }

        #endregion

        #region Trade

        /// <summary>
        /// Returns null for "[None]" or for a broker name that is not configured. Otherwise it
        /// returns the trading module of the broker's provider.
        /// </summary>
        public Trade.Module TradeEngine()
        {
            string broker = barComboBroker.EditValue.ToString();
            if (broker == "[None]") return null;
            Storage.Broker tradeBroker = Global.SFCore.Brokers.Item(broker);
            if (tradeBroker == null) return null;
            return Global.SFCore.Trading.GetModule(tradeBroker.Provider);
        }

        private void barButtonBrokerSetup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBrokers frm = new FormBrokers();
            // The dialog is modal, so connections and the trade ribbon are refreshed only after it
            // closes.
            frm.ShowDialog(this);
            frm.Dispose();
            RefreshConnections();
            UpdateRibbonTrade();
        }

        private void barButtonBrokerConnect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string broker = barComboBroker.EditValue.ToString();
            if (broker == "[None]") return;

            Storage.Broker tradeBroker = Global.SFCore.Brokers.Item(broker);
            if (tradeBroker == null) return;

            // check broker
            Trade.Module module = Global.SFCore.Trading.GetModule(tradeBroker.Provider);
            if (module == null) return;
            // Nothing is done while the module reports Disconnection.
            if (module.Status == Trade.Status.Disconnection) return;

            // login
            bool bLoginOK = false;
            // A login is attempted only from Disconnected. An already Connected module counts as
            // logged in, and any other status leaves bLoginOK false, which leads to the error
            // message.
            if (module.Status == Trade.Status.Disconnected)
            {
                // decode password
                string strPass = Crypt.Blowfish(tradeBroker.Password, "BROKER_PASSWORD_KEY_PLACEHOLDER", false);

                bLoginOK = Global.SFCore.Trading.Login(this, tradeBroker.Provider, 
                    tradeBroker.Login, strPass, tradeBroker.Param_1, tradeBroker.Param_2,
                    tradeBroker.Param_3, tradeBroker.Param_4, tradeBroker.Param_5);
            }
            else if (module.Status == Trade.Status.Connected)
            {
                bLoginOK = true;
            }

            // wait for connection to establish
            if (bLoginOK)
            {
                bool bConnect = false;

                // Polls the status up to 200 times, 100 ms apart, for about 20 seconds in all.
                // DoEvents keeps the window responsive during the wait.
                for (int i = 0; i < 200; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                    if (module.Status == Trade.Status.Connected)
                    {
                        bConnect = true;
                        break;
                    }
                }

                bLoginOK = bConnect;
            }

            // update ribbon
            EnableRibbonTrade(bLoginOK);
            SetBrokerConnectionStatus(module.Status);

            if (bLoginOK)
            {
                FormOrders frmOrd = this.FormMDI<FormOrders>();
                if (frmOrd != null)
                {
                    // update orders, accounts, and positions
                    frmOrd.UpdateForm(EUpdateMode.Table);
                }
            }
            else
            {
                string msg = Global.SFCore.Trading.Error;
                // Falls back to a generic text when the trading layer gives no error.
                if (msg.Length == 0) msg = "Unknown error during connection";
                Global.ShowMessage(msg, "Connection error");
            }
        }

        private void barButtonBrokerDisconnect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (barComboBroker.EditValue == null) return;

            string broker = barComboBroker.EditValue.ToString();
            if (broker == "[None]") return;

            Storage.Broker tradeBroker = Global.SFCore.Brokers.Item(broker);
            if (tradeBroker == null) return;

            Trade.Module module = Global.SFCore.Trading.GetModule(tradeBroker.Provider);
            if (module != null && module.Status != Trade.Status.Disconnected)
            {
                Global.SFCore.Trading.Logout(tradeBroker.Provider);
                // Blocks for one second after logout before the ribbon and the orders form are
                // refreshed and the module status is shown.
                Thread.Sleep(1000);

                EnableRibbonTrade(false);
                FormOrders frmOrd = this.FormMDI<FormOrders>();
                if (frmOrd != null)
                {
                    // update orders, accounts, and positions
                    frmOrd.UpdateForm(EUpdateMode.Table);
                }

                SetBrokerConnectionStatus(module.Status);
            }
        }

        #endregion
    }
}
