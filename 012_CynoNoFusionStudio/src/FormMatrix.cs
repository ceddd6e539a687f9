/*
 * Builds a square affinity matrix over the portfolio's favorite symbols and shows it in a
 * read-only grid, with one row and one column per symbol. When the form is shown, the measure
 * names are loaded into the combo and a one-second timer starts; its tick calls the same handler
 * as Refresh, and FillData switches the timer off, so the first fill runs once after the form
 * opens. RadarData loads closing prices for every pair of symbols, smooths, differences and
 * normalizes them, then scores each pair with the chosen measure. The largest absolute score is
 * kept in dMaxCorr, which the cell painter reads to color each cell relative to it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Xml.XPath;
using System.Xml.Serialization;
using CynoNo.Util;
using CynoNo.Util.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using Symbol = CynoNo.Fusion.Studio.Storage.Symbol;

namespace CynoNo.Fusion.Studio
{
    public class FormMatrix : XtraForm, IFusionForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl gridTable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton buttonRefresh;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Fires once after the form is shown. Its Tick handler is buttonRefresh_Click, and
        /// FillData turns the timer off again.
        /// </summary>
        private System.Windows.Forms.Timer timerMatrix;
        private CynoNo.Core.Bars Bars = null;
        private DevExpress.XtraEditors.SpinEdit spinPeriod;
        private DevExpress.XtraEditors.ComboBoxEdit comboBaseAlg;
        /// <summary>
        /// Palette strip in the header. Its Spectrum method turns a cell's text and dMaxCorr into
        /// the cell's background color.
        /// </summary>
        private ControlPalette controlColors;

        public FormMatrix()
        {
            InitializeComponent();
            // The grid stays empty until the first timer tick or a Refresh click.
            gridTable.DataSource = null;
        }

        /// <summary>
        /// Post data to grid
        /// </summary>
        public bool FillData()
        {
            // Turning the timer off first makes the first automatic fill happen once only. Later
            // fills come from Refresh, UpdateForm or the context actions.
            timerMatrix.Enabled = false;

            FormMain main = (FormMain)ParentForm;

            try
            {
                // Assigning a new table replaces the old one. PopulateColumns then rebuilds the
                // columns, because the set of favorites may have changed since the last fill.
                gridTable.DataSource = RadarData();
                gridTable.DefaultView.PopulateColumns();
                gridViewTable.BestFitColumns();
            }
            catch (Exception x)
            {
                // On failure the error is logged and the progress display is cleared. FillData
                // then returns false, so UpdateForm reports failure to its caller.
                Debug.Log(x);
                if (main != null)
                    main.ShowProgress("", -1);
                return false;
            }

            if (main != null)
                main.ShowProgress("", -1);

            return true;
        }

        /// <summary>
        /// The display names offered in the measure combo. The selected text is passed unchanged to
        /// Analysis.Test to choose the calculation.
        /// </summary>
        string[] CorrAlgs = new string[]
        {
            "Correlation",              // 0
            "Correlation Radius",       // 1
            "Kendall Rank Correlation",  // 2
            "Normal Absolute Difference",//3
            "Asymmetry",                // 4
            "Excess",                   // 5
            "Kruskal-Wallis",           // 6
            "Friedman Test",            // 7
            "Hurst Coefficient",        // 8
            "H parameter",              // 9
        };

        /// <summary>
        /// Largest absolute score from the last RadarData run. For example, scores of -0.8 and 0.5
        /// give 0.8. It is reset at the start of each fill and read by
        /// gridViewTable_CustomDrawCell.
        /// </summary>
        double dMaxCorr = 0;

        public DataTable RadarData()
        {
            FormMain main = (FormMain)ParentForm;

            // Default names
            DataTable tTable = new DataTable();

            // Get fav objects count
            int[] fsyms = Global.SFCore.Storage.Portfolio.Favorites.Symbols();
            int nsyms = 0;

            // Create columns
            tTable.BeginInit();
            // Only symbols with a non-empty name get a column. The first pass counts them so that
            // the progress percentages can be computed.
            CynoNo.Util.Data.Table.AddColumn(tTable, "Symbol", typeof(string), true);
            foreach (int sid in fsyms)
            {
                Storage.Symbol s = Global.SFCore.Storage.Portfolio.Symbol(sid);
                if (s != null)
                {
                    string sname = s.SymbolName;
                    if (sname != null && sname.Length > 0)
                    {
                        CynoNo.Util.Data.Table.AddColumn(tTable, sname, typeof(string), true);
                        nsyms++;
                    }
                }
            }
            tTable.EndInit();

            // With no usable favorites, the table returned has only the Symbol column and no rows.
            if (nsyms == 0)
                return tTable;

            // Make series
            int objects = nsyms;
            nsyms = 0;
            dMaxCorr = 0;

            string sAlgName = comboBaseAlg.EditValue.ToString();

            tTable.BeginLoadData();
            foreach (int sid1 in fsyms)
            {
                Storage.Symbol s1 = Global.SFCore.Storage.Portfolio.Symbol(sid1);
                if (s1 == null || s1.SymbolName == null || s1.SymbolName.Length == 0)
                    continue;

                string sValue1 = s1.Server;
                string sFolder1 = s1.Database;
                string sTable1 = s1.Table;
                int nPeriod1 = s1.Period;
                if (nPeriod1 <= 0) nPeriod1 = Global.Period(sValue1, sFolder1, sTable1);
                CynoNo.Core.Bars b1 = new CynoNo.Core.Bars(sValue1, sFolder1, sTable1, nPeriod1);
                b1.LoadAll();
                double[] ch1 = b1.CloseArray;

                // This is integer division with a post-increment, so the first row reports 0. With
                // 3 symbols the rows report 0, 33 and 66.
                int progress1 = 100 * nsyms++ / objects;

                string info1 = "Calculating correlations for symbol \"" + s1.SymbolName + "\"";
                main.ShowProgress(info1, progress1);

                DataRow tRow = tTable.NewRow();
                tRow["Symbol"] = s1.SymbolName;

                // Read once per row. The spin editor limits it to 1..100, and 1 means the raw
                // closing prices are used without smoothing.
                int nPeriod = Convert.ToInt32(spinPeriod.Text);

                // The inner loop also visits sid1 itself, so the diagonal holds each symbol's
                // score against itself. That score also counts toward dMaxCorr.
                foreach (int sid2 in fsyms)
                {
                    Storage.Symbol s2 = Global.SFCore.Storage.Portfolio.Symbol(sid2);
                    if (s2 == null || s2.SymbolName == null || s2.SymbolName.Length == 0)
                        continue;

                    string sValue2 = s2.Server;
                    string sFolder2 = s2.Database;
                    string sTable2 = s2.Table;
                    int nPeriod2 = s2.Period;
                    if (nPeriod2 <= 0) nPeriod2 = Global.Period(sValue2, sFolder2, sTable2);
                    // Symbol s2's bars are loaded again for every outer row, so n favorites cost n
                    // + n² bar loads.
                    CynoNo.Core.Bars b2 = new CynoNo.Core.Bars(sValue2, sFolder2, sTable2, nPeriod2);
                    b2.LoadAll();
                    double[] ch2 = b2.CloseArray;

                    // A pair with an empty price series is skipped, and its cell is left unset.
                    if (ch1.Length == 0 || ch2.Length == 0)
                        continue;

                    double[] series1 = ch1;
                    double[] series2 = ch2;

                    if (nPeriod > 1)
                    {
                        series1 = CynoNo.Util.Math.MovingAverage(ch1, nPeriod);
                        series2 = CynoNo.Util.Math.MovingAverage(ch2, nPeriod);
                    }

                    series1 = CynoNo.Util.Math.Diff(series1);
                    series2 = CynoNo.Util.Math.Diff(series2);

                    CynoNo.Util.Math.Normalize(ref series1);
                    CynoNo.Util.Math.Normalize(ref series2);

                    double corr = Analysis.Test(sAlgName, series1, series2);
                    // The score is stored as text with four decimals, so 0.123456 becomes
                    // "0.1235". The cell painter receives this string, not a number.
                    tRow[s2.SymbolName] = corr.ToString("F4");

                    double dCorr = System.Math.Abs(corr);
                    if (dCorr > dMaxCorr)
                        dMaxCorr = dCorr;
                }
                tTable.Rows.Add(tRow);
            }
            tTable.EndLoadData();

            main.ShowProgress("", -1);
            return tTable;
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            FillData();
        }

        private void FormMatrix_Shown(object sender, EventArgs e)
        {
            comboBaseAlg.Properties.Items.AddRange(CorrAlgs);
            timerMatrix.Enabled = true;
        }

        #region Color Scheme

        /// <summary>
        /// Paints every value cell with a color taken from its text and the current dMaxCorr. The
        /// Symbol column keeps its default look, and any exception during painting is swallowed.
        /// </summary>
        void gridViewTable_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (e.Column.FieldName == "Symbol")
                    return;

                string sValue = e.CellValue.ToString();

                e.Appearance.Options.UseBackColor = true;
                e.Appearance.BackColor = controlColors.Spectrum(sValue, dMaxCorr);
            }
            catch
            {
            }
        }

        #endregion

        #region Context menus

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // The focused grid row handle is passed as the index to Favorites.Remove. The
                // matrix is then rebuilt.
                int iRow = gridViewTable.FocusedRowHandle;
                Global.SFCore.Storage.Portfolio.Favorites.Remove(iRow);
                FillData();
            }
            catch (Exception x)
            {
                Debug.Log(x);
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            Global.SFCore.Storage.Portfolio.Favorites.Clear();
            FillData();
        }

        private void gridViewTable_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int iRow = gridViewTable.FocusedRowHandle;
                // Int32.MinValue is the grid's handle for "no valid row". A double-click with no
                // row focused does nothing.
                if (iRow == Int32.MinValue)
                    return;
                string symbol = gridViewTable.GetRowCellValue(iRow, "Symbol").ToString();
                FormMain main = (FormMain)ParentForm;
                // Opens the chart for the symbol named in the clicked row.
                main.ShowFormChart(symbol);
            }
            catch (Exception x)
            {
                Debug.Log(x);
            }
        }
        #endregion

        #region Boilerplate
        /// <summary>
        /// Update view
        /// </summary>
        public bool UpdateForm(EUpdateMode type)
        {
            // Show mode returns false without computing anything. Every other mode rebuilds the
            // matrix and returns FillData's result.
            if (type == EUpdateMode.Show)
                return false;
            return FillData();
        }

        /// <summary>
        /// Search form
        /// </summary>
        public bool SearchForm(string lookup)
        {
            return true;
        }

        /// <summary>
        /// Export to Word file
        /// </summary>
        public bool SaveAsWord(string sFile)
        {
            gridViewTable.ExportToRtf(sFile);
            return true;
        }

        /// <summary>
        /// Export to Excel file
        /// </summary>
        public bool SaveAsExcel(string sFile)
        {
            gridViewTable.ExportToXls(sFile);
            return true;
        }

        /// <summary>
        /// Export to Text file
        /// </summary>
        public bool SaveAsText(string sFile)
        {
            gridViewTable.ExportToText(sFile);
            return true;
        }

        /// <summary>
        /// Export to PDF file
        /// </summary>
        public bool SaveAsPDF(string sFile)
        {
            gridViewTable.ExportToPdf(sFile);
            return true;
        }

        /// <summary>
        /// Export to HTML file
        /// </summary>
        public bool SaveAsHTML(string sFile)
        {
            gridViewTable.ExportToHtml(sFile);
            return true;
        }

        /// <summary>
        /// Export to MHT file
        /// </summary>
        public bool SaveAsMHT(string sFile)
        {
            gridViewTable.ExportToMht(sFile);
            return true;
        }

        /// <summary>
        /// Export to image file (not supported)
        /// </summary>
        public bool SaveAsImage(string sFile)
        {
            // Image export only shows a message and still returns true.
            Global.ShowMessage(this, "Not supported");
            return true;
        }

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer stuff

        /// <summary>
        /// Designer layout. The header sits on top, with the grid filling the middle and the
        /// controls at the bottom. The measure combo defaults to "Correlation" and allows no
        /// typing. The period spinner runs 1..100 with whole numbers, and both the timer Tick and
        /// the Refresh button share one handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMatrix));
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.controlColors = new CynoNo.Fusion.Studio.ControlPalette();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.buttonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinPeriod = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBaseAlg = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gridTable = new DevExpress.XtraGrid.GridControl();
            this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.timerMatrix = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBaseAlg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.controlColors);
            this.panelTop.Controls.Add(this.labelControl20);
            this.panelTop.Controls.Add(this.labelControl1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(787, 116);
            this.panelTop.TabIndex = 2;
            this.panelTop.Text = "panelControl2";
            // 
            // controlColors
            // 
            this.controlColors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controlColors.Location = new System.Drawing.Point(12, 82);
            this.controlColors.Name = "controlColors";
            this.controlColors.Size = new System.Drawing.Size(763, 21);
            this.controlColors.TabIndex = 9;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl20.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl20.Appearance.Options.UseFont = true;
            this.labelControl20.Appearance.Options.UseForeColor = true;
            this.labelControl20.Location = new System.Drawing.Point(12, 43);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(970, 32);
            this.labelControl20.TabIndex = 8;
            this.labelControl20.Text = resources.GetString("labelControl20.Text");
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelControl1.Appearance.Options.UseBackColor = true;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(248, 25);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Portfolio Affinity Matrix";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.buttonRefresh);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.spinPeriod);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.comboBaseAlg);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 391);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(787, 47);
            this.panelControl1.TabIndex = 4;
            this.panelControl1.Text = "panelControl1";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefresh.Image = CynoNo.Fusion.Studio.Properties.Resources.refresh16;
            this.buttonRefresh.Location = new System.Drawing.Point(674, 15);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(101, 23);
            this.buttonRefresh.TabIndex = 12;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(491, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(101, 16);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "Smoothing period";
            // 
            // spinPeriod
            // 
            this.spinPeriod.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinPeriod.Location = new System.Drawing.Point(609, 15);
            this.spinPeriod.Name = "spinPeriod";
            this.spinPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinPeriod.Properties.IsFloatValue = false;
            this.spinPeriod.Properties.Mask.EditMask = "N00";
            this.spinPeriod.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinPeriod.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinPeriod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.spinPeriod.Size = new System.Drawing.Size(59, 20);
            this.spinPeriod.TabIndex = 10;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(12, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(134, 16);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "Mutual affinity measure";
            // 
            // comboBaseAlg
            // 
            this.comboBaseAlg.EditValue = "Correlation";
            this.comboBaseAlg.Location = new System.Drawing.Point(161, 15);
            this.comboBaseAlg.Name = "comboBaseAlg";
            this.comboBaseAlg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBaseAlg.Properties.DropDownRows = 20;
            this.comboBaseAlg.Properties.NullText = "Correlation";
            this.comboBaseAlg.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBaseAlg.Size = new System.Drawing.Size(284, 20);
            this.comboBaseAlg.TabIndex = 0;
            // 
            // gridTable
            // 
            this.gridTable.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridTable.EmbeddedNavigator
            // 
            this.gridTable.EmbeddedNavigator.Name = "";
            this.gridTable.Location = new System.Drawing.Point(0, 116);
            this.gridTable.MainView = this.gridViewTable;
            this.gridTable.Name = "gridTable";
            this.gridTable.Size = new System.Drawing.Size(787, 275);
            this.gridTable.TabIndex = 5;
            this.gridTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTable,
            this.gridView1});
            // 
            // gridViewTable
            // 
            this.gridViewTable.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
            this.gridViewTable.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewTable.Appearance.FocusedRow.BackColor = System.Drawing.Color.Transparent;
            this.gridViewTable.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewTable.GridControl = this.gridTable;
            this.gridViewTable.Name = "gridViewTable";
            this.gridViewTable.OptionsBehavior.Editable = false;
            this.gridViewTable.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewTable.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewTable.OptionsCustomization.AllowFilter = false;
            this.gridViewTable.OptionsCustomization.AllowGroup = false;
            this.gridViewTable.OptionsCustomization.AllowSort = false;
            this.gridViewTable.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewTable.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewTable.OptionsView.ColumnAutoWidth = false;
            this.gridViewTable.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTable.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewTable.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewTable.OptionsView.ShowGroupPanel = false;
            this.gridViewTable.OptionsView.ShowIndicator = false;
            this.gridViewTable.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewTable_CustomDrawCell);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridTable;
            this.gridView1.Name = "gridView1";
            // 
            // timerMatrix
            // 
            this.timerMatrix.Interval = 1000;
            this.timerMatrix.Tick += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // FormMatrix
            // 
            this.ClientSize = new System.Drawing.Size(787, 438);
            this.Controls.Add(this.gridTable);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelTop);
            this.Name = "FormMatrix";
            this.Text = "Affinity Matrix";
            this.Shown += new System.EventHandler(this.FormMatrix_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBaseAlg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
