namespace CynoNo.Fusion.Studio
{
    partial class FormAnalysis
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

        private void InitializeComponent()
        {
            this.gridTable = new DevExpress.XtraGrid.GridControl();
            this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Views.Grid.GridView gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
            this.SuspendLayout();
            // 
            // gridViewAll
            // 
            gridView2.GridControl = this.gridTable;
            gridView2.Name = "gridViewAll";
            gridView2.OptionsBehavior.Editable = false;
            gridView2.OptionsCustomization.AllowColumnMoving = false;
            gridView2.OptionsCustomization.AllowFilter = false;
            gridView2.OptionsCustomization.AllowGroup = false;
            gridView2.OptionsCustomization.AllowSort = false;
            gridView2.OptionsLayout.Columns.AddNewColumns = false;
            gridView2.OptionsLayout.Columns.RemoveOldColumns = false;
            gridView2.OptionsView.ShowFooter = true;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridView2.OptionsView.ShowHorzLines = false;
            gridView2.OptionsView.ShowIndicator = false;
            // 
            // gridTable
            // 
            this.gridTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTable.EmbeddedNavigator.Name = "";
            this.gridTable.Location = new System.Drawing.Point(0, 0);
            this.gridTable.MainView = this.gridViewTable;
            this.gridTable.Name = "gridTable";
            this.gridTable.Size = new System.Drawing.Size(631, 514);
            this.gridTable.TabIndex = 1;
            this.gridTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTable,
            gridView2});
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
            // FormAnalysis
            // 
            this.ClientSize = new System.Drawing.Size(631, 514);
            this.Controls.Add(this.gridTable);
            this.Name = "FormAnalysis";
            this.Text = "FormAnalysis";
            this.Shown += new System.EventHandler(this.FormAnalysis_Shown);
            this.Activated += new System.EventHandler(this.FormAnalysis_Activated);
            ((System.ComponentModel.ISupportInitialize)(gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl gridTable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
    }
}
