namespace CynoNo.Fusion.Studio
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            DevExpress.Utils.SuperToolTip superToolTip59 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem59 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem59 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip60 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem60 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem60 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip61 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem61 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem61 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip62 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem62 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem62 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip63 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem63 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem63 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip64 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem64 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem64 = new DevExpress.Utils.ToolTipItem();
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
            DevExpress.Utils.SuperToolTip superToolTip82 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem82 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem82 = new DevExpress.Utils.ToolTipItem();
            #region DevExpress Static Initialization
            this.barButtonConvMetastock.Name = "barButtonConvMetastock";
            this.barButtonConvMetastock.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem59.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem59.Appearance.Options.UseImage = true;
			toolTipTitleItem59.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem59.Text = "Metastock";
			toolTipItem59.LeftIndent = 6;
			toolTipItem59.Text = "Export current symbol in Metastock format";
			superToolTip59.Items.Add(toolTipTitleItem59);
			superToolTip59.Items.Add(toolTipItem59);
			this.barButtonConvMetastock.SuperTip = superToolTip59;
			this.barButtonConvMetastock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonConvMetastock_ItemClick);

            this.barButtonConvAccess.Caption = "Access";
			this.barButtonConvAccess.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.Access;
			this.barButtonConvAccess.Id = 79;
			this.barButtonConvAccess.Name = "barButtonConvAccess";
			this.barButtonConvAccess.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem60.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem60.Appearance.Options.UseImage = true;
			toolTipTitleItem60.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem60.Text = "MS Access";
			toolTipItem60.LeftIndent = 6;
			toolTipItem60.Text = "Export current symbol in MS Access database format.";
			superToolTip60.Items.Add(toolTipTitleItem60);
			superToolTip60.Items.Add(toolTipItem60);
			this.barButtonConvAccess.SuperTip = superToolTip60;
			this.barButtonConvAccess.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonConvAccess_ItemClick);

            this.barButtonConvMSSQL.Caption = "MS SQL";
			this.barButtonConvMSSQL.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.MSSql;
			this.barButtonConvMSSQL.Id = 80;
			this.barButtonConvMSSQL.Name = "barButtonConvMSSQL";
			this.barButtonConvMSSQL.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem61.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem61.Appearance.Options.UseImage = true;
			toolTipTitleItem61.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem61.Text = "MS SQL Server";
			toolTipItem61.LeftIndent = 6;
			toolTipItem61.Text = "Export current symbol to Microsoft SQL Server.";
			superToolTip61.Items.Add(toolTipTitleItem61);
			superToolTip61.Items.Add(toolTipItem61);
			this.barButtonConvMSSQL.SuperTip = superToolTip61;
			this.barButtonConvMSSQL.Visibility = ((DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never));
			this.barButtonConvMSSQL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonConvMSSQL_ItemClick);

            this.barButtonConvOracle.Caption = "Oracle";
			this.barButtonConvOracle.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.Oracle;
			this.barButtonConvOracle.Id = 81;
			this.barButtonConvOracle.Name = "barButtonConvOracle";
			this.barButtonConvOracle.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem62.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem62.Appearance.Options.UseImage = true;
			toolTipTitleItem62.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem62.Text = "Oracle";
			toolTipItem62.LeftIndent = 6;
			toolTipItem62.Text = "Export current symbol to Oracle database.";
			superToolTip62.Items.Add(toolTipTitleItem62);
			superToolTip62.Items.Add(toolTipItem62);
			this.barButtonConvOracle.SuperTip = superToolTip62;
			this.barButtonConvOracle.Visibility = ((DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never));
			this.barButtonConvOracle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonConvOracle_ItemClick);

            this.barMdiChildren.Caption = "Views";
			this.barMdiChildren.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.windows;
			this.barMdiChildren.Id = 82;
			this.barMdiChildren.Name = "barMdiChildren";
			this.barMdiChildren.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));

            this.barCheckChartValue.Caption = "Profit";
			this.barCheckChartValue.Enabled = false;
			this.barCheckChartValue.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.log;
			this.barCheckChartValue.Id = 83;
			this.barCheckChartValue.Name = "barCheckChartValue";
			this.barCheckChartValue.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem63.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem63.Appearance.Options.UseImage = true;
			toolTipTitleItem63.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem63.Text = "Performance curve";
			toolTipItem63.LeftIndent = 6;
			toolTipItem63.Text = "Show performance chart area. Only available, if there is active trade advisor on c" +
    "hart.";
			superToolTip63.Items.Add(toolTipTitleItem63);
			superToolTip63.Items.Add(toolTipItem63);
			this.barCheckChartValue.SuperTip = superToolTip63;
			this.barCheckChartValue.Visibility = ((DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never));
			this.barCheckChartValue.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckChartValue_CheckedChanged);

            this.barEditPriceChart.Caption = "Price:";
			this.barEditPriceChart.Edit = this.repComboIndShown;
			this.barEditPriceChart.Id = 86;
			this.barEditPriceChart.Name = "barEditPriceChart";
			this.barEditPriceChart.Width = 70;
			this.repComboIndShown.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repComboIndShown.AutoHeight = false;
			this.repComboIndShown.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboIndShown.Items.AddRange(new object[] {
            "Candle",
            "Bar",
            "Line"});
			this.repComboIndShown.Name = "repComboIndShown";
			this.repComboIndShown.NullText = "Candle";
			this.repComboIndShown.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            this.barEditForecast.Caption = "   Algorithm:";
			this.barEditForecast.Edit = this.repComboForecast;
			this.barEditForecast.EditValue = "[None]";
			this.barEditForecast.Id = 87;
			this.barEditForecast.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Postponed;
			this.barEditForecast.Name = "barEditForecast";

			toolTipTitleItem64.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem64.Appearance.Options.UseImage = true;
			toolTipTitleItem64.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem64.Text = "Strategy selection";
			toolTipItem64.LeftIndent = 6;
			toolTipItem64.Text = "Select trading strategy for current symbol from the list.";

			superToolTip64.Items.Add(toolTipTitleItem64);
			superToolTip64.Items.Add(toolTipItem64);
			this.barEditForecast.SuperTip = superToolTip64;
			this.barEditForecast.Width = 200;
			this.barEditForecast.EditValueChanged += new System.EventHandler(this.barEditForecast_EditValueChanged);

            this.repComboForecast.AutoHeight = false;
			this.repComboForecast.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboForecast.Name = "repComboForecast";
			this.repComboForecast.NullText = "[None]";
			this.repComboForecast.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            this.barButtonAddIndicator.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barButtonAddIndicator.Caption = "Add Indicator";
			this.barButtonAddIndicator.Id = 88;
			this.barButtonAddIndicator.Name = "barButtonAddIndicator";
			this.barButtonAddIndicator.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));

            this.barButtonFavorite.Caption = "Add to Favorites";
			this.barButtonFavorite.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.bookmark_preferences;
			this.barButtonFavorite.Id = 89;
			this.barButtonFavorite.Name = "barButtonFavorite";
			this.barButtonFavorite.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem65.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem65.Appearance.Options.UseImage = true;
			toolTipTitleItem65.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem65.Text = "Favorites";
			toolTipItem65.LeftIndent = 6;
			toolTipItem65.Text = "Add the listed symbol to your portfolio. This symbol will be automatically saved.";
			superToolTip65.Items.Add(toolTipTitleItem65);
			superToolTip65.Items.Add(toolTipItem65);
			this.barButtonFavorite.SuperTip = superToolTip65;
			this.barButtonFavorite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFavorite_ItemClick);

            this.barEditTest.Caption = "Test";
			this.barEditTest.Edit = this.repPopupTest;
			this.barEditTest.Id = 90;
			this.barEditTest.Name = "barEditTest";
			this.repPopupTest.AutoHeight = false;
			this.repPopupTest.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repPopupTest.Name = "repPopupTest";

            this.barEditSelectChart.Edit = this.repComboSelectChart;
			this.barEditSelectChart.Id = 91;
			this.barEditSelectChart.Name = "barEditSelectChart";

			this.repComboSelectChart.AutoHeight = false;
			this.repComboSelectChart.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboSelectChart.Items.AddRange(new object[] {
            "Price",
            "Filter",
            "Indicator",
            "Volume"});
			this.repComboSelectChart.Name = "repComboSelectChart";
			this.repComboSelectChart.NullText = "Filter";

            this.barLinkContainerItem1.Caption = "barLink";
			this.barLinkContainerItem1.Id = 94;
			this.barLinkContainerItem1.Name = "barLinkContainerItem1";
			this.barLinkContainerItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));

			this.barForecastBase.Caption = "Base: ";
			this.barForecastBase.Edit = this.repComboForecastBase;
			this.barForecastBase.EditValue = "Close";
			this.barForecastBase.Enabled = false;
			this.barForecastBase.Id = 96;
			this.barForecastBase.Name = "barForecastBase";

			toolTipTitleItem66.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem66.Appearance.Options.UseImage = true;
			toolTipTitleItem66.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem66.Text = "Strategy base";
			toolTipItem66.LeftIndent = 6;
			toolTipItem66.Text = "Select which value field from current symbol data should serve as a forecast and " +
    "strategy base.";
			superToolTip66.Items.Add(toolTipTitleItem66);
			superToolTip66.Items.Add(toolTipItem66);
			this.barForecastBase.SuperTip = superToolTip66;
			this.barForecastBase.Visibility = ((DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never));

            this.repComboForecastBase.AutoHeight = false;
			this.repComboForecastBase.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboForecastBase.Name = "repComboForecastBase";

			this.barEditForecastSteps.Caption = "Steps:";
			this.barEditForecastSteps.Edit = this.repSpinForecastSteps;
			this.barEditForecastSteps.EditValue = "1";
			this.barEditForecastSteps.Enabled = false;
			this.barEditForecastSteps.Id = 97;
			this.barEditForecastSteps.Name = "barEditForecastSteps";

			toolTipTitleItem67.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem67.Appearance.Options.UseImage = true;
			toolTipTitleItem67.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem67.Text = "Forecast prospect";
			toolTipItem67.LeftIndent = 6;
			toolTipItem67.Text = "Select how far in future forecasting algorithm should calculate. Please note that" +
    " forecast accuracy exponentially decreases with every extra step.";
			superToolTip67.Items.Add(toolTipTitleItem67);
			superToolTip67.Items.Add(toolTipItem67);
			this.barEditForecastSteps.SuperTip = superToolTip67;
			this.barEditForecastSteps.Visibility = ((DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never));

            this.repSpinForecastSteps.AutoHeight = false;
			this.repSpinForecastSteps.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repSpinForecastSteps.Name = "repSpinForecastSteps";

            this.barEditIndicatorAdd.Caption = " Available:";
			this.barEditIndicatorAdd.Edit = this.repComboIndicatorAdd;
			this.barEditIndicatorAdd.EditValue = "[None]";
			this.barEditIndicatorAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("barEditIndicatorAdd.Glyph")));
			this.barEditIndicatorAdd.Id = 102;
			this.barEditIndicatorAdd.Name = "barEditIndicatorAdd";

			toolTipTitleItem68.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem68.Appearance.Options.UseImage = true;
			toolTipTitleItem68.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem68.Text = "Available indicators.";
			toolTipItem68.LeftIndent = 6;
			toolTipItem68.Text = "List of available indicators to display on selected chart window. Does not include" +
    " indicators already displayed.";
			superToolTip68.Items.Add(toolTipTitleItem68);
			superToolTip68.Items.Add(toolTipItem68);
			this.barEditIndicatorAdd.SuperTip = superToolTip68;
			this.barEditIndicatorAdd.Width = 150;

            this.repComboIndicatorAdd.AutoHeight = false;
			this.repComboIndicatorAdd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboIndicatorAdd.Name = "repComboIndicatorAdd";
			this.repComboIndicatorAdd.NullText = "[None]";
			this.repComboIndicatorAdd.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

			this.barEditIndChart.Caption = " Window:  ";
			this.barEditIndChart.Edit = this.repComboIndChart;
			this.barEditIndChart.EditValue = "Price";
			this.barEditIndChart.Glyph = ((System.Drawing.Image)(resources.GetObject("barEditIndChart.Glyph")));
			this.barEditIndChart.Id = 103;
			this.barEditIndChart.Name = "barEditIndChart";

			toolTipTitleItem69.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem69.Appearance.Options.UseImage = true;
			toolTipTitleItem69.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem69.Text = "Chart window";
			toolTipItem69.LeftIndent = 6;
			toolTipItem69.Text = "Select the window where to add indicator. If window is not currently visible, it" +
    " will appear.";
			superToolTip69.Items.Add(toolTipTitleItem69);
			superToolTip69.Items.Add(toolTipItem69);
			this.barEditIndChart.SuperTip = superToolTip69;
			this.barEditIndChart.Width = 100;
			this.barEditIndChart.EditValueChanged += new System.EventHandler(this.barEditIndChart_EditValueChanged);

            this.repComboIndChart.AutoHeight = false;
			this.repComboIndChart.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboIndChart.Items.AddRange(new object[] {
            "Price",
            "Filter",
            "Indicator",
            "Volume"});
			this.repComboIndChart.Name = "repComboIndChart";
			this.repComboIndChart.NullText = "Price";
			this.repComboIndChart.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            this.barButtonIndicatorAdd.Caption = "Add";
			this.barButtonIndicatorAdd.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.add2;
			this.barButtonIndicatorAdd.Id = 104;
			this.barButtonIndicatorAdd.Name = "barButtonIndicatorAdd";
			toolTipTitleItem70.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem70.Appearance.Options.UseImage = true;
			toolTipTitleItem70.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem70.Text = "Add";
			toolTipItem70.LeftIndent = 6;
			toolTipItem70.Text = "Add selected chart indicator.";
			superToolTip70.Items.Add(toolTipTitleItem70);
			superToolTip70.Items.Add(toolTipItem70);
			this.barButtonIndicatorAdd.SuperTip = superToolTip70;
			this.barButtonIndicatorAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonIndicatorAdd_ItemClick);

            this.barButtonIndicatorRemove.Caption = "Remove";
			this.barButtonIndicatorRemove.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.delete2;
			this.barButtonIndicatorRemove.Id = 105;
			this.barButtonIndicatorRemove.Name = "barButtonIndicatorRemove";
			toolTipTitleItem71.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem71.Appearance.Options.UseImage = true;
			toolTipTitleItem71.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem71.Text = "Remove";
			toolTipItem71.LeftIndent = 6;
			toolTipItem71.Text = "Delete selected chart indicator.";
			superToolTip71.Items.Add(toolTipTitleItem71);
			superToolTip71.Items.Add(toolTipItem71);
			this.barButtonIndicatorRemove.SuperTip = superToolTip71;
			this.barButtonIndicatorRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonIndicatorRemove_ItemClick);

            this.barEditIndicatorShown.Caption = " Active:    ";
			this.barEditIndicatorShown.Edit = this.repComboIndicatorShown;
			this.barEditIndicatorShown.EditValue = "[None]";
			this.barEditIndicatorShown.Glyph = ((System.Drawing.Image)(resources.GetObject("barEditIndicatorShown.Glyph")));
			this.barEditIndicatorShown.Id = 106;
			this.barEditIndicatorShown.Name = "barEditIndicatorShown";

			toolTipTitleItem72.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem72.Appearance.Options.UseImage = true;
			toolTipTitleItem72.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem72.Text = "Active indicators";
			toolTipItem72.LeftIndent = 6;
			toolTipItem72.Text = "List of active indicators displayed on selected chart window.";
			superToolTip72.Items.Add(toolTipTitleItem72);
			superToolTip72.Items.Add(toolTipItem72);
			this.barEditIndicatorShown.SuperTip = superToolTip72;
			this.barEditIndicatorShown.Width = 150;

            this.barButtonIndicatorClear.Caption = "Remove All Indicators";
			this.barButtonIndicatorClear.Id = 107;
			this.barButtonIndicatorClear.LargeGlyph = global::CynoNo.Fusion.Studio.Properties.Resources.recycle_32;
			this.barButtonIndicatorClear.Name = "barButtonIndicatorClear";
			this.barButtonIndicatorClear.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem73.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem73.Appearance.Options.UseImage = true;
			toolTipTitleItem73.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem73.Text = "Clear";
			toolTipItem73.LeftIndent = 6;
			toolTipItem73.Text = "Remove all chart indicators.";
			superToolTip73.Items.Add(toolTipTitleItem73);
			superToolTip73.Items.Add(toolTipItem73);
			this.barButtonIndicatorClear.SuperTip = superToolTip73;
			this.barButtonIndicatorClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonIndicatorClear_ItemClick);

			this.barEditEntryComission.Caption = "   Entry:";
			this.barEditEntryComission.Edit = this.repEditEntryComission;
			this.barEditEntryComission.Id = 108;
			this.barEditEntryComission.Name = "barEditEntryComission";
			toolTipTitleItem74.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem74.Appearance.Options.UseImage = true;
			toolTipTitleItem74.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem74.Text = "Entry comission";
			toolTipItem74.LeftIndent = 6;
			toolTipItem74.Text = "Enter here entry comission value to account in strategy performance testing.";
			superToolTip74.Items.Add(toolTipTitleItem74);
			superToolTip74.Items.Add(toolTipItem74);
			this.barEditEntryComission.SuperTip = superToolTip74;

            this.repEditEntryComission.AutoHeight = false;
			this.repEditEntryComission.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditEntryComission.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repEditEntryComission.Name = "repEditEntryComission";
			this.repEditEntryComission.NullText = "0";

            this.barEditExitComission.Caption = "   Exit:   ";
			this.barEditExitComission.Edit = this.repEditExitComission;
			this.barEditExitComission.Id = 109;
			this.barEditExitComission.Name = "barEditExitComission";
			toolTipTitleItem75.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem75.Appearance.Options.UseImage = true;
			toolTipTitleItem75.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem75.Text = "Exit comission";
			toolTipItem75.LeftIndent = 6;
			toolTipItem75.Text = "Enter here exit comission value to account in strategy performance testing.";
			superToolTip75.Items.Add(toolTipTitleItem75);
			superToolTip75.Items.Add(toolTipItem75);
			this.barEditExitComission.SuperTip = superToolTip75;

            this.repEditExitComission.AutoHeight = false;
			this.repEditExitComission.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditExitComission.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repEditExitComission.Name = "repEditExitComission";
			this.repEditExitComission.NullText = "0";

            this.barEditShortThreshold.Caption = "   Short:";
			this.barEditShortThreshold.Edit = this.repEditShortThreshold;
			this.barEditShortThreshold.Id = 110;
			this.barEditShortThreshold.Name = "barEditShortThreshold";
			toolTipTitleItem76.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem76.Appearance.Options.UseImage = true;
			toolTipTitleItem76.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem76.Text = "Short change";
			toolTipItem76.LeftIndent = 6;
			toolTipItem76.Text = resources.GetString("toolTipItem52.Text");
			superToolTip76.Items.Add(toolTipTitleItem76);
			superToolTip76.Items.Add(toolTipItem76);
			this.barEditShortThreshold.SuperTip = superToolTip76;

            this.repEditShortThreshold.AutoHeight = false;
			this.repEditShortThreshold.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditShortThreshold.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repEditShortThreshold.Name = "repEditShortThreshold";
			this.repEditShortThreshold.NullText = "0";

            this.barEditLongThreshold.Caption = "   Long: ";
			this.barEditLongThreshold.Edit = this.repEditLongThreshold;
			this.barEditLongThreshold.Id = 111;
			this.barEditLongThreshold.Name = "barEditLongThreshold";
			toolTipTitleItem77.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem77.Appearance.Options.UseImage = true;
			toolTipTitleItem77.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem77.Text = "Long change";
			toolTipItem77.LeftIndent = 6;
			toolTipItem77.Text = resources.GetString("toolTipItem53.Text");
			superToolTip77.Items.Add(toolTipTitleItem77);
			superToolTip77.Items.Add(toolTipItem77);
			this.barEditLongThreshold.SuperTip = superToolTip77;

            this.repEditLongThreshold.AutoHeight = false;
			this.repEditLongThreshold.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditLongThreshold.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repEditLongThreshold.Name = "repEditLongThreshold";
			this.repEditLongThreshold.NullText = "0";

            this.barEditShortTolerance.Caption = "   Short:";
			this.barEditShortTolerance.Edit = this.repEditShortTolerance;
			this.barEditShortTolerance.Id = 112;
			this.barEditShortTolerance.Name = "barEditShortTolerance";

            this.repEditShortTolerance.AutoHeight = false;
			this.repEditShortTolerance.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditShortTolerance.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repEditShortTolerance.Name = "repEditShortTolerance";
			this.repEditShortTolerance.NullText = "0";

            this.barEditLongTolerance.Caption = "   Long: ";
			this.barEditLongTolerance.Edit = this.repEditLongTolerance;
			this.barEditLongTolerance.Id = 113;
			this.barEditLongTolerance.Name = "barEditLongTolerance";

            this.repEditLongTolerance.AutoHeight = false;
			this.repEditLongTolerance.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditLongTolerance.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repEditLongTolerance.Name = "repEditLongTolerance";
			this.repEditLongTolerance.NullText = "0";

            this.barEditEntrySlippage.Caption = "   Entry:";
			this.barEditEntrySlippage.Edit = this.repEditEntrySlippage;
			this.barEditEntrySlippage.Id = 114;
			this.barEditEntrySlippage.Name = "barEditEntrySlippage";

            this.repEditEntrySlippage.AutoHeight = false;
			this.repEditEntrySlippage.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditEntrySlippage.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repEditEntrySlippage.Name = "repEditEntrySlippage";
			this.repEditEntrySlippage.NullText = "0";

			this.barEditExitSlippage.Caption = "   Exit:   ";
			this.barEditExitSlippage.Edit = this.repEditExitSlippage;
			this.barEditExitSlippage.Id = 115;
			this.barEditExitSlippage.Name = "barEditExitSlippage";

            this.repEditExitSlippage.AutoHeight = false;
			this.repEditExitSlippage.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repEditExitSlippage.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repEditExitSlippage.Name = "repEditExitSlippage";
			this.repEditExitSlippage.NullText = "0";

			this.barStaticEntryComission.Caption = "Entry:";
			this.barStaticEntryComission.Id = 118;
			this.barStaticEntryComission.Name = "barStaticEntryComission";
			this.barStaticEntryComission.TextAlignment = System.Drawing.StringAlignment.Near;

            this.barStaticExitComission.Caption = "Exit:";
			this.barStaticExitComission.Id = 119;
			this.barStaticExitComission.Name = "barStaticExitComission";
			this.barStaticExitComission.TextAlignment = System.Drawing.StringAlignment.Near;

            this.barEditEntryComissionUnit.Caption = "Entry:     ";
			this.barEditEntryComissionUnit.Edit = this.repComboEntryComissionUnit;
			this.barEditEntryComissionUnit.Id = 120;
			this.barEditEntryComissionUnit.Name = "barEditEntryComissionUnit";

            this.repComboEntryComissionUnit.AutoHeight = false;
			this.repComboEntryComissionUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboEntryComissionUnit.Name = "repComboEntryComissionUnit";

			this.barEditExitComissionUnit.Caption = "Unit:      ";
			this.barEditExitComissionUnit.Edit = this.repComboExitComissionUnit;
			this.barEditExitComissionUnit.Id = 121;
			this.barEditExitComissionUnit.Name = "barEditExitComissionUnit";

            this.repComboExitComissionUnit.AutoHeight = false;
			this.repComboExitComissionUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboExitComissionUnit.Name = "repComboExitComissionUnit";

            this.barButtonPerformance.Caption = "Performance";
			this.barButtonPerformance.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.briefcase2_document;
			this.barButtonPerformance.Id = 122;
			this.barButtonPerformance.Name = "barButtonPerformance";
			this.barButtonPerformance.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem78.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem78.Appearance.Options.UseImage = true;
			toolTipTitleItem78.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem78.Text = "Performance report";
			toolTipItem78.LeftIndent = 6;
			toolTipItem78.Text = "Calcualte performance report for selected trade strategy.";
			superToolTip78.Items.Add(toolTipTitleItem78);
			superToolTip78.Items.Add(toolTipItem78);
			this.barButtonPerformance.SuperTip = superToolTip78;
			this.barButtonPerformance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPerformance_ItemClick);

            this.barButtonTrades.Caption = "Trades";
			this.barButtonTrades.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.cubes_yellow;
			this.barButtonTrades.Id = 123;
			this.barButtonTrades.Name = "barButtonTrades";
			this.barButtonTrades.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem79.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem79.Appearance.Options.UseImage = true;
			toolTipTitleItem79.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem79.Text = "Trade list";
			toolTipItem79.LeftIndent = 6;
			toolTipItem79.Text = "Show simulated trade list for selected strategy.";
			superToolTip79.Items.Add(toolTipTitleItem79);
			superToolTip79.Items.Add(toolTipItem79);
			this.barButtonTrades.SuperTip = superToolTip79;
			this.barButtonTrades.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonTrades_ItemClick);

            this.barButtonUpdate.Caption = "Update";
			this.barButtonUpdate.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.refresh;
			this.barButtonUpdate.Id = 124;
			this.barButtonUpdate.Name = "barButtonUpdate";
			this.barButtonUpdate.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem80.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem80.Appearance.Options.UseImage = true;
			toolTipTitleItem80.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem80.Text = "Update";
			toolTipItem80.LeftIndent = 6;
			toolTipItem80.Text = "Refresh current display.";
			superToolTip80.Items.Add(toolTipTitleItem80);
			superToolTip80.Items.Add(toolTipItem80);
			this.barButtonUpdate.SuperTip = superToolTip80;
			this.barButtonUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUpdate_ItemClick);

            this.barButtonReset.Caption = "Reset";
			this.barButtonReset.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.undo;
			this.barButtonReset.Id = 125;
			this.barButtonReset.Name = "barButtonReset";
			this.barButtonReset.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem81.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem81.Appearance.Options.UseImage = true;
			toolTipTitleItem81.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem81.Text = "Reset";
			toolTipItem81.LeftIndent = 6;
			toolTipItem81.Text = "Reset to original settings.";
			superToolTip81.Items.Add(toolTipTitleItem81);
			superToolTip81.Items.Add(toolTipItem81);
			this.barButtonReset.SuperTip = superToolTip81;
			this.barButtonReset.Visibility = ((DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never));

            this.barButtonExpert.Caption = "Expert Adviser";
			this.barButtonExpert.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.compass;
			this.barButtonExpert.Id = 126;
			this.barButtonExpert.Name = "barButtonExpert";
			this.barButtonExpert.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
			toolTipTitleItem82.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem82.Appearance.Options.UseImage = true;
			toolTipTitleItem82.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem82.Text = "Expert";
			toolTipItem82.LeftIndent = 6;
			toolTipItem82.Text = "Invokes automatic expert system to choose best trading strategy for current symbo" +
    "l based on strategy settings.";
			superToolTip82.Items.Add(toolTipTitleItem82);
			superToolTip82.Items.Add(toolTipItem82);
			this.barButtonExpert.SuperTip = superToolTip82;
			this.barButtonExpert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExpert_ItemClick);

			this.barButtonCalculate.Caption = "Calculate";
			this.barButtonCalculate.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.calculator;
			this.barButtonCalculate.Id = 127;
			this.barButtonCalculate.Name = "barButtonCalculate";
			this.barButtonCalculate.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));

            #endregion
        }
    }
}
