namespace CynoNo.Fusion.Studio
{
    partial class FormOrdersRibbon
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrdersRibbon));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            this.gridTable = new DevExpress.XtraGrid.GridControl();
            this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.styleControllerMain = new DevExpress.XtraEditors.StyleController(this.components);
            this.defaultLookAndFeelMain = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.mainRibbon_FormOrders = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.barListCategory = new DevExpress.XtraBars.BarListItem();
            this.barEditSymbol = new DevExpress.XtraBars.BarEditItem();
            this.repositoryEditSymbol = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barGroupSymbol = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonSearch = new DevExpress.XtraBars.BarButtonItem();
            this.barSelectSymbol = new DevExpress.XtraBars.BarEditItem();
            this.repositoryGridSymbol = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryGridSymbolAll = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barComboBroker = new DevExpress.XtraBars.BarEditItem();
            this.repComboBroker = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditBrokerUser = new DevExpress.XtraBars.BarEditItem();
            this.repEditBrokerUser = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditBrokerPass = new DevExpress.XtraBars.BarEditItem();
            this.repEditBrokerPass = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonBrokerConnect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBrokerSetup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOrderBuy = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOrderSell = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOrderSellShort = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBuyToCover = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExitAll = new DevExpress.XtraBars.BarButtonItem();
            this.barEditOrderExpire = new DevExpress.XtraBars.BarEditItem();
            this.repGroupOrderExpire = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.barEditOrderType = new DevExpress.XtraBars.BarEditItem();
            this.repComboOrderType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditOrderLimit = new DevExpress.XtraBars.BarEditItem();
            this.repEditOrderLimit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditOrderActivation = new DevExpress.XtraBars.BarEditItem();
            this.repEditOrderActivation = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditOrderVolume = new DevExpress.XtraBars.BarEditItem();
            this.repEditOrderVolume = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditTakeProfit = new DevExpress.XtraBars.BarEditItem();
            this.repEditTakeProfit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditDateOrderExpire = new DevExpress.XtraBars.BarEditItem();
            this.repDateOrderExpire = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.barEditTimeOrderExpire = new DevExpress.XtraBars.BarEditItem();
            this.repTimeOrderExpire = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.barButtonFillings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonTradingAccount = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOrderShort = new DevExpress.XtraBars.BarButtonItem();
            this.barEditExpirationType = new DevExpress.XtraBars.BarEditItem();
            this.repComboExpirationType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditOrderMaturityMonth = new DevExpress.XtraBars.BarEditItem();
            this.repEditOrderMaturityMonth = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditOrderMaturityYear = new DevExpress.XtraBars.BarEditItem();
            this.repEditOrderMaturityYear = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditOrderSymbolType = new DevExpress.XtraBars.BarEditItem();
            this.repComboOrderSymbolType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditOrderExchange = new DevExpress.XtraBars.BarEditItem();
            this.repComboOrderExchange = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonOrders = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBrokerDisconnect = new DevExpress.XtraBars.BarButtonItem();
            this.barBrokerConnectionStatus = new DevExpress.XtraBars.BarEditItem();
            this.repBrokerConnectionStatus = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDataConnectionStatus = new DevExpress.XtraBars.BarEditItem();
            this.repDataConnectionStatus = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barCheckDataConnect = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckAutoTrade = new DevExpress.XtraBars.BarCheckItem();
            this.imageListBig = new System.Windows.Forms.ImageList(this.components);
            this.ribbonCategoryGeneral = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPageTrade_FormOrders = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonGroupBrokerConnect = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupOrderSymbol = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupMaturity = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupOrderType = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageOrderExpire = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupExecTrade = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupBrokerReserve = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemMRUEditPortfolio = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.chartEditNumPoints = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryEditStep = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryChooseUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repComboIndShown = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repComboForecast = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repPopupTest = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repComboSelectChart = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repComboForecastBase = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repSpinForecastSteps = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repComboIndicatorAdd = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repComboIndChart = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repComboIndicatorShown = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repEditEntryComission = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repEditExitComission = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repEditShortThreshold = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repEditLongThreshold = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repEditShortTolerance = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repEditLongTolerance = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repEditEntrySlippage = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repEditExitSlippage = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repComboEntryComissionUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repComboExitComissionUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repComboStrategy = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repTextNumShares = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repEditHistoryLen = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTimeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.toolTipControllerMain = new DevExpress.Utils.ToolTipController(this.components);
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPage4 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPage5 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem16 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.defaultBarAndDockingOrders = new DevExpress.XtraBars.DefaultBarAndDockingController(this.components);
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.timerUpdateOrders = new System.Windows.Forms.Timer(this.components);
            DevExpress.XtraGrid.Views.Grid.GridView gridViewAll = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(gridViewAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainRibbon_FormOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryEditSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryGridSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryGridSymbolAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboBroker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditBrokerUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditBrokerPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repGroupOrderExpire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboOrderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderActivation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditTakeProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateOrderExpire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateOrderExpire.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTimeOrderExpire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboExpirationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderMaturityMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderMaturityYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboOrderSymbolType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboOrderExchange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBrokerConnectionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDataConnectionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditPortfolio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartEditNumPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryEditStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryChooseUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndShown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboForecast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPopupTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboSelectChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboForecastBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSpinForecastSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndicatorAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndicatorShown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditEntryComission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditExitComission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditShortThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditLongThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditShortTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditLongTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditEntrySlippage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditExitSlippage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboEntryComissionUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboExitComissionUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboStrategy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTextNumShares)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditHistoryLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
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
            this.gridTable.Location = new System.Drawing.Point(0, 214);
            this.gridTable.MainView = this.gridViewTable;
            this.gridTable.Name = "gridTable";
            this.gridTable.Size = new System.Drawing.Size(1595, 192);
            this.gridTable.TabIndex = 8;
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
            // defaultLookAndFeelMain
            // 
            this.defaultLookAndFeelMain.LookAndFeel.SkinName = "Black";
            // 
            // mainRibbon_FormOrders
            // 
            this.mainRibbon_FormOrders.ApplicationButtonText = null;
            this.mainRibbon_FormOrders.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("mainRibbon_FormOrders.ApplicationIcon")));
            this.mainRibbon_FormOrders.ExpandCollapseItem.Id = 0;
            this.mainRibbon_FormOrders.ExpandCollapseItem.Name = "";
            this.mainRibbon_FormOrders.Images = this.imageListSmall;
            this.mainRibbon_FormOrders.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mainRibbon_FormOrders.ExpandCollapseItem,
            this.barListCategory,
            this.barEditSymbol,
            this.barGroupSymbol,
            this.barButtonSearch,
            this.barSelectSymbol,
            this.barComboBroker,
            this.barEditBrokerUser,
            this.barEditBrokerPass,
            this.barButtonBrokerConnect,
            this.barButtonBrokerSetup,
            this.barButtonOrderBuy,
            this.barButtonOrderSell,
            this.barButtonOrderSellShort,
            this.barButtonBuyToCover,
            this.barButtonExitAll,
            this.barEditOrderExpire,
            this.barEditOrderType,
            this.barEditOrderLimit,
            this.barEditOrderActivation,
            this.barEditOrderVolume,
            this.barEditTakeProfit,
            this.barEditDateOrderExpire,
            this.barEditTimeOrderExpire,
            this.barButtonFillings,
            this.barButtonTradingAccount,
            this.barButtonOrderShort,
            this.barEditExpirationType,
            this.barEditOrderMaturityMonth,
            this.barEditOrderMaturityYear,
            this.barEditOrderSymbolType,
            this.barEditOrderExchange,
            this.barButtonOrders,
            this.barButtonBrokerDisconnect,
            this.barBrokerConnectionStatus,
            this.barDataConnectionStatus,
            this.barCheckDataConnect,
            this.barCheckAutoTrade});
            this.mainRibbon_FormOrders.LargeImages = this.imageListBig;
            this.mainRibbon_FormOrders.Location = new System.Drawing.Point(0, 0);
            this.mainRibbon_FormOrders.MaxItemId = 200;
            this.mainRibbon_FormOrders.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.mainRibbon_FormOrders.Name = "mainRibbon_FormOrders";
            this.mainRibbon_FormOrders.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonCategoryGeneral});
            this.mainRibbon_FormOrders.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            this.mainRibbon_FormOrders.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageTrade_FormOrders});
            this.mainRibbon_FormOrders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMRUEditPortfolio,
            this.repositoryEditSymbol,
            this.repositoryGridSymbol,
            this.chartEditNumPoints,
            this.repositoryEditStep,
            this.repositoryChooseUnit,
            this.repProgress,
            this.repComboIndShown,
            this.repComboForecast,
            this.repPopupTest,
            this.repComboSelectChart,
            this.repComboForecastBase,
            this.repSpinForecastSteps,
            this.repComboIndicatorAdd,
            this.repComboIndChart,
            this.repComboIndicatorShown,
            this.repEditEntryComission,
            this.repEditExitComission,
            this.repEditShortThreshold,
            this.repEditLongThreshold,
            this.repEditShortTolerance,
            this.repEditLongTolerance,
            this.repEditEntrySlippage,
            this.repEditExitSlippage,
            this.repComboEntryComissionUnit,
            this.repComboExitComissionUnit,
            this.repComboStrategy,
            this.repTextNumShares,
            this.repEditHistoryLen,
            this.repComboBroker,
            this.repEditBrokerUser,
            this.repEditBrokerPass,
            this.repGroupOrderExpire,
            this.repComboOrderType,
            this.repEditOrderLimit,
            this.repEditOrderActivation,
            this.repEditOrderVolume,
            this.repEditTakeProfit,
            this.repositoryItemTimeEdit1,
            this.repDateOrderExpire,
            this.repTimeOrderExpire,
            this.repComboExpirationType,
            this.repositoryItemDateEdit1,
            this.repEditOrderMaturityMonth,
            this.repEditOrderMaturityYear,
            this.repComboOrderSymbolType,
            this.repComboOrderExchange,
            this.repBrokerConnectionStatus,
            this.repDataConnectionStatus});
            this.mainRibbon_FormOrders.SelectedPage = this.ribbonPageTrade_FormOrders;
            this.mainRibbon_FormOrders.ShowCategoryInCaption = false;
            this.mainRibbon_FormOrders.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.mainRibbon_FormOrders.ShowToolbarCustomizeItem = false;
            this.mainRibbon_FormOrders.Size = new System.Drawing.Size(1595, 148);
            this.mainRibbon_FormOrders.Toolbar.ShowCustomizeItem = false;
            this.mainRibbon_FormOrders.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.mainRibbon_FormOrders.ToolTipController = this.toolTipControllerMain;
            // 
            // imageListSmall
            // 
            this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSmall.Images.SetKeyName(0, "about.png");
            this.imageListSmall.Images.SetKeyName(1, "");
            this.imageListSmall.Images.SetKeyName(2, "");
            this.imageListSmall.Images.SetKeyName(3, "");
            this.imageListSmall.Images.SetKeyName(4, "");
            this.imageListSmall.Images.SetKeyName(5, "help2.png");
            this.imageListSmall.Images.SetKeyName(6, "");
            this.imageListSmall.Images.SetKeyName(7, "");
            // 
            // barListCategory
            // 
            this.barListCategory.Caption = "Category";
            this.barListCategory.Id = 39;
            this.barListCategory.LargeGlyph = global::CynoNo.Fusion.Studio.Properties.Resources.folder_document;
            this.barListCategory.Name = "barListCategory";
            this.barListCategory.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barListCategory.Strings.AddRange(new object[] {
            "String 1",
            "String 2",
            "String 3"});
            // 
            // barEditSymbol
            // 
            this.barEditSymbol.Caption = "   Symbol:";
            this.barEditSymbol.Edit = this.repositoryEditSymbol;
            this.barEditSymbol.Id = 40;
            this.barEditSymbol.Name = "barEditSymbol";
            toolTipTitleItem1.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem1.Appearance.Options.UseImage = true;
            toolTipTitleItem1.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem1.Text = "Symbol";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem16.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.barEditSymbol.SuperTip = superToolTip1;
            this.barEditSymbol.Width = 200;
            // 
            // repositoryEditSymbol
            // 
            this.repositoryEditSymbol.AutoHeight = false;
            this.repositoryEditSymbol.Name = "repositoryEditSymbol";
            // 
            // barGroupSymbol
            // 
            this.barGroupSymbol.Id = 46;
            this.barGroupSymbol.Name = "barGroupSymbol";
            // 
            // barButtonSearch
            // 
            this.barButtonSearch.Caption = "Search";
            this.barButtonSearch.Id = 47;
            this.barButtonSearch.LargeGlyph = global::CynoNo.Fusion.Studio.Properties.Resources.find_text;
            this.barButtonSearch.Name = "barButtonSearch";
            this.barButtonSearch.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem2.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem2.Appearance.Options.UseImage = true;
            toolTipTitleItem2.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem2.Text = "Search symbol";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Fill name into \"Symbol\" field and search it in current provider scope.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.barButtonSearch.SuperTip = superToolTip2;
            // 
            // barSelectSymbol
            // 
            this.barSelectSymbol.Caption = "   Security:  ";
            this.barSelectSymbol.Edit = this.repositoryGridSymbol;
            this.barSelectSymbol.Id = 60;
            this.barSelectSymbol.Name = "barSelectSymbol";
            toolTipTitleItem3.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem3.Appearance.Options.UseImage = true;
            toolTipTitleItem3.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem3.Text = "Symbol list";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Full list of symbols available on selected provider and data source.Open and browse list to pick up right symbol for chart or other kind of view.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.barSelectSymbol.SuperTip = superToolTip3;
            this.barSelectSymbol.Width = 200;
            // 
            // repositoryGridSymbol
            // 
            this.repositoryGridSymbol.AutoHeight = false;
            this.repositoryGridSymbol.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryGridSymbol.Name = "repositoryGridSymbol";
            this.repositoryGridSymbol.NullText = "[Select symbol]";
            this.repositoryGridSymbol.View = this.repositoryGridSymbolAll;
            // 
            // repositoryGridSymbolAll
            // 
            this.repositoryGridSymbolAll.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryGridSymbolAll.Name = "repositoryGridSymbolAll";
            this.repositoryGridSymbolAll.OptionsBehavior.Editable = false;
            this.repositoryGridSymbolAll.OptionsCustomization.AllowColumnMoving = false;
            this.repositoryGridSymbolAll.OptionsCustomization.AllowFilter = false;
            this.repositoryGridSymbolAll.OptionsCustomization.AllowGroup = false;
            this.repositoryGridSymbolAll.OptionsCustomization.AllowSort = false;
            this.repositoryGridSymbolAll.OptionsLayout.Columns.AddNewColumns = false;
            this.repositoryGridSymbolAll.OptionsLayout.Columns.RemoveOldColumns = false;
            this.repositoryGridSymbolAll.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryGridSymbolAll.OptionsView.ShowGroupPanel = false;
            this.repositoryGridSymbolAll.OptionsView.ShowIndicator = false;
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
            this.barButtonBrokerConnect.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem4.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem4.Appearance.Options.UseImage = true;
            toolTipTitleItem4.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem4.Text = "Connect to broker";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Hit this button to connect to your currently selected broker. Trading controls and functions become active after successfull connection.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.barButtonBrokerConnect.SuperTip = superToolTip4;
            this.barButtonBrokerConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBrokerConnect_ItemClick);
            // 
            // barButtonBrokerSetup
            // 
            this.barButtonBrokerSetup.Caption = "Brokers";
            this.barButtonBrokerSetup.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.auction_hammer_32;
            this.barButtonBrokerSetup.Id = 158;
            this.barButtonBrokerSetup.Name = "barButtonBrokerSetup";
            this.barButtonBrokerSetup.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem5.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem5.Appearance.Options.UseImage = true;
            toolTipTitleItem5.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem5.Text = "Broker connections";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = resources.GetString("toolTipItem18.Text");
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.barButtonBrokerSetup.SuperTip = superToolTip5;
            this.barButtonBrokerSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBrokerSetup_ItemClick);
            // 
            // barButtonOrderBuy
            // 
            this.barButtonOrderBuy.Caption = "Buy";
            this.barButtonOrderBuy.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.nav_plain_green_32;
            this.barButtonOrderBuy.Id = 159;
            this.barButtonOrderBuy.Name = "barButtonOrderBuy";
            this.barButtonOrderBuy.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem6.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem6.Appearance.Options.UseImage = true;
            toolTipTitleItem6.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem6.Text = "Buy";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Send buy order for the selected symbol according to entered order options. The order will be sent immediately when you hit this button.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.barButtonOrderBuy.SuperTip = superToolTip6;
            this.barButtonOrderBuy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOrderBuy_ItemClick);
            // 
            // barButtonOrderSell
            // 
            this.barButtonOrderSell.Caption = "Sell";
            this.barButtonOrderSell.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.nav_plain_red_32;
            this.barButtonOrderSell.Id = 160;
            this.barButtonOrderSell.Name = "barButtonOrderSell";
            this.barButtonOrderSell.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem7.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem7.Appearance.Options.UseImage = true;
            toolTipTitleItem7.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem7.Text = "Sell";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Send sell order for the selected symbol according to entered order options. The order will be sent immediately when you hit this button.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.barButtonOrderSell.SuperTip = superToolTip7;
            this.barButtonOrderSell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOrderSell_ItemClick);
            // 
            // barButtonOrderSellShort
            // 
            this.barButtonOrderSellShort.Caption = "Sell Short";
            this.barButtonOrderSellShort.Id = 161;
            this.barButtonOrderSellShort.Name = "barButtonOrderSellShort";
            this.barButtonOrderSellShort.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonBuyToCover
            // 
            this.barButtonBuyToCover.Caption = "Buy To Cover";
            this.barButtonBuyToCover.Id = 162;
            this.barButtonBuyToCover.Name = "barButtonBuyToCover";
            this.barButtonBuyToCover.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonExitAll
            // 
            this.barButtonExitAll.Caption = "Cancel All Trades";
            this.barButtonExitAll.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.stop_32;
            this.barButtonExitAll.Id = 163;
            this.barButtonExitAll.Name = "barButtonExitAll";
            this.barButtonExitAll.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem8.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem8.Appearance.Options.UseImage = true;
            toolTipTitleItem8.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem8.Text = "Cancel orders";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Immediately cancels all your pending orders.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.barButtonExitAll.SuperTip = superToolTip8;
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
            this.barButtonFillings.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonFillings.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonTradingAccount
            // 
            this.barButtonTradingAccount.Caption = "Account";
            this.barButtonTradingAccount.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.money_32;
            this.barButtonTradingAccount.Id = 183;
            this.barButtonTradingAccount.Name = "barButtonTradingAccount";
            this.barButtonTradingAccount.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem9.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem9.Appearance.Options.UseImage = true;
            toolTipTitleItem9.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem9.Text = "Account summary";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "This gives the review of your brokerage account for selected broker.";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.barButtonTradingAccount.SuperTip = superToolTip9;
            this.barButtonTradingAccount.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonOrderShort
            // 
            this.barButtonOrderShort.Caption = "Sell Short";
            this.barButtonOrderShort.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.nav_plain_blue_32;
            this.barButtonOrderShort.Id = 185;
            this.barButtonOrderShort.Name = "barButtonOrderShort";
            this.barButtonOrderShort.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem10.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem10.Appearance.Options.UseImage = true;
            toolTipTitleItem10.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem10.Text = "Sell short";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Send short sale order for the selected symbol according to entered order options. The order will be sent immediately when you hit this button.";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.barButtonOrderShort.SuperTip = superToolTip10;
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
            this.barEditOrderSymbolType.Caption = "   Type:       ";
            this.barEditOrderSymbolType.Edit = this.repComboOrderSymbolType;
            this.barEditOrderSymbolType.Id = 190;
            this.barEditOrderSymbolType.Name = "barEditOrderSymbolType";
            this.barEditOrderSymbolType.Width = 200;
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
            this.barButtonOrders.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem11.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem11.Appearance.Options.UseImage = true;
            toolTipTitleItem11.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem11.Text = "Orders";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "The list of pending and executed orders you have.";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.barButtonOrders.SuperTip = superToolTip11;
            // 
            // barButtonBrokerDisconnect
            // 
            this.barButtonBrokerDisconnect.Caption = "Disconnect";
            this.barButtonBrokerDisconnect.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.plug_delete_32;
            this.barButtonBrokerDisconnect.Id = 193;
            this.barButtonBrokerDisconnect.Name = "barButtonBrokerDisconnect";
            this.barButtonBrokerDisconnect.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem12.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem12.Appearance.Options.UseImage = true;
            toolTipTitleItem12.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem12.Text = "Disconnect from broker";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Break active broker connection and go offline.";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            this.barButtonBrokerDisconnect.SuperTip = superToolTip12;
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
            this.repBrokerConnectionStatus.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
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
            this.barCheckDataConnect.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem13.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem13.Appearance.Options.UseImage = true;
            toolTipTitleItem13.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem13.Text = "Connect to real time Data";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = resources.GetString("toolTipItem26.Text");
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem13);
            this.barCheckDataConnect.SuperTip = superToolTip13;
            // 
            // barCheckAutoTrade
            // 
            this.barCheckAutoTrade.Caption = "Automatic Trading";
            this.barCheckAutoTrade.Id = 198;
            this.barCheckAutoTrade.LargeGlyph = global::CynoNo.Fusion.Studio.Properties.Resources.flash_32;
            this.barCheckAutoTrade.Name = "barCheckAutoTrade";
            this.barCheckAutoTrade.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem14.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem14.Appearance.Options.UseImage = true;
            toolTipTitleItem14.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem14.Text = "Automated trading";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Automated trading/Enable or disable automated trading with the selected expert adviser on the current symbol.";
            superToolTip14.Items.Add(toolTipTitleItem14);
            superToolTip14.Items.Add(toolTipItem14);
            this.barCheckAutoTrade.SuperTip = superToolTip14;
            // 
            // imageListBig
            // 
            this.imageListBig.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBig.ImageStream")));
            this.imageListBig.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListBig.Images.SetKeyName(0, "folder_new.ico");
            this.imageListBig.Images.SetKeyName(1, "about.ico");
            this.imageListBig.Images.SetKeyName(2, "help2.ico");
            this.imageListBig.Images.SetKeyName(3, "help.ico");
            this.imageListBig.Images.SetKeyName(4, "door.ico");
            // 
            // ribbonCategoryGeneral
            // 
            this.ribbonCategoryGeneral.Color = System.Drawing.Color.Empty;
            this.ribbonCategoryGeneral.Name = "ribbonCategoryGeneral";
            this.ribbonCategoryGeneral.Text = "General";
            this.ribbonCategoryGeneral.Visible = false;
            // 
            // ribbonPageTrade_FormOrders
            // 
            this.ribbonPageTrade_FormOrders.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonGroupBrokerConnect,
            this.ribbonGroupOrderSymbol,
            this.ribbonGroupMaturity,
            this.ribbonGroupOrderType,
            this.ribbonPageOrderExpire,
            this.ribbonGroupExecTrade,
            this.ribbonGroupBrokerReserve});
            this.ribbonPageTrade_FormOrders.Name = "ribbonPageTrade_FormOrders";
            this.ribbonPageTrade_FormOrders.Text = "Trade Broker";
            // 
            // ribbonGroupBrokerConnect
            // 
            this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barComboBroker);
            this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barEditOrderExchange);
            this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barButtonBrokerConnect);
            this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barButtonBrokerDisconnect);
            this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barButtonBrokerSetup);
            this.ribbonGroupBrokerConnect.Name = "ribbonGroupBrokerConnect";
            this.ribbonGroupBrokerConnect.ShowCaptionButton = false;
            this.ribbonGroupBrokerConnect.Text = "Broker Connect";
            // 
            // ribbonGroupOrderSymbol
            // 
            this.ribbonGroupOrderSymbol.ItemLinks.Add(this.barEditOrderSymbolType);
            this.ribbonGroupOrderSymbol.ItemLinks.Add(this.barSelectSymbol);
            this.ribbonGroupOrderSymbol.Name = "ribbonGroupOrderSymbol";
            this.ribbonGroupOrderSymbol.ShowCaptionButton = false;
            this.ribbonGroupOrderSymbol.Text = "Order Symbol";
            // 
            // ribbonGroupMaturity
            // 
            this.ribbonGroupMaturity.ItemLinks.Add(this.barEditOrderMaturityMonth);
            this.ribbonGroupMaturity.ItemLinks.Add(this.barEditOrderMaturityYear);
            this.ribbonGroupMaturity.Name = "ribbonGroupMaturity";
            this.ribbonGroupMaturity.ShowCaptionButton = false;
            this.ribbonGroupMaturity.Text = "Maturity";
            // 
            // ribbonGroupOrderType
            // 
            this.ribbonGroupOrderType.ItemLinks.Add(this.barEditOrderType);
            this.ribbonGroupOrderType.ItemLinks.Add(this.barEditOrderVolume);
            this.ribbonGroupOrderType.ItemLinks.Add(this.barEditOrderLimit, true);
            this.ribbonGroupOrderType.ItemLinks.Add(this.barEditOrderActivation);
            this.ribbonGroupOrderType.Name = "ribbonGroupOrderType";
            this.ribbonGroupOrderType.ShowCaptionButton = false;
            this.ribbonGroupOrderType.Text = "Order Info";
            // 
            // ribbonPageOrderExpire
            // 
            this.ribbonPageOrderExpire.ItemLinks.Add(this.barEditExpirationType);
            this.ribbonPageOrderExpire.ItemLinks.Add(this.barEditDateOrderExpire);
            this.ribbonPageOrderExpire.Name = "ribbonPageOrderExpire";
            this.ribbonPageOrderExpire.ShowCaptionButton = false;
            this.ribbonPageOrderExpire.Text = "Order Expiration";
            // 
            // ribbonGroupExecTrade
            // 
            this.ribbonGroupExecTrade.ItemLinks.Add(this.barButtonOrderBuy);
            this.ribbonGroupExecTrade.ItemLinks.Add(this.barButtonOrderSell);
            this.ribbonGroupExecTrade.ItemLinks.Add(this.barButtonOrderShort);
            this.ribbonGroupExecTrade.ItemLinks.Add(this.barButtonExitAll);
            this.ribbonGroupExecTrade.Name = "ribbonGroupExecTrade";
            this.ribbonGroupExecTrade.ShowCaptionButton = false;
            this.ribbonGroupExecTrade.Text = "Trade Execution";
            // 
            // ribbonGroupBrokerReserve
            // 
            this.ribbonGroupBrokerReserve.ItemLinks.Add(this.barEditBrokerUser);
            this.ribbonGroupBrokerReserve.ItemLinks.Add(this.barEditBrokerPass);
            this.ribbonGroupBrokerReserve.ItemLinks.Add(this.barEditOrderExpire);
            this.ribbonGroupBrokerReserve.ItemLinks.Add(this.barEditTimeOrderExpire);
            this.ribbonGroupBrokerReserve.Name = "ribbonGroupBrokerReserve";
            this.ribbonGroupBrokerReserve.ShowCaptionButton = false;
            this.ribbonGroupBrokerReserve.Text = "Reserve";
            this.ribbonGroupBrokerReserve.Visible = false;
            // 
            // repositoryItemMRUEditPortfolio
            // 
            this.repositoryItemMRUEditPortfolio.AutoHeight = false;
            this.repositoryItemMRUEditPortfolio.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMRUEditPortfolio.Name = "repositoryItemMRUEditPortfolio";
            // 
            // chartEditNumPoints
            // 
            this.chartEditNumPoints.AutoHeight = false;
            this.chartEditNumPoints.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.chartEditNumPoints.IsFloatValue = false;
            this.chartEditNumPoints.Mask.EditMask = "N00";
            this.chartEditNumPoints.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.chartEditNumPoints.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.chartEditNumPoints.Name = "chartEditNumPoints";
            this.chartEditNumPoints.NullText = "100";
            // 
            // repositoryEditStep
            // 
            this.repositoryEditStep.AutoHeight = false;
            this.repositoryEditStep.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryEditStep.IsFloatValue = false;
            this.repositoryEditStep.Mask.EditMask = "N00";
            this.repositoryEditStep.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.repositoryEditStep.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryEditStep.Name = "repositoryEditStep";
            this.repositoryEditStep.NullText = "1";
            // 
            // repositoryChooseUnit
            // 
            this.repositoryChooseUnit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryChooseUnit.AutoHeight = false;
            this.repositoryChooseUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryChooseUnit.Items.AddRange(new object[] {
            "Ticks",
            "Minutes",
            "Hours",
            "Days",
            "Weeks",
            "Months"});
            this.repositoryChooseUnit.Name = "repositoryChooseUnit";
            this.repositoryChooseUnit.NullText = "Ticks";
            this.repositoryChooseUnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repProgress
            // 
            this.repProgress.Name = "repProgress";
            // 
            // repComboIndShown
            // 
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
            // 
            // repComboForecast
            // 
            this.repComboForecast.AutoHeight = false;
            this.repComboForecast.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboForecast.Name = "repComboForecast";
            this.repComboForecast.NullText = "[None]";
            this.repComboForecast.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repPopupTest
            // 
            this.repPopupTest.AutoHeight = false;
            this.repPopupTest.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repPopupTest.Name = "repPopupTest";
            // 
            // repComboSelectChart
            // 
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
            // 
            // repComboForecastBase
            // 
            this.repComboForecastBase.AutoHeight = false;
            this.repComboForecastBase.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboForecastBase.Name = "repComboForecastBase";
            // 
            // repSpinForecastSteps
            // 
            this.repSpinForecastSteps.AutoHeight = false;
            this.repSpinForecastSteps.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repSpinForecastSteps.Name = "repSpinForecastSteps";
            // 
            // repComboIndicatorAdd
            // 
            this.repComboIndicatorAdd.AutoHeight = false;
            this.repComboIndicatorAdd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboIndicatorAdd.Name = "repComboIndicatorAdd";
            this.repComboIndicatorAdd.NullText = "[None]";
            this.repComboIndicatorAdd.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repComboIndChart
            // 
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
            // 
            // repComboIndicatorShown
            // 
            this.repComboIndicatorShown.AutoHeight = false;
            this.repComboIndicatorShown.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboIndicatorShown.Name = "repComboIndicatorShown";
            this.repComboIndicatorShown.NullText = "[None]";
            this.repComboIndicatorShown.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repEditEntryComission
            // 
            this.repEditEntryComission.AutoHeight = false;
            this.repEditEntryComission.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditEntryComission.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repEditEntryComission.Name = "repEditEntryComission";
            this.repEditEntryComission.NullText = "0";
            // 
            // repEditExitComission
            // 
            this.repEditExitComission.AutoHeight = false;
            this.repEditExitComission.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditExitComission.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repEditExitComission.Name = "repEditExitComission";
            this.repEditExitComission.NullText = "0";
            // 
            // repEditShortThreshold
            // 
            this.repEditShortThreshold.AutoHeight = false;
            this.repEditShortThreshold.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditShortThreshold.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repEditShortThreshold.Name = "repEditShortThreshold";
            this.repEditShortThreshold.NullText = "0";
            // 
            // repEditLongThreshold
            // 
            this.repEditLongThreshold.AutoHeight = false;
            this.repEditLongThreshold.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditLongThreshold.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repEditLongThreshold.Name = "repEditLongThreshold";
            this.repEditLongThreshold.NullText = "0";
            // 
            // repEditShortTolerance
            // 
            this.repEditShortTolerance.AutoHeight = false;
            this.repEditShortTolerance.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditShortTolerance.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repEditShortTolerance.Name = "repEditShortTolerance";
            this.repEditShortTolerance.NullText = "0";
            // 
            // repEditLongTolerance
            // 
            this.repEditLongTolerance.AutoHeight = false;
            this.repEditLongTolerance.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditLongTolerance.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repEditLongTolerance.Name = "repEditLongTolerance";
            this.repEditLongTolerance.NullText = "0";
            // 
            // repEditEntrySlippage
            // 
            this.repEditEntrySlippage.AutoHeight = false;
            this.repEditEntrySlippage.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditEntrySlippage.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repEditEntrySlippage.Name = "repEditEntrySlippage";
            this.repEditEntrySlippage.NullText = "0";
            // 
            // repEditExitSlippage
            // 
            this.repEditExitSlippage.AutoHeight = false;
            this.repEditExitSlippage.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditExitSlippage.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repEditExitSlippage.Name = "repEditExitSlippage";
            this.repEditExitSlippage.NullText = "0";
            // 
            // repComboEntryComissionUnit
            // 
            this.repComboEntryComissionUnit.AutoHeight = false;
            this.repComboEntryComissionUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboEntryComissionUnit.Name = "repComboEntryComissionUnit";
            // 
            // repComboExitComissionUnit
            // 
            this.repComboExitComissionUnit.AutoHeight = false;
            this.repComboExitComissionUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboExitComissionUnit.Name = "repComboExitComissionUnit";
            // 
            // repComboStrategy
            // 
            this.repComboStrategy.AutoHeight = false;
            this.repComboStrategy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboStrategy.Name = "repComboStrategy";
            this.repComboStrategy.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
            // repEditHistoryLen
            // 
            this.repEditHistoryLen.AutoHeight = false;
            this.repEditHistoryLen.EditFormat.FormatString = "d1";
            this.repEditHistoryLen.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditHistoryLen.Name = "repEditHistoryLen";
            this.repEditHistoryLen.NullText = "0";
            // 
            // repositoryItemTimeEdit1
            // 
            this.repositoryItemTimeEdit1.AutoHeight = false;
            this.repositoryItemTimeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemTimeEdit1.Name = "repositoryItemTimeEdit1";
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // toolTipControllerMain
            // 
            this.toolTipControllerMain.AutoPopDelay = 60000;
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonGroup1.Caption = "Status";
            this.barButtonGroup1.Id = 7;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Home";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem4);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem5);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "File";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "New";
            this.barButtonItem2.Id = 0;
            this.barButtonItem2.LargeImageIndex = 0;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Save";
            this.barButtonItem3.Id = 1;
            this.barButtonItem3.ImageIndex = 4;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Save As...";
            this.barButtonItem4.Id = 2;
            this.barButtonItem4.ImageIndex = 3;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Close";
            this.barButtonItem5.Id = 3;
            this.barButtonItem5.ImageIndex = 2;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem6);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem7);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem8);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem9);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem10);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem11);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem12);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem13);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Area";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Home";
            this.barButtonItem6.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.Glyph")));
            this.barButtonItem6.Id = 12;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "User";
            this.barButtonItem7.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.Glyph")));
            this.barButtonItem7.Id = 11;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Data";
            this.barButtonItem8.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem8.Glyph")));
            this.barButtonItem8.Id = 13;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Chart";
            this.barButtonItem9.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem9.Glyph")));
            this.barButtonItem9.Id = 14;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Radar";
            this.barButtonItem10.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem10.Glyph")));
            this.barButtonItem10.Id = 15;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Trade";
            this.barButtonItem11.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem11.Glyph")));
            this.barButtonItem11.Id = 16;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "Account";
            this.barButtonItem12.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem12.Glyph")));
            this.barButtonItem12.Id = 17;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem13
            // 
            this.barButtonItem13.Caption = "Settings";
            this.barButtonItem13.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem13.Glyph")));
            this.barButtonItem13.Id = 18;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem14);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Exit";
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Caption = "Exit";
            this.barButtonItem14.Id = 10;
            this.barButtonItem14.LargeImageIndex = 4;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Data";
            // 
            // ribbonPage3
            // 
            this.ribbonPage3.Name = "ribbonPage3";
            this.ribbonPage3.Text = "Chart";
            // 
            // ribbonPage4
            // 
            this.ribbonPage4.Name = "ribbonPage4";
            this.ribbonPage4.Text = "Radar";
            // 
            // ribbonPage5
            // 
            this.ribbonPage5.Name = "ribbonPage5";
            this.ribbonPage5.Text = "Trade";
            // 
            // barButtonItem15
            // 
            this.barButtonItem15.Caption = "About..";
            this.barButtonItem15.Id = 4;
            this.barButtonItem15.ImageIndex = 0;
            this.barButtonItem15.LargeImageIndex = 1;
            this.barButtonItem15.Name = "barButtonItem15";
            // 
            // barButtonItem16
            // 
            this.barButtonItem16.Caption = "Help";
            this.barButtonItem16.Id = 5;
            this.barButtonItem16.ImageIndex = 5;
            this.barButtonItem16.LargeImageIndex = 2;
            this.barButtonItem16.Name = "barButtonItem16";
            // 
            // barButtonItem17
            // 
            this.barButtonItem17.Caption = "License..";
            this.barButtonItem17.Id = 6;
            this.barButtonItem17.ImageIndex = 7;
            this.barButtonItem17.Name = "barButtonItem17";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "Algorithm:";
            this.barEditItem1.Edit = this.repComboForecast;
            this.barEditItem1.EditValue = "[None]";
            this.barEditItem1.Id = 87;
            this.barEditItem1.Name = "barEditItem1";
            toolTipTitleItem15.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem15.Appearance.Options.UseImage = true;
            toolTipTitleItem15.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem15.Text = "Strategy selection";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Select trading strategy for current symbol from the list.";
            superToolTip15.Items.Add(toolTipTitleItem15);
            superToolTip15.Items.Add(toolTipItem15);
            this.barEditItem1.SuperTip = superToolTip15;
            this.barEditItem1.Width = 200;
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
            this.panelTop.Location = new System.Drawing.Point(0, 148);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1595, 66);
            this.panelTop.TabIndex = 5;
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
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.buttonCancel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 406);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1595, 51);
            this.panelControl1.TabIndex = 7;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Image = global::CynoNo.Fusion.Studio.Properties.Resources.delete2;
            this.buttonCancel.Location = new System.Drawing.Point(1457, 16);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(120, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel order";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // timerUpdateOrders
            // 
            this.timerUpdateOrders.Interval = 1000;
            this.timerUpdateOrders.Tick += new System.EventHandler(this.timerUpdateOrders_Tick);
            // 
            // FormOrdersRibbon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1595, 457);
            this.Controls.Add(this.gridTable);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.mainRibbon_FormOrders);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormOrdersRibbon";
            this.Ribbon = this.mainRibbon_FormOrders;
            this.Text = "Trading Orders";
            this.Activated += new System.EventHandler(this.FormOrders_Activated);
            this.Load += new System.EventHandler(this.FormOrders_Load);
            ((System.ComponentModel.ISupportInitialize)(gridViewAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainRibbon_FormOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryEditSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryGridSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryGridSymbolAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboBroker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditBrokerUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditBrokerPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repGroupOrderExpire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboOrderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderActivation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditTakeProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateOrderExpire.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateOrderExpire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTimeOrderExpire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboExpirationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderMaturityMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderMaturityYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboOrderSymbolType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboOrderExchange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBrokerConnectionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDataConnectionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditPortfolio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartEditNumPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryEditStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryChooseUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndShown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboForecast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPopupTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboSelectChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboForecastBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSpinForecastSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndicatorAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndicatorShown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditEntryComission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditExitComission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditShortThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditLongThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditShortTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditLongTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditEntrySlippage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditExitSlippage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboEntryComissionUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboExitComissionUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboStrategy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTextNumShares)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditHistoryLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.StyleController styleControllerMain;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeelMain;
        private DevExpress.XtraBars.Ribbon.RibbonControl mainRibbon_FormOrders;
        private System.Windows.Forms.ImageList imageListSmall;
        private System.Windows.Forms.ImageList imageListBig;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage4;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditPortfolio;
        private DevExpress.XtraBars.BarListItem barListCategory;
        private DevExpress.XtraBars.BarEditItem barEditSymbol;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryEditSymbol;
        private DevExpress.XtraBars.BarButtonGroup barGroupSymbol;
        private DevExpress.XtraBars.BarButtonItem barButtonSearch;
        private DevExpress.XtraBars.BarEditItem barSelectSymbol;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryGridSymbol;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryGridSymbolAll;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit chartEditNumPoints;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryEditStep;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryChooseUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboIndShown;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboForecast;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repPopupTest;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboSelectChart;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboForecastBase;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repSpinForecastSteps;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboIndicatorAdd;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboIndChart;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboIndicatorShown;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditEntryComission;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditExitComission;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditShortThreshold;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditLongThreshold;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditShortTolerance;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditLongTolerance;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditEntrySlippage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditExitSlippage;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboEntryComissionUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboExitComissionUnit;
        private DevExpress.Utils.ToolTipController toolTipControllerMain;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboStrategy;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTextNumShares;
        private DevExpress.XtraBars.DefaultBarAndDockingController defaultBarAndDockingOrders;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditHistoryLen;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageTrade_FormOrders;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupBrokerConnect;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupOrderType;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupExecTrade;
        private DevExpress.XtraBars.BarEditItem barComboBroker;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboBroker;
        private DevExpress.XtraBars.BarEditItem barEditBrokerUser;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditBrokerUser;
        private DevExpress.XtraBars.BarEditItem barEditBrokerPass;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditBrokerPass;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonBrokerConnect;
        private DevExpress.XtraBars.BarButtonItem barButtonBrokerSetup;
        private DevExpress.XtraBars.BarButtonItem barButtonOrderBuy;
        private DevExpress.XtraBars.BarButtonItem barButtonOrderSell;
        private DevExpress.XtraBars.BarButtonItem barButtonOrderSellShort;
        private DevExpress.XtraBars.BarButtonItem barButtonBuyToCover;
        private DevExpress.XtraBars.BarButtonItem barButtonExitAll;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageOrderExpire;
        private DevExpress.XtraBars.BarEditItem barEditOrderExpire;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repGroupOrderExpire;
        private DevExpress.XtraBars.BarEditItem barEditOrderType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboOrderType;
        private DevExpress.XtraBars.BarEditItem barEditOrderLimit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditOrderLimit;
        private DevExpress.XtraBars.BarEditItem barEditOrderActivation;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditOrderActivation;
        private DevExpress.XtraBars.BarEditItem barEditOrderVolume;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditOrderVolume;
        private DevExpress.XtraBars.BarEditItem barEditTakeProfit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditTakeProfit;
        private DevExpress.XtraBars.BarEditItem barEditDateOrderExpire;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDateOrderExpire;
        private DevExpress.XtraBars.BarEditItem barEditTimeOrderExpire;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repTimeOrderExpire;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupOrderSymbol;
        private DevExpress.XtraBars.BarButtonItem barButtonFillings;
        private DevExpress.XtraBars.BarButtonItem barButtonTradingAccount;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonCategoryGeneral;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupBrokerReserve;
        private DevExpress.XtraBars.BarButtonItem barButtonOrderShort;
        private DevExpress.XtraBars.BarEditItem barEditExpirationType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboExpirationType;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupMaturity;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.BarEditItem barEditOrderMaturityMonth;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditOrderMaturityMonth;
        private DevExpress.XtraBars.BarEditItem barEditOrderMaturityYear;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditOrderMaturityYear;
        private DevExpress.XtraBars.BarEditItem barEditOrderSymbolType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboOrderSymbolType;
        private DevExpress.XtraBars.BarEditItem barEditOrderExchange;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboOrderExchange;
        private DevExpress.XtraBars.BarButtonItem barButtonOrders;
        private DevExpress.XtraBars.BarButtonItem barButtonBrokerDisconnect;
        private DevExpress.XtraBars.BarEditItem barBrokerConnectionStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repBrokerConnectionStatus;
        private DevExpress.XtraBars.BarEditItem barDataConnectionStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repDataConnectionStatus;
        private DevExpress.XtraBars.BarCheckItem barCheckDataConnect;
        private DevExpress.XtraBars.BarCheckItem barCheckAutoTrade;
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
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraGrid.GridControl gridTable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
        private System.Windows.Forms.Timer timerUpdateOrders;
    }
}
