namespace CynoNo.Fusion.Studio
{
    partial class FormTradeScript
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTradeScript));
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.splitStrategies = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelStrategyList = new DevExpress.XtraEditors.PanelControl();
            this.listStrategies = new DevExpress.XtraEditors.ListBoxControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRename = new DevExpress.XtraEditors.SimpleButton();
            this.splitStrategy = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelStrategyEdit = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.controlScriptBuy = new CynoNo.Fusion.Studio.ControlTradeScript();
            this.controlScriptSell = new CynoNo.Fusion.Studio.ControlTradeScript();
            this.controlScriptExitLong = new CynoNo.Fusion.Studio.ControlTradeScript();
            this.controlScriptExitShort = new CynoNo.Fusion.Studio.ControlTradeScript();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.buttonValidate = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelStrategyName = new DevExpress.XtraEditors.LabelControl();
            this.panelPerformance = new DevExpress.XtraEditors.PanelControl();
            this.splitReport = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitGuide = new DevExpress.XtraEditors.SplitContainerControl();
            this.listFunctions = new DevExpress.XtraEditors.ListBoxControl();
            this.editFunctionInfo = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.buttonPasteFunction = new DevExpress.XtraEditors.SimpleButton();
            this.buttonGuide = new DevExpress.XtraEditors.SimpleButton();
            this.editReport = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.threadValidate = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitStrategies)).BeginInit();
            this.splitStrategies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelStrategyList)).BeginInit();
            this.panelStrategyList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listStrategies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitStrategy)).BeginInit();
            this.splitStrategy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelStrategyEdit)).BeginInit();
            this.panelStrategyEdit.SuspendLayout();
            this.tableLayoutMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPerformance)).BeginInit();
            this.panelPerformance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitReport)).BeginInit();
            this.splitReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitGuide)).BeginInit();
            this.splitGuide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFunctionInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelControl2);
            this.panelTop.Controls.Add(this.labelControl1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1040, 89);
            this.panelTop.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl2.Location = new System.Drawing.Point(12, 43);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(753, 32);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = resources.GetString("labelControl2.Text");
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(369, 25);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Trading Script Editor and Organizer";
            // 
            // splitStrategies
            // 
            this.splitStrategies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitStrategies.Location = new System.Drawing.Point(0, 89);
            this.splitStrategies.Name = "splitStrategies";
            this.splitStrategies.Panel1.Controls.Add(this.panelStrategyList);
            this.splitStrategies.Panel1.Text = "Panel1";
            this.splitStrategies.Panel2.Controls.Add(this.splitStrategy);
            this.splitStrategies.Panel2.Text = "Panel2";
            this.splitStrategies.Size = new System.Drawing.Size(1040, 435);
            this.splitStrategies.SplitterPosition = 289;
            this.splitStrategies.TabIndex = 3;
            this.splitStrategies.Text = "splitContainerControl1";
            // 
            // panelStrategyList
            // 
            this.panelStrategyList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelStrategyList.Controls.Add(this.listStrategies);
            this.panelStrategyList.Controls.Add(this.panelControl2);
            this.panelStrategyList.Controls.Add(this.panelControl1);
            this.panelStrategyList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStrategyList.Location = new System.Drawing.Point(0, 0);
            this.panelStrategyList.Name = "panelStrategyList";
            this.panelStrategyList.Size = new System.Drawing.Size(289, 435);
            this.panelStrategyList.TabIndex = 0;
            // 
            // listStrategies
            // 
            this.listStrategies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listStrategies.Location = new System.Drawing.Point(0, 36);
            this.listStrategies.Name = "listStrategies";
            this.listStrategies.Size = new System.Drawing.Size(289, 348);
            this.listStrategies.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listStrategies.TabIndex = 1;
            this.listStrategies.SelectedIndexChanged += new System.EventHandler(this.listStrategies_SelectedIndexChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl4);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(289, 36);
            this.panelControl2.TabIndex = 5;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelControl4.Location = new System.Drawing.Point(12, 6);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(132, 19);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "Strategy Library";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.buttonAdd);
            this.panelControl1.Controls.Add(this.buttonRemove);
            this.panelControl1.Controls.Add(this.buttonRename);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 384);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(289, 51);
            this.panelControl1.TabIndex = 4;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.Image = global::CynoNo.Fusion.Studio.Properties.Resources.add2;
            this.buttonAdd.Location = new System.Drawing.Point(12, 16);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(78, 23);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemove.Image = global::CynoNo.Fusion.Studio.Properties.Resources.delete2;
            this.buttonRemove.Location = new System.Drawing.Point(196, 16);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(78, 23);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonRename
            // 
            this.buttonRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRename.Image = global::CynoNo.Fusion.Studio.Properties.Resources.document_text_16;
            this.buttonRename.Location = new System.Drawing.Point(105, 16);
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Size = new System.Drawing.Size(76, 23);
            this.buttonRename.TabIndex = 1;
            this.buttonRename.Text = "Rename";
            this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
            // 
            // splitStrategy
            // 
            this.splitStrategy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitStrategy.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitStrategy.Location = new System.Drawing.Point(0, 0);
            this.splitStrategy.Name = "splitStrategy";
            this.splitStrategy.Panel1.Controls.Add(this.panelStrategyEdit);
            this.splitStrategy.Panel1.Text = "Panel1";
            this.splitStrategy.Panel2.Controls.Add(this.panelPerformance);
            this.splitStrategy.Panel2.Text = "Panel2";
            this.splitStrategy.Size = new System.Drawing.Size(746, 435);
            this.splitStrategy.SplitterPosition = 475;
            this.splitStrategy.TabIndex = 0;
            this.splitStrategy.Text = "splitContainerControl1";
            // 
            // panelStrategyEdit
            // 
            this.panelStrategyEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelStrategyEdit.Controls.Add(this.tableLayoutMain);
            this.panelStrategyEdit.Controls.Add(this.panelControl4);
            this.panelStrategyEdit.Controls.Add(this.panelControl3);
            this.panelStrategyEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStrategyEdit.Location = new System.Drawing.Point(0, 0);
            this.panelStrategyEdit.Name = "panelStrategyEdit";
            this.panelStrategyEdit.Size = new System.Drawing.Size(475, 435);
            this.panelStrategyEdit.TabIndex = 0;
            // 
            // tableLayoutMain
            // 
            this.tableLayoutMain.ColumnCount = 1;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 1;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutMain.Size = new System.Drawing.Size(475, 362);
            this.tableLayoutMain.TabIndex = 8;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.controlScriptBuy, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.controlScriptSell, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.controlScriptExitLong, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.controlScriptExitShort, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(469, 356);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // controlScriptBuy
            // 
            this.controlScriptBuy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlScriptBuy.Location = new System.Drawing.Point(3, 3);
            this.controlScriptBuy.Name = "controlScriptBuy";
            this.controlScriptBuy.Script = "";
            this.controlScriptBuy.Size = new System.Drawing.Size(228, 172);
            this.controlScriptBuy.TabIndex = 0;
            this.controlScriptBuy.Title = "Buy Script";
            // 
            // controlScriptSell
            // 
            this.controlScriptSell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlScriptSell.Location = new System.Drawing.Point(3, 181);
            this.controlScriptSell.Name = "controlScriptSell";
            this.controlScriptSell.Script = "";
            this.controlScriptSell.Size = new System.Drawing.Size(228, 172);
            this.controlScriptSell.TabIndex = 2;
            this.controlScriptSell.Title = "Sell Script";
            // 
            // controlScriptExitLong
            // 
            this.controlScriptExitLong.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlScriptExitLong.Location = new System.Drawing.Point(237, 3);
            this.controlScriptExitLong.Name = "controlScriptExitLong";
            this.controlScriptExitLong.Script = "";
            this.controlScriptExitLong.Size = new System.Drawing.Size(229, 172);
            this.controlScriptExitLong.TabIndex = 1;
            this.controlScriptExitLong.Title = "Exit Long Script";
            // 
            // controlScriptExitShort
            // 
            this.controlScriptExitShort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlScriptExitShort.Location = new System.Drawing.Point(237, 181);
            this.controlScriptExitShort.Name = "controlScriptExitShort";
            this.controlScriptExitShort.Script = "";
            this.controlScriptExitShort.Size = new System.Drawing.Size(229, 172);
            this.controlScriptExitShort.TabIndex = 3;
            this.controlScriptExitShort.Title = "Exit Short Script";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.labelStatus);
            this.panelControl4.Controls.Add(this.buttonSave);
            this.panelControl4.Controls.Add(this.labelControl5);
            this.panelControl4.Controls.Add(this.buttonValidate);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl4.Location = new System.Drawing.Point(0, 392);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(475, 43);
            this.panelControl4.TabIndex = 7;
            // 
            // labelStatus
            // 
            this.labelStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStatus.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelStatus.Location = new System.Drawing.Point(149, 12);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(31, 16);
            this.labelStatus.TabIndex = 12;
            this.labelStatus.Text = "Valid";
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Image = global::CynoNo.Fusion.Studio.Properties.Resources.disk_blue;
            this.buttonSave.Location = new System.Drawing.Point(381, 8);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(78, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl5.Location = new System.Drawing.Point(102, 12);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(41, 16);
            this.labelControl5.TabIndex = 10;
            this.labelControl5.Text = "Status:";
            // 
            // buttonValidate
            // 
            this.buttonValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonValidate.Image = global::CynoNo.Fusion.Studio.Properties.Resources.check2;
            this.buttonValidate.Location = new System.Drawing.Point(13, 8);
            this.buttonValidate.Name = "buttonValidate";
            this.buttonValidate.Size = new System.Drawing.Size(76, 23);
            this.buttonValidate.TabIndex = 0;
            this.buttonValidate.Text = "Validate";
            this.buttonValidate.Click += new System.EventHandler(this.buttonValidate_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.labelStrategyName);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(475, 30);
            this.panelControl3.TabIndex = 6;
            // 
            // labelStrategyName
            // 
            this.labelStrategyName.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelStrategyName.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelStrategyName.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelStrategyName.Location = new System.Drawing.Point(12, 6);
            this.labelStrategyName.Name = "labelStrategyName";
            this.labelStrategyName.Size = new System.Drawing.Size(122, 19);
            this.labelStrategyName.TabIndex = 14;
            this.labelStrategyName.Text = "Strategy Name";
            // 
            // panelPerformance
            // 
            this.panelPerformance.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPerformance.Controls.Add(this.splitReport);
            this.panelPerformance.Controls.Add(this.panelControl5);
            this.panelPerformance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPerformance.Location = new System.Drawing.Point(0, 0);
            this.panelPerformance.Name = "panelPerformance";
            this.panelPerformance.Size = new System.Drawing.Size(266, 435);
            this.panelPerformance.TabIndex = 0;
            // 
            // splitReport
            // 
            this.splitReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitReport.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitReport.Horizontal = false;
            this.splitReport.Location = new System.Drawing.Point(0, 36);
            this.splitReport.Name = "splitReport";
            this.splitReport.Panel1.Controls.Add(this.splitGuide);
            this.splitReport.Panel1.Text = "Panel1";
            this.splitReport.Panel2.Controls.Add(this.editReport);
            this.splitReport.Panel2.Controls.Add(this.panelControl6);
            this.splitReport.Panel2.Controls.Add(this.panelControl7);
            this.splitReport.Panel2.Text = "Panel2";
            this.splitReport.Size = new System.Drawing.Size(266, 399);
            this.splitReport.SplitterPosition = 175;
            this.splitReport.TabIndex = 9;
            this.splitReport.Text = "splitReport";
            // 
            // splitGuide
            // 
            this.splitGuide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitGuide.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitGuide.Horizontal = false;
            this.splitGuide.Location = new System.Drawing.Point(0, 0);
            this.splitGuide.Name = "splitGuide";
            this.splitGuide.Panel1.Controls.Add(this.listFunctions);
            this.splitGuide.Panel1.Text = "Panel1";
            this.splitGuide.Panel2.Controls.Add(this.editFunctionInfo);
            this.splitGuide.Panel2.Controls.Add(this.panelControl8);
            this.splitGuide.Panel2.Text = "Panel2";
            this.splitGuide.Size = new System.Drawing.Size(266, 219);
            this.splitGuide.SplitterPosition = 160;
            this.splitGuide.TabIndex = 0;
            this.splitGuide.Text = "splitGuide";
            // 
            // listFunctions
            // 
            this.listFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listFunctions.Location = new System.Drawing.Point(0, 0);
            this.listFunctions.Name = "listFunctions";
            this.listFunctions.Size = new System.Drawing.Size(266, 54);
            this.listFunctions.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listFunctions.TabIndex = 2;
            this.listFunctions.SelectedIndexChanged += new System.EventHandler(this.listFunctions_SelectedIndexChanged);
            // 
            // editFunctionInfo
            // 
            this.editFunctionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editFunctionInfo.Location = new System.Drawing.Point(0, 0);
            this.editFunctionInfo.Name = "editFunctionInfo";
            this.editFunctionInfo.Properties.ReadOnly = true;
            this.editFunctionInfo.Size = new System.Drawing.Size(266, 109);
            this.editFunctionInfo.TabIndex = 14;
            // 
            // panelControl8
            // 
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.buttonPasteFunction);
            this.panelControl8.Controls.Add(this.buttonGuide);
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl8.Location = new System.Drawing.Point(0, 109);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(266, 51);
            this.panelControl8.TabIndex = 13;
            // 
            // buttonPasteFunction
            // 
            this.buttonPasteFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPasteFunction.Image = global::CynoNo.Fusion.Studio.Properties.Resources.add2;
            this.buttonPasteFunction.Location = new System.Drawing.Point(13, 14);
            this.buttonPasteFunction.Name = "buttonPasteFunction";
            this.buttonPasteFunction.Size = new System.Drawing.Size(120, 23);
            this.buttonPasteFunction.TabIndex = 1;
            this.buttonPasteFunction.Text = "Paste into script";
            this.buttonPasteFunction.Click += new System.EventHandler(this.buttonPasteFunction_Click);
            // 
            // buttonGuide
            // 
            this.buttonGuide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGuide.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            this.buttonGuide.Location = new System.Drawing.Point(128, 14);
            this.buttonGuide.Name = "buttonGuide";
            this.buttonGuide.Size = new System.Drawing.Size(122, 23);
            this.buttonGuide.TabIndex = 2;
            this.buttonGuide.Text = "Syntax guide";
            this.buttonGuide.Click += new System.EventHandler(this.buttonGuide_Click);
            // 
            // editReport
            // 
            this.editReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editReport.Location = new System.Drawing.Point(0, 36);
            this.editReport.Name = "editReport";
            this.editReport.Properties.ReadOnly = true;
            this.editReport.Size = new System.Drawing.Size(266, 88);
            this.editReport.TabIndex = 13;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl6.Location = new System.Drawing.Point(0, 124);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(266, 51);
            this.panelControl6.TabIndex = 12;
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.labelControl6);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl7.Location = new System.Drawing.Point(0, 0);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(266, 36);
            this.panelControl7.TabIndex = 10;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelControl6.Location = new System.Drawing.Point(12, 6);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(134, 19);
            this.labelControl6.TabIndex = 14;
            this.labelControl6.Text = "Vlidation Report";
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.labelControl3);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(266, 36);
            this.panelControl5.TabIndex = 6;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelControl3.Location = new System.Drawing.Point(12, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(121, 19);
            this.labelControl3.TabIndex = 14;
            this.labelControl3.Text = "Function Guide";
            // 
            // threadValidate
            // 
            this.threadValidate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.threadValidate_DoWork);
            this.threadValidate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.threadValidate_RunWorkerCompleted);
            // 
            // FormTradeScript
            // 
            this.ClientSize = new System.Drawing.Size(1040, 524);
            this.Controls.Add(this.splitStrategies);
            this.Controls.Add(this.panelTop);
            this.Name = "FormTradeScript";
            this.Text = "Trading strategies";
            this.Load += new System.EventHandler(this.FormTradeScript_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitStrategies)).EndInit();
            this.splitStrategies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelStrategyList)).EndInit();
            this.panelStrategyList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listStrategies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitStrategy)).EndInit();
            this.splitStrategy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelStrategyEdit)).EndInit();
            this.panelStrategyEdit.ResumeLayout(false);
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPerformance)).EndInit();
            this.panelPerformance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitReport)).EndInit();
            this.splitReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitGuide)).EndInit();
            this.splitGuide.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFunctionInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitStrategies;
        private DevExpress.XtraEditors.SplitContainerControl splitStrategy;
        private DevExpress.XtraEditors.PanelControl panelStrategyList;
        private DevExpress.XtraEditors.PanelControl panelStrategyEdit;
        private DevExpress.XtraEditors.PanelControl panelPerformance;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonRemove;
        private DevExpress.XtraEditors.SimpleButton buttonRename;
        private DevExpress.XtraEditors.SimpleButton buttonAdd;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SimpleButton buttonSave;
        private DevExpress.XtraEditors.SimpleButton buttonGuide;
        private DevExpress.XtraEditors.SimpleButton buttonValidate;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelStrategyName;
        private DevExpress.XtraEditors.ListBoxControl listStrategies;
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ControlTradeScript controlScriptBuy;
        private ControlTradeScript controlScriptSell;
        private ControlTradeScript controlScriptExitLong;
        private ControlTradeScript controlScriptExitShort;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SplitContainerControl splitReport;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SplitContainerControl splitGuide;
        private DevExpress.XtraEditors.ListBoxControl listFunctions;
        private DevExpress.XtraEditors.MemoEdit editReport;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.MemoEdit editFunctionInfo;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.SimpleButton buttonPasteFunction;
        private System.ComponentModel.BackgroundWorker threadValidate;
    }
}
