namespace CynoNo.Fusion.Studio
{
    partial class FormTable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gridTable = new DevExpress.XtraGrid.GridControl();
            this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.labelLastDate = new DevExpress.XtraEditors.LabelControl();
            this.labelFirstDate = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelPoints = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelExchange = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelSymbol = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelTable = new DevExpress.XtraEditors.LabelControl();
            DevExpress.XtraEditors.PanelControl panelMid = new DevExpress.XtraEditors.PanelControl();
            DevExpress.XtraGrid.Views.Grid.GridView gridViewAll = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(panelMid)).BeginInit();
            panelMid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMid
            // 
            panelMid.Controls.Add(this.gridTable);
            panelMid.Dock = System.Windows.Forms.DockStyle.Fill;
            panelMid.Location = new System.Drawing.Point(2, 68);
            panelMid.Name = "panelMid";
            panelMid.Size = new System.Drawing.Size(800, 289);
            panelMid.TabIndex = 2;
            panelMid.Text = "panelControl4";
            // 
            // gridTable
            // 
            this.gridTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTable.EmbeddedNavigator.Name = "";
            this.gridTable.Location = new System.Drawing.Point(2, 2);
            this.gridTable.MainView = this.gridViewTable;
            this.gridTable.Name = "gridTable";
            this.gridTable.Size = new System.Drawing.Size(796, 285);
            this.gridTable.TabIndex = 0;
            this.gridTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTable,
            gridViewAll});
            // 
            // gridViewTable
            // 
            this.gridViewTable.GridControl = this.gridTable;
            this.gridViewTable.Name = "gridViewTable";
            this.gridViewTable.OptionsBehavior.Editable = false;
            this.gridViewTable.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewTable.OptionsCustomization.AllowFilter = false;
            this.gridViewTable.OptionsCustomization.AllowGroup = false;
            this.gridViewTable.OptionsCustomization.AllowSort = false;
            this.gridViewTable.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewTable.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewTable.OptionsView.ColumnAutoWidth = false;
            this.gridViewTable.OptionsView.ShowGroupPanel = false;
            this.gridViewTable.OptionsView.ShowHorzLines = false;
            this.gridViewTable.OptionsView.ShowIndicator = false;
            // 
            // gridViewAll
            // 
            gridViewAll.GridControl = this.gridTable;
            gridViewAll.Name = "gridViewAll";
            gridViewAll.OptionsBehavior.Editable = false;
            gridViewAll.OptionsCustomization.AllowColumnMoving = false;
            gridViewAll.OptionsCustomization.AllowFilter = false;
            gridViewAll.OptionsCustomization.AllowGroup = false;
            gridViewAll.OptionsCustomization.AllowSort = false;
            gridViewAll.OptionsLayout.Columns.AddNewColumns = false;
            gridViewAll.OptionsLayout.Columns.RemoveOldColumns = false;
            gridViewAll.OptionsView.ShowFooter = true;
            gridViewAll.OptionsView.ShowGroupPanel = false;
            gridViewAll.OptionsView.ShowHorzLines = false;
            gridViewAll.OptionsView.ShowIndicator = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(panelMid);
            this.panelControl1.Controls.Add(this.panelBottom);
            this.panelControl1.Controls.Add(this.panelTop);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(804, 376);
            this.panelControl1.TabIndex = 0;
            this.panelControl1.Text = "panelMain";
            // 
            // panelBottom
            // 
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(2, 357);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(800, 17);
            this.panelBottom.TabIndex = 1;
            this.panelBottom.Text = "panelControl3";
            this.panelBottom.Visible = false;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelLastDate);
            this.panelTop.Controls.Add(this.labelFirstDate);
            this.panelTop.Controls.Add(this.labelControl5);
            this.panelTop.Controls.Add(this.labelControl4);
            this.panelTop.Controls.Add(this.labelPoints);
            this.panelTop.Controls.Add(this.labelControl3);
            this.panelTop.Controls.Add(this.labelExchange);
            this.panelTop.Controls.Add(this.labelControl1);
            this.panelTop.Controls.Add(this.labelSymbol);
            this.panelTop.Controls.Add(this.labelControl2);
            this.panelTop.Controls.Add(this.labelTable);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(2, 2);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(800, 66);
            this.panelTop.TabIndex = 0;
            this.panelTop.Text = "panelControl2";
            // 
            // labelLastDate
            // 
            this.labelLastDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelLastDate.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelLastDate.Appearance.Options.UseFont = true;
            this.labelLastDate.Appearance.Options.UseForeColor = true;
            this.labelLastDate.Location = new System.Drawing.Point(765, 41);
            this.labelLastDate.Name = "labelLastDate";
            this.labelLastDate.Size = new System.Drawing.Size(134, 16);
            this.labelLastDate.TabIndex = 20;
            this.labelLastDate.Text = "0000.00.00 00:00:00";
            // 
            // labelFirstDate
            // 
            this.labelFirstDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelFirstDate.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelFirstDate.Appearance.Options.UseFont = true;
            this.labelFirstDate.Appearance.Options.UseForeColor = true;
            this.labelFirstDate.Location = new System.Drawing.Point(539, 41);
            this.labelFirstDate.Name = "labelFirstDate";
            this.labelFirstDate.Size = new System.Drawing.Size(159, 16);
            this.labelFirstDate.TabIndex = 19;
            this.labelFirstDate.Text = "0000.00.00 00:00:00 AM";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Location = new System.Drawing.Point(731, 41);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(28, 16);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "Last:";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(503, 41);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(30, 16);
            this.labelControl4.TabIndex = 17;
            this.labelControl4.Text = "First:";
            // 
            // labelPoints
            // 
            this.labelPoints.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelPoints.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelPoints.Appearance.Options.UseFont = true;
            this.labelPoints.Appearance.Options.UseForeColor = true;
            this.labelPoints.Location = new System.Drawing.Point(432, 41);
            this.labelPoints.Name = "labelPoints";
            this.labelPoints.Size = new System.Drawing.Size(40, 16);
            this.labelPoints.TabIndex = 16;
            this.labelPoints.Text = "00000";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(387, 41);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(39, 16);
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = "Points:";
            // 
            // labelExchange
            // 
            this.labelExchange.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelExchange.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelExchange.Appearance.Options.UseFont = true;
            this.labelExchange.Appearance.Options.UseForeColor = true;
            this.labelExchange.Location = new System.Drawing.Point(256, 41);
            this.labelExchange.Name = "labelExchange";
            this.labelExchange.Size = new System.Drawing.Size(61, 16);
            this.labelExchange.TabIndex = 14;
            this.labelExchange.Text = "Exchange";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(191, 41);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(59, 16);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "Exchange:";
            // 
            // labelSymbol
            // 
            this.labelSymbol.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelSymbol.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelSymbol.Appearance.Options.UseFont = true;
            this.labelSymbol.Appearance.Options.UseForeColor = true;
            this.labelSymbol.Location = new System.Drawing.Point(63, 41);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new System.Drawing.Size(46, 16);
            this.labelSymbol.TabIndex = 12;
            this.labelSymbol.Text = "Symbol";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(10, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(47, 16);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Symbol:";
            // 
            // labelTable
            // 
            this.labelTable.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelTable.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelTable.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelTable.Appearance.Options.UseBackColor = true;
            this.labelTable.Appearance.Options.UseFont = true;
            this.labelTable.Appearance.Options.UseForeColor = true;
            this.labelTable.Location = new System.Drawing.Point(10, 10);
            this.labelTable.Name = "labelTable";
            this.labelTable.Size = new System.Drawing.Size(57, 25);
            this.labelTable.TabIndex = 7;
            this.labelTable.Text = "Table";
            // 
            // FormTable
            // 
            this.ClientSize = new System.Drawing.Size(804, 376);
            this.Controls.Add(this.panelControl1);
            this.Name = "FormTable";
            this.Text = "Table";
            this.Load += new System.EventHandler(this.FormTable_Load);
            ((System.ComponentModel.ISupportInitialize)(panelMid)).EndInit();
            panelMid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraGrid.GridControl gridTable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
        private DevExpress.XtraEditors.LabelControl labelTable;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelExchange;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelSymbol;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelPoints;
        private DevExpress.XtraEditors.LabelControl labelLastDate;
        private DevExpress.XtraEditors.LabelControl labelFirstDate;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
