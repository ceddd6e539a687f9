namespace CynoNo.Fusion.Studio {

	public partial class FormMain  : DevExpress.XtraBars.Ribbon.RibbonForm {
		private void InitializeComponentPart4() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			DevExpress.Utils.SuperToolTip superToolTip65 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem65 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem65 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip66 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem66 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem66 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip67 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem67 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem67 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip68 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem68 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem68 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip69 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem69 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem69 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip70 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem70 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem70 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip71 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem71 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem71 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip72 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem72 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem72 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip73 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem73 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem73 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip74 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem74 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem74 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip75 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem75 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem75 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip76 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem76 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem76 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip77 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem77 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem77 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip78 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem78 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem78 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip79 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem79 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem79 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip80 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem80 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem80 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip81 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem81 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem81 = new DevExpress.Utils.ToolTipItem();
			object[] items3;
			DevExpress.XtraEditors.Controls.EditorButton[] editorButtonArray;
			toolTipTitleItem65.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem65.Appearance.Options.UseImage = true;
			toolTipTitleItem65.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem65.Text = "Scan portfolio";
			toolTipItem65.LeftIndent = 6;
			toolTipItem65.Text = "Calculate best trading strategy for every symbol in portfolio by means of built-in" +
					" expert system.";
			superToolTip65.Items.Add(toolTipTitleItem65);
			superToolTip65.Items.Add(toolTipItem65);
			this.barButtonCalculate.SuperTip = superToolTip65;
			this.barButtonCalculate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCalculate_ItemClick);

			// barButtonMatrix
			this.barButtonMatrix.Caption = "Matrix";
			this.barButtonMatrix.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.office_building;
			this.barButtonMatrix.Id = 129;
			this.barButtonMatrix.Name = "barButtonMatrix";
			this.barButtonMatrix.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem66.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem66.Appearance.Options.UseImage = true;
			toolTipTitleItem66.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem66.Text = "Cross-correlation analysis of portfolio";
			toolTipItem66.LeftIndent = 6;
			toolTipItem66.Text = "Calculate cross-correlation analysis of all symbols included into portfolio. Avoi" +
					"d using closely correlated symbols in the portfolio.";
			superToolTip66.Items.Add(toolTipTitleItem66);
			superToolTip66.Items.Add(toolTipItem66);
			this.barButtonMatrix.SuperTip = superToolTip66;
			this.barButtonMatrix.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMatrix_ItemClick);

			// barButtonLags
			this.barButtonLags.Caption = "Lags";
			this.barButtonLags.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.clock_run;
			this.barButtonLags.Id = 130;
			this.barButtonLags.Name = "barButtonLags";
			this.barButtonLags.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem67.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem67.Appearance.Options.UseImage = true;
			toolTipTitleItem67.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem67.Text = "Lag correlation analysis of symbol";
			toolTipItem67.LeftIndent = 6;
			toolTipItem67.Text = "Calculate cross-correlation analysis of each symbol against all other symbols in t" +
					"he portfolio. The amount of correlation at each lagging bar on the chart is als" +
					"o displayed.";
			superToolTip67.Items.Add(toolTipTitleItem67);
			superToolTip67.Items.Add(toolTipItem67);
			this.barButtonLags.SuperTip = superToolTip67;
			this.barButtonLags.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonLags_ItemClick);

			// barEditStrategy
			this.barEditStrategy.Caption = "   Strategy: ";
			this.barEditStrategy.Edit = this.repComboStrategy;
			this.barEditStrategy.EditValue = "[None]";
			this.barEditStrategy.Id = 132;
			this.barEditStrategy.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Postponed;
			this.barEditStrategy.Name = "barEditStrategy";
			this.barEditStrategy.Width = 200;
			this.barEditStrategy.EditValueChanged += new System.EventHandler(this.barEditStrategy_EditValueChanged);

			// repComboStrategy
			this.repComboStrategy.AutoHeight = false;
			this.repComboStrategy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboStrategy.Name = "repComboStrategy";
			this.repComboStrategy.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

			// barButtonChat
			this.barButtonChat.Caption = "Mail Us";
			this.barButtonChat.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.question_and_answer;
			this.barButtonChat.Id = 133;
			this.barButtonChat.Name = "barButtonChat";
			this.barButtonChat.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem68.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem68.Appearance.Options.UseImage = true;
			toolTipTitleItem68.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem68.Text = "Message board";
			toolTipItem68.LeftIndent = 6;
			toolTipItem68.Text = resources.GetString("toolTipItem62.Text");
			superToolTip68.Items.Add(toolTipTitleItem68);
			superToolTip68.Items.Add(toolTipItem68);
			this.barButtonChat.SuperTip = superToolTip68;
			this.barButtonChat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonChat_ItemClick);

			// barEditNumShares
			this.barEditNumShares.Edit = this.repTextNumShares;
			this.barEditNumShares.EditValue = 100;
			this.barEditNumShares.Id = 134;
			this.barEditNumShares.Name = "barEditNumShares";
			// 
			// repTextNumShares
			// 
			this.repTextNumShares.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repTextNumShares.AutoHeight = false;
			this.repTextNumShares.EditFormat.FormatString = "d";
			this.repTextNumShares.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repTextNumShares.Name = "repTextNumShares";
			this.repTextNumShares.NullText = "100";
			// 
			// barStaticNumShares
			// 
			this.barStaticNumShares.Caption = "Shares #";
			this.barStaticNumShares.Id = 136;
			this.barStaticNumShares.Name = "barStaticNumShares";
			this.barStaticNumShares.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// barProgressInfo
			// 
			this.barProgressInfo.Caption = "Progress:";
			this.barProgressInfo.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.hourglass_s;
			this.barProgressInfo.Id = 137;
			this.barProgressInfo.Name = "barProgressInfo";
			this.barProgressInfo.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barProgressInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// barEditHistoryLen
			// 
			this.barEditHistoryLen.CanOpenEdit = false;
			this.barEditHistoryLen.Caption = "   History Lenght: ";
			this.barEditHistoryLen.Edit = this.repEditHistoryLen;
			this.barEditHistoryLen.EditValue = "0";
			this.barEditHistoryLen.Id = 138;
			this.barEditHistoryLen.Name = "barEditHistoryLen";
			this.barEditHistoryLen.Width = 70;
			// 
			// repEditHistoryLen
			// 
			this.repEditHistoryLen.AutoHeight = false;
			this.repEditHistoryLen.EditFormat.FormatString = "d1";
			this.repEditHistoryLen.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditHistoryLen.Name = "repEditHistoryLen";
			this.repEditHistoryLen.NullText = "0";
			// 
			// barButtonIindicator
			// 
			this.barButtonIindicator.Caption = "Technical Indicators";
			this.barButtonIindicator.Id = 139;
			this.barButtonIindicator.LargeGlyph = global::CynoNo.Fusion.Studio.Properties.Resources.vectorgfx;
			this.barButtonIindicator.Name = "barButtonIindicator";
			this.barButtonIindicator.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem69.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem69.Appearance.Options.UseImage = true;
			toolTipTitleItem69.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem69.Text = "Pick up technical indicators";
			toolTipItem69.LeftIndent = 6;
			toolTipItem69.Text = resources.GetString("toolTipItem63.Text");
			superToolTip69.Items.Add(toolTipTitleItem69);
			superToolTip69.Items.Add(toolTipItem69);
			this.barButtonIindicator.SuperTip = superToolTip69;
			this.barButtonIindicator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonIindicator_ItemClick);
			// 
			// barButtonTrend
			// 
			this.barButtonTrend.Caption = "Trend Line";
			this.barButtonTrend.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonTrend.Glyph")));
			this.barButtonTrend.Id = 143;
			this.barButtonTrend.Name = "barButtonTrend";
			this.barButtonTrend.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonTrend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonTrend_ItemClick);
			// 
			// barButtonRegression
			// 
			this.barButtonRegression.Caption = "Regression Line";
			this.barButtonRegression.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonRegression.Glyph")));
			this.barButtonRegression.Id = 144;
			this.barButtonRegression.Name = "barButtonRegression";
			this.barButtonRegression.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonRegression.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRegression_ItemClick);
			// 
			// barButtonFibonacciArcs
			// 
			this.barButtonFibonacciArcs.Caption = "Fibonacci Arcs";
			this.barButtonFibonacciArcs.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonFibonacciArcs.Glyph")));
			this.barButtonFibonacciArcs.Id = 145;
			this.barButtonFibonacciArcs.Name = "barButtonFibonacciArcs";
			this.barButtonFibonacciArcs.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonFibonacciArcs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFibonacciArcs_ItemClick);
			// 
			// barButtonFibonacciFans
			// 
			this.barButtonFibonacciFans.Caption = "Fibonacci Fans";
			this.barButtonFibonacciFans.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonFibonacciFans.Glyph")));
			this.barButtonFibonacciFans.Id = 146;
			this.barButtonFibonacciFans.Name = "barButtonFibonacciFans";
			this.barButtonFibonacciFans.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonFibonacciFans.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFibonacciFans_ItemClick);
			// 
			// barButtonFibonacciRetr
			// 
			this.barButtonFibonacciRetr.Caption = "Fibonacci Retracement";
			this.barButtonFibonacciRetr.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonFibonacciRetr.Glyph")));
			this.barButtonFibonacciRetr.Id = 147;
			this.barButtonFibonacciRetr.Name = "barButtonFibonacciRetr";
			this.barButtonFibonacciRetr.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonFibonacciRetr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFibonacciRetr_ItemClick);
			// 
			// barButtonSMA
			// 
			this.barButtonSMA.Caption = "Simple Moving Average";
			this.barButtonSMA.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonSMA.Glyph")));
			this.barButtonSMA.Id = 148;
			this.barButtonSMA.Name = "barButtonSMA";
			this.barButtonSMA.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonSMA.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSMA_ItemClick);
			// 
			// barButtonEMA
			// 
			this.barButtonEMA.Caption = "Exponential Moving Average";
			this.barButtonEMA.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonEMA.Glyph")));
			this.barButtonEMA.Id = 149;
			this.barButtonEMA.Name = "barButtonEMA";
			this.barButtonEMA.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonEMA.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEMA_ItemClick);
			// 
			// barButtonWMA
			// 
			this.barButtonWMA.Caption = "Weighted Moving Average";
			this.barButtonWMA.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonWMA.Glyph")));
			this.barButtonWMA.Id = 150;
			this.barButtonWMA.Name = "barButtonWMA";
			this.barButtonWMA.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonWMA.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonWMA_ItemClick);
			// 
			// barButtonTMA
			// 
			this.barButtonTMA.Caption = "Triangular Moving Average";
			this.barButtonTMA.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonTMA.Glyph")));
			this.barButtonTMA.Id = 151;
			this.barButtonTMA.Name = "barButtonTMA";
			this.barButtonTMA.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonTMA.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonTMA_ItemClick);
			// 
			// barComboBroker
			// 
			this.barComboBroker.Caption = "   Broker:      ";
			this.barComboBroker.Edit = this.repComboBroker;
			this.barComboBroker.Id = 154;
			this.barComboBroker.Name = "barComboBroker";
			this.barComboBroker.Width = 200;
			this.barComboBroker.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditBroker_HiddenEditor);
			// 
			// repComboBroker
			// 
			this.repComboBroker.AutoHeight = false;
			this.repComboBroker.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboBroker.Name = "repComboBroker";
			this.repComboBroker.NullText = "[None]";
			this.repComboBroker.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// barEditBrokerUser
			// 
			this.barEditBrokerUser.Caption = "   User:        ";
			this.barEditBrokerUser.Edit = this.repEditBrokerUser;
			this.barEditBrokerUser.Id = 155;
			this.barEditBrokerUser.Name = "barEditBrokerUser";
			this.barEditBrokerUser.Width = 200;
			// 
			// repEditBrokerUser
			// 
			this.repEditBrokerUser.AutoHeight = false;
			this.repEditBrokerUser.Name = "repEditBrokerUser";
			this.repEditBrokerUser.NullText = "[Enter login]";
			// 
			// barEditBrokerPass
			// 
			this.barEditBrokerPass.Caption = "   Password:";
			this.barEditBrokerPass.Edit = this.repEditBrokerPass;
			this.barEditBrokerPass.Id = 156;
			this.barEditBrokerPass.Name = "barEditBrokerPass";
			this.barEditBrokerPass.Width = 200;
			// 
			// repEditBrokerPass
			// 
			this.repEditBrokerPass.AutoHeight = false;
			this.repEditBrokerPass.Name = "repEditBrokerPass";
			this.repEditBrokerPass.NullText = "*******";
			this.repEditBrokerPass.PasswordChar = '*';
			// 
			// barButtonBrokerConnect
			// 
			this.barButtonBrokerConnect.Caption = "Connect";
			this.barButtonBrokerConnect.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.plug_32;
			this.barButtonBrokerConnect.Id = 157;
			this.barButtonBrokerConnect.Name = "barButtonBrokerConnect";
			this.barButtonBrokerConnect.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem70.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem70.Appearance.Options.UseImage = true;
			toolTipTitleItem70.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem70.Text = "Connect to broker";
			toolTipItem70.LeftIndent = 6;
			toolTipItem70.Text = "Hit this button to connect to your currently selected broker. Trading controls and" +
					" functions become active after successfull connection.";
			superToolTip70.Items.Add(toolTipTitleItem70);
			superToolTip70.Items.Add(toolTipItem70);
			this.barButtonBrokerConnect.SuperTip = superToolTip70;
			this.barButtonBrokerConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBrokerConnect_ItemClick);
			// 
			// barButtonBrokerSetup
			// 
			this.barButtonBrokerSetup.Caption = "Brokers";
			this.barButtonBrokerSetup.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.auction_hammer_32;
			this.barButtonBrokerSetup.Id = 158;
			this.barButtonBrokerSetup.Name = "barButtonBrokerSetup";
			this.barButtonBrokerSetup.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem71.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem71.Appearance.Options.UseImage = true;
			toolTipTitleItem71.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem71.Text = "Broker connections";
			toolTipItem71.LeftIndent = 6;
			toolTipItem71.Text = resources.GetString("toolTipItem65.Text");
			superToolTip71.Items.Add(toolTipTitleItem71);
			superToolTip71.Items.Add(toolTipItem71);
			this.barButtonBrokerSetup.SuperTip = superToolTip71;
			this.barButtonBrokerSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBrokerSetup_ItemClick);
			// 
			// barButtonOrderBuy
			// 
			this.barButtonOrderBuy.Caption = "Buy";
			this.barButtonOrderBuy.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.nav_plain_green_32;
			this.barButtonOrderBuy.Id = 159;
			this.barButtonOrderBuy.Name = "barButtonOrderBuy";
			this.barButtonOrderBuy.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem72.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem72.Appearance.Options.UseImage = true;
			toolTipTitleItem72.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem72.Text = "Buy";
			toolTipItem72.LeftIndent = 6;
			toolTipItem72.Text = "Send buy order for the selected symbol according to entered order options. The or" +
					"der will be sent immediately when you hit this button.";
			superToolTip72.Items.Add(toolTipTitleItem72);
			superToolTip72.Items.Add(toolTipItem72);
			this.barButtonOrderBuy.SuperTip = superToolTip72;
			this.barButtonOrderBuy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOrderBuy_ItemClick);
			// 
			// barButtonOrderSell
			// 
			this.barButtonOrderSell.Caption = "Sell";
			this.barButtonOrderSell.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.nav_plain_red_32;
			this.barButtonOrderSell.Id = 160;
			this.barButtonOrderSell.Name = "barButtonOrderSell";
			this.barButtonOrderSell.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem73.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem73.Appearance.Options.UseImage = true;
			toolTipTitleItem73.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem73.Text = "Sell";
			toolTipItem73.LeftIndent = 6;
			toolTipItem73.Text = "Send sell order for the selected symbol according to entered order options. The o" +
					"rder will be sent immediately when you hit this button.";
			superToolTip73.Items.Add(toolTipTitleItem73);
			superToolTip73.Items.Add(toolTipItem73);
			this.barButtonOrderSell.SuperTip = superToolTip73;
			this.barButtonOrderSell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOrderSell_ItemClick);
			// 
			// barButtonOrderSellShort
			// 
			this.barButtonOrderSellShort.Caption = "Sell Short";
			this.barButtonOrderSellShort.Id = 161;
			this.barButtonOrderSellShort.Name = "barButtonOrderSellShort";
			this.barButtonOrderSellShort.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			// 
			// barButtonBuyToCover
			// 
			this.barButtonBuyToCover.Caption = "Buy To Cover";
			this.barButtonBuyToCover.Id = 162;
			this.barButtonBuyToCover.Name = "barButtonBuyToCover";
			this.barButtonBuyToCover.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			// 
			// barButtonExitAll
			// 
			this.barButtonExitAll.Caption = "Cancel All Trades";
			this.barButtonExitAll.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.stop_32;
			this.barButtonExitAll.Id = 163;
			this.barButtonExitAll.Name = "barButtonExitAll";
			this.barButtonExitAll.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem74.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem74.Appearance.Options.UseImage = true;
			toolTipTitleItem74.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem74.Text = "Cancel orders";
			toolTipItem74.LeftIndent = 6;
			toolTipItem74.Text = "Immediately cancels all your pending orders.";
			superToolTip74.Items.Add(toolTipTitleItem74);
			superToolTip74.Items.Add(toolTipItem74);
			this.barButtonExitAll.SuperTip = superToolTip74;
			this.barButtonExitAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExitAll_ItemClick);
			// 
			// barEditOrderExpire
			// 
			this.barEditOrderExpire.Edit = this.repGroupOrderExpire;
			this.barEditOrderExpire.EditHeight = 60;
			this.barEditOrderExpire.EditValue = ((short)(0));
			this.barEditOrderExpire.Id = 165;
			this.barEditOrderExpire.Name = "barEditOrderExpire";
			// 
			// repGroupOrderExpire
			// 
			this.repGroupOrderExpire.Columns = 1;
			this.repGroupOrderExpire.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), "GTC"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Day"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(2)), "Time")});
			this.repGroupOrderExpire.Name = "repGroupOrderExpire";
			this.repGroupOrderExpire.NullText = "Day";
			// 
			// barEditOrderType
			// 
			this.barEditOrderType.Caption = "   Type:     ";
			this.barEditOrderType.Edit = this.repComboOrderType;
			this.barEditOrderType.Id = 166;
			this.barEditOrderType.Name = "barEditOrderType";
			this.barEditOrderType.Width = 100;
			this.barEditOrderType.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditOrderType_HiddenEditor);
			// 
			// repComboOrderType
			// 
			this.repComboOrderType.AutoHeight = false;
			this.repComboOrderType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboOrderType.Items.AddRange(new object[] {
            "Market",
            "Limit",
            "Stop Market",
            "Stop Limit"});
			this.repComboOrderType.Name = "repComboOrderType";
			this.repComboOrderType.NullText = "Market";
			this.repComboOrderType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// barEditOrderLimit
			// 
			this.barEditOrderLimit.Caption = "   Stop / Limit Price: ";
			this.barEditOrderLimit.Edit = this.repEditOrderLimit;
			this.barEditOrderLimit.Id = 167;
			this.barEditOrderLimit.Name = "barEditOrderLimit";
			// 
			// repEditOrderLimit
			// 
			this.repEditOrderLimit.AutoHeight = false;
			this.repEditOrderLimit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditOrderLimit.Name = "repEditOrderLimit";
			this.repEditOrderLimit.NullText = "0.00";
			// 
			// barEditOrderActivation
			// 
			this.barEditOrderActivation.Caption = "   Activation Price:   ";
			this.barEditOrderActivation.Edit = this.repEditOrderActivation;
			this.barEditOrderActivation.Id = 168;
			this.barEditOrderActivation.Name = "barEditOrderActivation";
			// 
			// repEditOrderActivation
			// 
			this.repEditOrderActivation.AutoHeight = false;
			this.repEditOrderActivation.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditOrderActivation.Name = "repEditOrderActivation";
			this.repEditOrderActivation.NullText = "0.00";
			// 
			// barEditOrderVolume
			// 
			this.barEditOrderVolume.Caption = "   Amount: ";
			this.barEditOrderVolume.Edit = this.repEditOrderVolume;
			this.barEditOrderVolume.Id = 170;
			this.barEditOrderVolume.Name = "barEditOrderVolume";
			this.barEditOrderVolume.Width = 100;
			// 
			// repEditOrderVolume
			// 
			this.repEditOrderVolume.AutoHeight = false;
			this.repEditOrderVolume.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditOrderVolume.Name = "repEditOrderVolume";
			this.repEditOrderVolume.NullText = "1.0";
			// 
			// barEditTakeProfit
			// 
			this.barEditTakeProfit.Caption = "   Take Profit: ";
			this.barEditTakeProfit.Edit = this.repEditTakeProfit;
			this.barEditTakeProfit.Id = 171;
			this.barEditTakeProfit.Name = "barEditTakeProfit";
			// 
			// repEditTakeProfit
			// 
			this.repEditTakeProfit.AutoHeight = false;
			this.repEditTakeProfit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditTakeProfit.Name = "repEditTakeProfit";
			// 
			// barEditDateOrderExpire
			// 
			this.barEditDateOrderExpire.Caption = "   Date:  ";
			this.barEditDateOrderExpire.Edit = this.repDateOrderExpire;
			this.barEditDateOrderExpire.Id = 173;
			this.barEditDateOrderExpire.Name = "barEditDateOrderExpire";
			this.barEditDateOrderExpire.Width = 100;
			// 
			// repDateOrderExpire
			// 
			this.repDateOrderExpire.AutoHeight = false;
			this.repDateOrderExpire.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repDateOrderExpire.Name = "repDateOrderExpire";
			this.repDateOrderExpire.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			// 
			// barEditTimeOrderExpire
			// 
			this.barEditTimeOrderExpire.Caption = "   Time: ";
			this.barEditTimeOrderExpire.Edit = this.repTimeOrderExpire;
			this.barEditTimeOrderExpire.Id = 174;
			this.barEditTimeOrderExpire.Name = "barEditTimeOrderExpire";
			this.barEditTimeOrderExpire.Width = 70;
			// 
			// repTimeOrderExpire
			// 
			this.repTimeOrderExpire.AutoHeight = false;
			this.repTimeOrderExpire.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repTimeOrderExpire.Name = "repTimeOrderExpire";
			this.repTimeOrderExpire.NullText = "00:00:00";
			// 
			// barButtonFillings
			// 
			this.barButtonFillings.Caption = "Fillings";
			this.barButtonFillings.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.rubberstamp_32;
			this.barButtonFillings.Id = 182;
			this.barButtonFillings.Name = "barButtonFillings";
			this.barButtonFillings.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			this.barButtonFillings.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barButtonFillings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFillings_ItemClick);
			// 
			// barButtonTradingAccount
			// 
			this.barButtonTradingAccount.Caption = "Account";
			this.barButtonTradingAccount.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.money_32;
			this.barButtonTradingAccount.Id = 183;
			this.barButtonTradingAccount.Name = "barButtonTradingAccount";
			this.barButtonTradingAccount.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem75.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem75.Appearance.Options.UseImage = true;
			toolTipTitleItem75.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem75.Text = "Account summary";
			toolTipItem75.LeftIndent = 6;
			toolTipItem75.Text = "This gives the review of your brokerage account for selected broker.";
			superToolTip75.Items.Add(toolTipTitleItem75);
			superToolTip75.Items.Add(toolTipItem75);
			this.barButtonTradingAccount.SuperTip = superToolTip75;
			this.barButtonTradingAccount.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barButtonTradingAccount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonTradingAccount_ItemClick);
			// 
			// barButtonOrderShort
			// 
			this.barButtonOrderShort.Caption = "Sell Short";
			this.barButtonOrderShort.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.nav_plain_blue_32;
			this.barButtonOrderShort.Id = 185;
			this.barButtonOrderShort.Name = "barButtonOrderShort";
			this.barButtonOrderShort.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem76.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem76.Appearance.Options.UseImage = true;
			toolTipTitleItem76.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem76.Text = "Sell short";
			toolTipItem76.LeftIndent = 6;
			toolTipItem76.Text = "Send short sale order for the selected symbol according to entered order options" +
					". The order will be sent immediately when you hit this button.";
			superToolTip76.Items.Add(toolTipTitleItem76);
			superToolTip76.Items.Add(toolTipItem76);
			this.barButtonOrderShort.SuperTip = superToolTip76;
			this.barButtonOrderShort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOrderShort_ItemClick);
			// 
			// barEditExpirationType
			// 
			this.barEditExpirationType.Caption = "   Type: ";
			this.barEditExpirationType.Edit = this.repComboExpirationType;
			this.barEditExpirationType.Id = 186;
			this.barEditExpirationType.Name = "barEditExpirationType";
			this.barEditExpirationType.Width = 100;
			this.barEditExpirationType.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditExpirationType_HiddenEditor);
			// 
			// repComboExpirationType
			// 
			this.repComboExpirationType.AutoHeight = false;
			this.repComboExpirationType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboExpirationType.Items.AddRange(new object[] {
            "Day",
            "GTC",
            "Day + Ext. Hours",
            "GTC + Ext. Hours"});
			this.repComboExpirationType.Name = "repComboExpirationType";
			this.repComboExpirationType.NullText = "Day";
			this.repComboExpirationType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// barEditOrderMaturityMonth
			// 
			this.barEditOrderMaturityMonth.Caption = "   Month: ";
			this.barEditOrderMaturityMonth.Edit = this.repEditOrderMaturityMonth;
			this.barEditOrderMaturityMonth.Id = 188;
			this.barEditOrderMaturityMonth.Name = "barEditOrderMaturityMonth";
			// 
			// repEditOrderMaturityMonth
			// 
			this.repEditOrderMaturityMonth.AutoHeight = false;
			this.repEditOrderMaturityMonth.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditOrderMaturityMonth.Name = "repEditOrderMaturityMonth";
			// 
			// barEditOrderMaturityYear
			// 
			this.barEditOrderMaturityYear.Caption = "   Year:   ";
			this.barEditOrderMaturityYear.Edit = this.repEditOrderMaturityYear;
			this.barEditOrderMaturityYear.Id = 189;
			this.barEditOrderMaturityYear.Name = "barEditOrderMaturityYear";
			// 
			// repEditOrderMaturityYear
			// 
			this.repEditOrderMaturityYear.AutoHeight = false;
			this.repEditOrderMaturityYear.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditOrderMaturityYear.Name = "repEditOrderMaturityYear";
			// 
			// barEditOrderSymbolType
			// 
			this.barEditOrderSymbolType.Caption = "   Type:    ";
			this.barEditOrderSymbolType.Edit = this.repComboOrderSymbolType;
			this.barEditOrderSymbolType.Id = 190;
			this.barEditOrderSymbolType.Name = "barEditOrderSymbolType";
			this.barEditOrderSymbolType.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditOrderSymbolType_HiddenEditor);
			// 
			// repComboOrderSymbolType
			// 
			this.repComboOrderSymbolType.AutoHeight = false;
			this.repComboOrderSymbolType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboOrderSymbolType.Items.AddRange(new object[] {
            "Stock"});
			this.repComboOrderSymbolType.Name = "repComboOrderSymbolType";
			this.repComboOrderSymbolType.NullText = "Stock";
			this.repComboOrderSymbolType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// barEditOrderExchange
			// 
			this.barEditOrderExchange.Caption = "   Exchange: ";
			this.barEditOrderExchange.Edit = this.repComboOrderExchange;
			this.barEditOrderExchange.Id = 191;
			this.barEditOrderExchange.Name = "barEditOrderExchange";
			this.barEditOrderExchange.Width = 200;
			// 
			// repComboOrderExchange
			// 
			this.repComboOrderExchange.AutoHeight = false;
			this.repComboOrderExchange.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboOrderExchange.Name = "repComboOrderExchange";
			this.repComboOrderExchange.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// barButtonOrders
			// 
			this.barButtonOrders.Caption = "Orders";
			this.barButtonOrders.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonOrders.Glyph")));
			this.barButtonOrders.Id = 192;
			this.barButtonOrders.Name = "barButtonOrders";
			this.barButtonOrders.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem77.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem77.Appearance.Options.UseImage = true;
			toolTipTitleItem77.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem77.Text = "Orders";
			toolTipItem77.LeftIndent = 6;
			toolTipItem77.Text = "The list of pending and executed orders you have.";
			superToolTip77.Items.Add(toolTipTitleItem77);
			superToolTip77.Items.Add(toolTipItem77);
			this.barButtonOrders.SuperTip = superToolTip77;
			this.barButtonOrders.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOrders_ItemClick);
			// 
			// barButtonBrokerDisconnect
			// 
			this.barButtonBrokerDisconnect.Caption = "Disconnect";
			this.barButtonBrokerDisconnect.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.plug_delete_32;
			this.barButtonBrokerDisconnect.Id = 193;
			this.barButtonBrokerDisconnect.Name = "barButtonBrokerDisconnect";
			this.barButtonBrokerDisconnect.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem78.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem78.Appearance.Options.UseImage = true;
			toolTipTitleItem78.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem78.Text = "Disconnect from broker";
			toolTipItem78.LeftIndent = 6;
			toolTipItem78.Text = "Break active broker connection and go offline.";
			superToolTip78.Items.Add(toolTipTitleItem78);
			superToolTip78.Items.Add(toolTipItem78);
			this.barButtonBrokerDisconnect.SuperTip = superToolTip78;
			this.barButtonBrokerDisconnect.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barButtonBrokerDisconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBrokerDisconnect_ItemClick);
			// 
			// barBrokerConnectionStatus
			// 
			this.barBrokerConnectionStatus.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.barBrokerConnectionStatus.Edit = this.repBrokerConnectionStatus;
			this.barBrokerConnectionStatus.EditValue = 50;
			this.barBrokerConnectionStatus.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.client_network_16;
			this.barBrokerConnectionStatus.Hint = "Broker connection";
			this.barBrokerConnectionStatus.Id = 195;
			this.barBrokerConnectionStatus.Name = "barBrokerConnectionStatus";
			this.barBrokerConnectionStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barBrokerConnectionStatus.Width = 20;
			// 
			// repBrokerConnectionStatus
			// 
			this.repBrokerConnectionStatus.Name = "repBrokerConnectionStatus";
			this.repBrokerConnectionStatus.PercentView = false;
			this.repBrokerConnectionStatus.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
			// 
			// barDataConnectionStatus
			// 
			this.barDataConnectionStatus.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.barDataConnectionStatus.Edit = this.repDataConnectionStatus;
			this.barDataConnectionStatus.EditValue = 50;
			this.barDataConnectionStatus.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.data_16;
			this.barDataConnectionStatus.Hint = "Data connection";
			this.barDataConnectionStatus.Id = 196;
			this.barDataConnectionStatus.Name = "barDataConnectionStatus";
			this.barDataConnectionStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barDataConnectionStatus.Width = 20;
			// 
			// repDataConnectionStatus
			// 
			this.repDataConnectionStatus.Name = "repDataConnectionStatus";
			// 
			// barCheckDataConnect
			// 
			this.barCheckDataConnect.Caption = "Connect";
			this.barCheckDataConnect.Checked = true;
			this.barCheckDataConnect.Id = 197;
			this.barCheckDataConnect.LargeGlyph = global::CynoNo.Fusion.Studio.Properties.Resources.data_connection_32;
			this.barCheckDataConnect.Name = "barCheckDataConnect";
			this.barCheckDataConnect.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem79.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem79.Appearance.Options.UseImage = true;
			toolTipTitleItem79.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem79.Text = "Connect to real time Data";
			toolTipItem79.LeftIndent = 6;
			toolTipItem79.Text = resources.GetString("toolTipItem73.Text");
			superToolTip79.Items.Add(toolTipTitleItem79);
			superToolTip79.Items.Add(toolTipItem79);
			this.barCheckDataConnect.SuperTip = superToolTip79;
			this.barCheckDataConnect.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckDataConnect_CheckedChanged);
			// 
			// barCheckAutoTrade
			// 
			this.barCheckAutoTrade.Caption = "Expert Trade";
			this.barCheckAutoTrade.Id = 198;
		}
	}
}
