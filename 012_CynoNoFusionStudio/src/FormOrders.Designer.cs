namespace CynoNo.Fusion.Studio
{
	partial class FormOrders
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.components = new System.ComponentModel.Container();
			this.gridTable = new DevExpress.XtraGrid.GridControl();
			this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panelTop = new DevExpress.XtraEditors.PanelControl();
			this.labelLastDate = new DevExpress.XtraEditors.LabelControl();
			this.labelFirstDate = new DevExpress.XtraEditors.LabelControl();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelStatus = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelConnection = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelTable = new DevExpress.XtraEditors.LabelControl();
			this.timerUpdateOrders = new System.Windows.Forms.Timer(this.components);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			DevExpress.XtraGrid.Views.Grid.GridView gridViewAll = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(gridViewAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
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
			// gridTable
			// 
			this.gridTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridTable.Location = new System.Drawing.Point(0, 66);
			this.gridTable.MainView = this.gridViewTable;
			this.gridTable.Name = "gridTable";
			this.gridTable.Size = new System.Drawing.Size(917, 361);
			this.gridTable.TabIndex = 7;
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
			// panelTop
			// 
			this.panelTop.Controls.Add(this.labelLastDate);
			this.panelTop.Controls.Add(this.labelFirstDate);
			this.panelTop.Controls.Add(this.labelControl5);
			this.panelTop.Controls.Add(this.labelControl4);
			this.panelTop.Controls.Add(this.labelStatus);
			this.panelTop.Controls.Add(this.labelControl1);
			this.panelTop.Controls.Add(this.labelConnection);
			this.panelTop.Controls.Add(this.labelControl2);
			this.panelTop.Controls.Add(this.labelTable);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(917, 66);
			this.panelTop.TabIndex = 4;
			// 
			// labelLastDate
			// 
			this.labelLastDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelLastDate.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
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
			this.labelControl4.Location = new System.Drawing.Point(503, 41);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(30, 16);
			this.labelControl4.TabIndex = 17;
			this.labelControl4.Text = "First:";
			// 
			// labelStatus
			// 
			this.labelStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelStatus.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.labelStatus.Location = new System.Drawing.Point(364, 41);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(87, 16);
			this.labelStatus.TabIndex = 14;
			this.labelStatus.Text = "Disconnected";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.labelControl1.Location = new System.Drawing.Point(317, 41);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(41, 16);
			this.labelControl1.TabIndex = 13;
			this.labelControl1.Text = "Status:";
			// 
			// labelConnection
			// 
			this.labelConnection.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelConnection.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.labelConnection.Location = new System.Drawing.Point(84, 41);
			this.labelConnection.Name = "labelConnection";
			this.labelConnection.Size = new System.Drawing.Size(32, 16);
			this.labelConnection.TabIndex = 12;
			this.labelConnection.Text = "None";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
			this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.labelControl2.Location = new System.Drawing.Point(10, 41);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(68, 16);
			this.labelControl2.TabIndex = 10;
			this.labelControl2.Text = "Connection:";
			// 
			// labelTable
			// 
			this.labelTable.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelTable.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.labelTable.Appearance.ForeColor = System.Drawing.Color.SlateGray;
			this.labelTable.Location = new System.Drawing.Point(10, 10);
			this.labelTable.Name = "labelTable";
			this.labelTable.Size = new System.Drawing.Size(156, 25);
			this.labelTable.TabIndex = 7;
			this.labelTable.Text = "Trading Orders";
			// 
			// timerUpdateOrders
			// 
			this.timerUpdateOrders.Interval = 1000;
			this.timerUpdateOrders.Tick += new System.EventHandler(this.timerUpdateOrders_Tick);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.buttonCancel);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.Location = new System.Drawing.Point(0, 427);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(917, 51);
			this.panelControl1.TabIndex = 6;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Image = global::CynoNo.Fusion.Studio.Properties.Resources.delete2;
			this.buttonCancel.Location = new System.Drawing.Point(779, 16);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(120, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel order";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormOrders
			// 
			this.ClientSize = new System.Drawing.Size(917, 478);
			this.Controls.Add(this.gridTable);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelTop);
			this.Name = "FormOrders";
			this.Text = "Order Book";
			this.Activated += new System.EventHandler(this.FormTrade_Activated);
			this.Load += new System.EventHandler(this.FormOrders_Load);
			((System.ComponentModel.ISupportInitialize)(gridViewAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl panelTop;
		private DevExpress.XtraEditors.LabelControl labelLastDate;
		private DevExpress.XtraEditors.LabelControl labelFirstDate;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelStatus;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelConnection;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelTable;
		private System.Windows.Forms.Timer timerUpdateOrders;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;
		private DevExpress.XtraGrid.GridControl gridTable;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
	}
}
