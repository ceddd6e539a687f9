namespace CynoNo.Fusion.Studio
{
    public partial class FormMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Form designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            DevExpress.Utils.SuperToolTip superToolTipabout = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemabout = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemabout = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipSave = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemSave = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemSave = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipSaveAs = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemSaveAs = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemSaveAs = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipClose = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemClose = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemClose = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipExit = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemExit = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemExit = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipUser = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemUser = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemUser = new DevExpress.Utils.ToolTipItem();
            this.styleControllerMain = new DevExpress.XtraEditors.StyleController(this.components);
            this.xtraTabbedMdiMain = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.menuApplication = new DevExpress.XtraBars.PopupMenu(this.components);
            this.menuMain = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.defaultLookAndFeelMain = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.mainRibbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.barButtonNew = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonClose = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonLicense = new DevExpress.XtraBars.BarButtonItem();
            this.barGroupStatus = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonHelpS = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonUser = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonHome = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonData = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonChart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRadar = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonTrade = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonAccount = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOpen = new DevExpress.XtraBars.BarButtonItem();
            this.menuRecent = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barListCategory = new DevExpress.XtraBars.BarListItem();
            this.barEditSymbol = new DevExpress.XtraBars.BarEditItem();
            this.repositoryEditSymbol = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticServer = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticDB = new DevExpress.XtraBars.BarStaticItem();
            this.barGroupSymbol = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonSearch = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonProvider = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOpenDB = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonUpdateDB = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticServerCap = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticDBCap = new DevExpress.XtraBars.BarStaticItem();
            this.barGroupServer = new DevExpress.XtraBars.BarButtonGroup();
            this.barGroupDB = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonTable = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonGalleryTest = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.barSelectSymbol = new DevExpress.XtraBars.BarEditItem();
            this.repositoryGridSymbol = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryGridSymbolAll = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barEditNumPoints = new DevExpress.XtraBars.BarEditItem();
            this.chartEditNumPoints = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barEditStep = new DevExpress.XtraBars.BarEditItem();
            this.repositoryEditStep = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barEditUnit = new DevExpress.XtraBars.BarEditItem();
            this.repositoryChooseUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonZoomReset = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.barGroupIndicator = new DevExpress.XtraBars.BarButtonGroup();
            this.barTextStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barProgress = new DevExpress.XtraBars.BarEditItem();
            this.repProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barButtonExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPDF = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonWord = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonHTML = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonMHT = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonImage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonConvCSV = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonConvMetastock = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonConvAccess = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonConvMSSQL = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonConvOracle = new DevExpress.XtraBars.BarButtonItem();
            this.barMdiChildren = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.barCheckChartValue = new DevExpress.XtraBars.BarCheckItem();
            this.barEditPriceChart = new DevExpress.XtraBars.BarEditItem();
            this.repComboIndShown = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditForecast = new DevExpress.XtraBars.BarEditItem();
            this.repComboForecast = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonAddIndicator = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFavorite = new DevExpress.XtraBars.BarButtonItem();
            this.barEditTest = new DevExpress.XtraBars.BarEditItem();
            this.repPopupTest = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.barEditSelectChart = new DevExpress.XtraBars.BarEditItem();
            this.repComboSelectChart = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barForecastBase = new DevExpress.XtraBars.BarEditItem();
            this.repComboForecastBase = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditForecastSteps = new DevExpress.XtraBars.BarEditItem();
            this.repSpinForecastSteps = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barEditIndicatorAdd = new DevExpress.XtraBars.BarEditItem();
            this.repComboIndicatorAdd = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditIndChart = new DevExpress.XtraBars.BarEditItem();
            this.repComboIndChart = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonIndicatorAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonIndicatorRemove = new DevExpress.XtraBars.BarButtonItem();
            this.barEditIndicatorShown = new DevExpress.XtraBars.BarEditItem();
            this.barButtonIndicatorClear = new DevExpress.XtraBars.BarButtonItem();
            this.barEditEntryComission = new DevExpress.XtraBars.BarEditItem();
            this.repEditEntryComission = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditExitComission = new DevExpress.XtraBars.BarEditItem();
            this.repEditExitComission = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditShortThreshold = new DevExpress.XtraBars.BarEditItem();
            this.repEditShortThreshold = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditLongThreshold = new DevExpress.XtraBars.BarEditItem();
            this.repEditLongThreshold = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditShortTolerance = new DevExpress.XtraBars.BarEditItem();
            this.repEditShortTolerance = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditLongTolerance = new DevExpress.XtraBars.BarEditItem();
            this.repEditLongTolerance = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditEntrySlippage = new DevExpress.XtraBars.BarEditItem();
            this.repEditEntrySlippage = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditExitSlippage = new DevExpress.XtraBars.BarEditItem();
            this.repEditExitSlippage = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticEntryComission = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticExitComission = new DevExpress.XtraBars.BarStaticItem();
            this.barEditEntryComissionUnit = new DevExpress.XtraBars.BarEditItem();
            this.repComboEntryComissionUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditExitComissionUnit = new DevExpress.XtraBars.BarEditItem();
            this.repComboExitComissionUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonPerformance = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonTrades = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonReset = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExpert = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCalculate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonMatrix = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonLags = new DevExpress.XtraBars.BarButtonItem();
            this.barEditStrategy = new DevExpress.XtraBars.BarEditItem();
            this.repComboStrategy = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonChat = new DevExpress.XtraBars.BarButtonItem();
            this.barEditNumShares = new DevExpress.XtraBars.BarEditItem();
            this.repTextNumShares = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticNumShares = new DevExpress.XtraBars.BarStaticItem();
            this.barProgressInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barEditHistoryLen = new DevExpress.XtraBars.BarEditItem();
            this.repEditHistoryLen = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonIindicator = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonTrend = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRegression = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFibonacciArcs = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFibonacciFans = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFibonacciRetr = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSMA = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonEMA = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonWMA = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonTMA = new DevExpress.XtraBars.BarButtonItem();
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
            this.barCheckVolume = new DevExpress.XtraBars.BarEditItem();
            this.repCheckVolume = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barCheckAskLine = new DevExpress.XtraBars.BarEditItem();
            this.repCheckAskLine = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barCheckOrderLevels = new DevExpress.XtraBars.BarEditItem();
            this.repCheckOrderLevels = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barCheckAnnotations = new DevExpress.XtraBars.BarEditItem();
            this.repCheckAnnotations = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barComboColorSchema = new DevExpress.XtraBars.BarEditItem();
            this.repComboColorSchema = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barComboColorPalette = new DevExpress.XtraBars.BarEditItem();
            this.repComboColorPalette = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barColorEditPrice = new DevExpress.XtraBars.BarEditItem();
            this.repColorEditPrice = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barEditColorVolume = new DevExpress.XtraBars.BarEditItem();
            this.repEditColorVolume = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barEditColorIndicator = new DevExpress.XtraBars.BarEditItem();
            this.repEditColorIndicator = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barComboIndicatorLineStyle = new DevExpress.XtraBars.BarEditItem();
            this.repComboIndicatorLineStyle = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barCheckChartHint = new DevExpress.XtraBars.BarEditItem();
            this.repCheckChartHint = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barCheckChartGrid = new DevExpress.XtraBars.BarEditItem();
            this.repCheckChartGrid = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barButtonIindicatorSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPeriodM1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPeriodM5 = new DevExpress.XtraBars.BarButtonItem();
            this.barEditOrderQuantity = new DevExpress.XtraBars.BarEditItem();
            this.repEditOrderQuantity = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditOrderAutoStop = new DevExpress.XtraBars.BarEditItem();
            this.repEditOrderAutoStop = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonChartStyleReset = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonChartTypeLine = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonChartTypeBar = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonChartTypeCandle = new DevExpress.XtraBars.BarCheckItem();
            this.ribbonGalleryTechIndicators = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.barButtonCloseAll = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonGalleryPeriods = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.galleryPeriods = new DevExpress.XtraBars.Ribbon.GalleryDropDown(this.components);
            this.barButtonChartTable = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonChartPerf = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonTradeScript = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonProgressCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barMessage = new DevExpress.XtraBars.BarStaticItem();
            this.barInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barError = new DevExpress.XtraBars.BarStaticItem();
            this.barEditOrderSymbol = new DevExpress.XtraBars.BarEditItem();
            this.repEditOrderSymbol = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barChooseOrderMaturityMonth = new DevExpress.XtraBars.BarEditItem();
            this.repChooseOrderMaturityMonth = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barChooseOrderMaturityYear = new DevExpress.XtraBars.BarEditItem();
            this.repChooseOrderMaturityYear = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.imageListBig = new System.Windows.Forms.ImageList(this.components);
            this.ribbonCategoryGeneral = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPageFile = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonGroupArea = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupAnalysis = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupTrade = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupSupport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupServer = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupSymbol = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupPeriodMain = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupExit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageData = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonGroupFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupConvert = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageChart = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonGroupReport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupForecast = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupAutoTrade = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupChartArea = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupScale = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupPeriod = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupChartScope = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageLine = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonGroupTrend = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupFibonacci = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupAverage = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupTechIndicators = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageChartStyle = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonGroupStyleTemplate = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupChartType = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupChartElements = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupChartColors = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageIndicatorLine = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageStrategy = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonGroupStrategyArea = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupControl = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupForecastS = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupAccount = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupComission = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupSlippage = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupThreshold = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupTolerance = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupTest = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageTrade = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonGroupBrokerConnect = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupOrderSymbol = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupMaturity = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupOrderType = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageOrderExpire = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupExecTrade = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupBrokerReserve = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageExport = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageExpertAdviser = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonGroupChartIndex = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemMRUEditPortfolio = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.repComboIndicatorShown = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTimeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.ribbonStatusMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.toolTipControllerMain = new DevExpress.Utils.ToolTipController(this.components);
            this.galleryAddFilter = new DevExpress.XtraBars.Ribbon.GalleryDropDown(this.components);
            this.galleryDropDownMain = new DevExpress.XtraBars.Ribbon.GalleryDropDown(this.components);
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
            this.threadOpenDB = new System.ComponentModel.BackgroundWorker();
            this.threadSearch = new System.ComponentModel.BackgroundWorker();
            this.threadExpert = new System.ComponentModel.BackgroundWorker();
            this.notifyMessage = new System.Windows.Forms.NotifyIcon(this.components);
            this.defaultBarAndDockingMain = new DevExpress.XtraBars.DefaultBarAndDockingController(this.components);
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuApplication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainRibbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuRecent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryEditSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryGridSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryGridSymbolAll)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.repCheckVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCheckAskLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCheckOrderLevels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCheckAnnotations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboColorSchema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboColorPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repColorEditPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditColorVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditColorIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndicatorLineStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCheckChartHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCheckChartGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderAutoStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditOrderSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChooseOrderMaturityMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChooseOrderMaturityYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditPortfolio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboIndicatorShown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryAddFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryDropDownMain)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabbedMdiMain
            // 
            this.xtraTabbedMdiMain.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeader;
            this.xtraTabbedMdiMain.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtraTabbedMdiMain.MdiParent = this;
            this.xtraTabbedMdiMain.SelectedPageChanged += new System.EventHandler(this.xtraTabbedMdiMain_SelectedPageChanged);
            this.xtraTabbedMdiMain.PageAdded += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.xtraTabbedMdiMain_PageAdded);
            this.xtraTabbedMdiMain.PageRemoved += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.xtraTabbedMdiMain_PageRemoved);
            // 
            // menuApplication
            // 
            this.menuApplication.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
            this.menuApplication.Name = "menuApplication";
            // 
            // menuMain
            // 
            this.menuMain.Name = "menuMain";
            // 
            // timerMain
            // 
            this.timerMain.Enabled = true;
            this.timerMain.Interval = 600000;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // defaultLookAndFeelMain
            // 
            this.defaultLookAndFeelMain.LookAndFeel.SkinName = "Black";
            // 
            // mainRibbon
            // 
            this.mainRibbon.ApplicationButtonDropDownControl = this.menuMain;
            this.mainRibbon.ApplicationButtonText = null;
            this.mainRibbon.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("mainRibbon.ApplicationIcon")));
            this.mainRibbon.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Home", new System.Guid("0bd711b1-68cb-4381-b092-6eb41a001287")),
            new DevExpress.XtraBars.BarManagerCategory("Data", new System.Guid("883c5640-3866-4e30-8581-888d40c5bed8")),
            new DevExpress.XtraBars.BarManagerCategory("Chart", new System.Guid("808f7959-a3a8-41ef-a39c-393a1fdee92e")),
            new DevExpress.XtraBars.BarManagerCategory("Radar", new System.Guid("1dc9a562-c992-4455-8bf4-c2ba7d87105d")),
            new DevExpress.XtraBars.BarManagerCategory("Trade", new System.Guid("ab003042-4884-49e1-b734-8e5b35a183f2")),
            new DevExpress.XtraBars.BarManagerCategory("Table", new System.Guid("650decd8-ab75-4cc0-8ab5-49d85709de14"))});
            this.mainRibbon.ExpandCollapseItem.Id = 0;
            this.mainRibbon.ExpandCollapseItem.Name = "";
            this.mainRibbon.Images = this.imageListSmall;
            this.mainRibbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mainRibbon.ExpandCollapseItem,
            this.barButtonNew,
            this.barButtonSave,
            this.barButtonSaveAs,
            this.barButtonClose,
            this.barButtonAbout,
            this.barButtonHelp,
            this.barButtonLicense,
            this.barGroupStatus,
            this.barButtonHelpS,
            this.barButtonExit,
            this.barButtonUser,
            this.barButtonHome,
            this.barButtonData,
            this.barButtonChart,
            this.barButtonRadar,
            this.barButtonTrade,
            this.barButtonAccount,
            this.barButtonSettings,
            this.barButtonOpen,
            this.barListCategory,
            this.barEditSymbol,
            this.barStaticServer,
            this.barStaticDB,
            this.barGroupSymbol,
            this.barButtonSearch,
            this.barButtonProvider,
            this.barButtonOpenDB,
            this.barButtonUpdateDB,
            this.barStaticServerCap,
            this.barStaticDBCap,
            this.barGroupServer,
            this.barGroupDB,
            this.barButtonTable,
            this.ribbonGalleryTest,
            this.barSelectSymbol,
            this.barEditNumPoints,
            this.barEditStep,
            this.barEditUnit,
            this.barButtonZoomReset,
            this.barButtonZoomIn,
            this.barButtonZoomOut,
            this.barGroupIndicator,
            this.barTextStatus,
            this.barProgress,
            this.barButtonExcel,
            this.barButtonText,
            this.barButtonPDF,
            this.barButtonWord,
            this.barButtonHTML,
            this.barButtonMHT,
            this.barButtonImage,
            this.barButtonConvCSV,
            this.barButtonConvMetastock,
            this.barButtonConvAccess,
            this.barButtonConvMSSQL,
            this.barButtonConvOracle,
            this.barMdiChildren,
            this.barCheckChartValue,
            this.barEditPriceChart,
            this.barEditForecast,
            this.barButtonAddIndicator,
            this.barButtonFavorite,
            this.barEditTest,
            this.barEditSelectChart,
            this.barLinkContainerItem1,
            this.barForecastBase,
            this.barEditForecastSteps,
            this.barEditIndicatorAdd,
            this.barEditIndChart,
            this.barButtonIndicatorAdd,
            this.barButtonIndicatorRemove,
            this.barEditIndicatorShown,
            this.barButtonIndicatorClear,
            this.barEditEntryComission,
            this.barEditExitComission,
            this.barEditShortThreshold,
            this.barEditLongThreshold,
            this.barEditShortTolerance,
            this.barEditLongTolerance,
            this.barEditEntrySlippage,
            this.barEditExitSlippage,
            this.barStaticEntryComission,
            this.barStaticExitComission,
            this.barEditEntryComissionUnit,
            this.barEditExitComissionUnit,
            this.barButtonPerformance,
            this.barButtonTrades,
            this.barButtonUpdate,
            this.barButtonReset,
            this.barButtonExpert,
            this.barButtonCalculate,
            this.barButtonMatrix,
            this.barButtonLags,
            this.barEditStrategy,
            this.barButtonChat,
            this.barEditNumShares,
            this.barStaticNumShares,
            this.barProgressInfo,
            this.barEditHistoryLen,
            this.barButtonIindicator,
            this.barButtonTrend,
            this.barButtonRegression,
            this.barButtonFibonacciArcs,
            this.barButtonFibonacciFans,
            this.barButtonFibonacciRetr,
            this.barButtonSMA,
            this.barButtonEMA,
            this.barButtonWMA,
            this.barButtonTMA,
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
            this.barCheckAutoTrade,
            this.barCheckVolume,
            this.barCheckAskLine,
            this.barCheckOrderLevels,
            this.barCheckAnnotations,
            this.barComboColorSchema,
            this.barComboColorPalette,
            this.barColorEditPrice,
            this.barEditColorVolume,
            this.barEditColorIndicator,
            this.barComboIndicatorLineStyle,
            this.barCheckChartHint,
            this.barCheckChartGrid,
            this.barButtonIindicatorSettings,
            this.barButtonPeriodM1,
            this.barButtonPeriodM5,
            this.barEditOrderQuantity,
            this.barEditOrderAutoStop,
            this.barButtonChartStyleReset,
            this.barButtonChartTypeLine,
            this.barButtonChartTypeBar,
            this.barButtonChartTypeCandle,
            this.ribbonGalleryTechIndicators,
            this.barButtonCloseAll,
            this.ribbonGalleryPeriods,
            this.barButtonChartTable,
            this.barButtonChartPerf,
            this.barButtonTradeScript,
            this.barButtonProgressCancel,
            this.barMessage,
            this.barInfo,
            this.barError,
            this.barEditOrderSymbol,
            this.barChooseOrderMaturityMonth,
            this.barChooseOrderMaturityYear});
            this.mainRibbon.LargeImages = this.imageListBig;
            this.mainRibbon.Location = new System.Drawing.Point(0, 0);
            this.mainRibbon.MaxItemId = 240;
            this.mainRibbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.mainRibbon.Name = "mainRibbon";
            this.mainRibbon.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonCategoryGeneral});
            this.mainRibbon.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            this.mainRibbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageFile,
            this.ribbonPageData,
            this.ribbonPageChart,
            this.ribbonPageLine,
            this.ribbonPageChartStyle,
            this.ribbonPageStrategy,
            this.ribbonPageTrade,
            this.ribbonPageExport});
            this.mainRibbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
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
            this.repDataConnectionStatus,
            this.repCheckVolume,
            this.repCheckAskLine,
            this.repCheckOrderLevels,
            this.repCheckAnnotations,
            this.repComboColorSchema,
            this.repComboColorPalette,
            this.repColorEditPrice,
            this.repEditColorVolume,
            this.repEditColorIndicator,
            this.repComboIndicatorLineStyle,
            this.repCheckChartHint,
            this.repCheckChartGrid,
            this.repEditOrderQuantity,
            this.repEditOrderAutoStop,
            this.repEditOrderSymbol,
            this.repChooseOrderMaturityMonth,
            this.repChooseOrderMaturityYear});
            this.mainRibbon.SelectedPage = this.ribbonPageTrade;
            this.mainRibbon.ShowCategoryInCaption = false;
            this.mainRibbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.mainRibbon.ShowToolbarCustomizeItem = false;
            this.mainRibbon.Size = new System.Drawing.Size(1428, 148);
            this.mainRibbon.StatusBar = this.ribbonStatusMain;
            this.mainRibbon.Toolbar.ItemLinks.Add(this.barButtonAbout);
            this.mainRibbon.Toolbar.ItemLinks.Add(this.barButtonHelp);
            this.mainRibbon.Toolbar.ShowCustomizeItem = false;
            this.mainRibbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.mainRibbon.ToolTipController = this.toolTipControllerMain;
            this.mainRibbon.PageGroupCaptionButtonClick += new DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler(this.mainRibbon_PageGroupCaptionButtonClick);
            this.mainRibbon.SelectedPageChanged += new System.EventHandler(this.mainRibbon_SelectedPageChanged);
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
            // barButtonNew
            // 
            this.barButtonNew.Caption = "New";
            this.barButtonNew.Id = 0;
            this.barButtonNew.LargeGlyph = global::CynoNo.Fusion.Studio.Properties.Resources.folder_add;
            this.barButtonNew.Name = "barButtonNew";
            this.barButtonNew.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItemabout.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemabout.Appearance.Options.UseImage = true;
            toolTipTitleItemabout.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemabout.Text = "New portfolio";
            toolTipItemabout.LeftIndent = 6;
            toolTipItemabout.Text = resources.GetString("toolTipItem1.Text");
            superToolTipabout.Items.Add(toolTipTitleItemabout);
            superToolTipabout.Items.Add(toolTipItemabout);
            this.barButtonNew.SuperTip = superToolTipabout;
            this.barButtonNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNew_ItemClick);
            // 
            // barButtonSave
            // 
            this.barButtonSave.Caption = "Save";
            this.barButtonSave.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.disk_blue;
            this.barButtonSave.Id = 1;
            this.barButtonSave.Name = "barButtonSave";
            this.barButtonSave.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItemSave.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemSave.Appearance.Options.UseImage = true;
            toolTipTitleItemSave.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemSave.Text = "Save portfolio";
            toolTipItemSave.LeftIndent = 6;
            toolTipItemSave.Text = "Immediately save current portfolio changes to the disk file. Typically changes are" +
    " commited automatically on the background.";
            superToolTipSave.Items.Add(toolTipTitleItemSave);
            superToolTipSave.Items.Add(toolTipItemSave);
            this.barButtonSave.SuperTip = superToolTipSave;
            this.barButtonSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSave_ItemClick);
            // 
            // barButtonSaveAs
            // 
            this.barButtonSaveAs.Caption = "Save As...";
            this.barButtonSaveAs.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.save_as;
            this.barButtonSaveAs.Id = 2;
            this.barButtonSaveAs.Name = "barButtonSaveAs";
            this.barButtonSaveAs.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItemSaveAs.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemSaveAs.Appearance.Options.UseImage = true;
            toolTipTitleItemSaveAs.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemSaveAs.Text = "Save to other file";
            toolTipItemSaveAs.LeftIndent = 6;
            toolTipItemSaveAs.Text = "Save currently opened portfolio to an alternative location.";
            superToolTipSaveAs.Items.Add(toolTipTitleItemSaveAs);
            superToolTipSaveAs.Items.Add(toolTipItemSaveAs);
            this.barButtonSaveAs.SuperTip = superToolTipSaveAs;
            this.barButtonSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSaveAs_ItemClick);
            // 
            // barButtonClose
            // 
            this.barButtonClose.Caption = "Close";
            this.barButtonClose.Glyph = global::CynoNo.Fusion.Studio.Properties.Resources.folder_closed;
            this.barButtonClose.Id = 3;
            this.barButtonClose.Name = "barButtonClose";
            this.barButtonClose.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItemClose.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemClose.Appearance.Options.UseImage = true;
            toolTipTitleItemClose.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemClose.Text = "Close portfolio";
            toolTipItemClose.LeftIndent = 6;
            toolTipItemClose.Text = "Close current portfolio and open default one.";
            superToolTipClose.Items.Add(toolTipTitleItemClose);
            superToolTipClose.Items.Add(toolTipItemClose);
            this.barButtonClose.SuperTip = superToolTipClose;
            this.barButtonClose.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonClose_ItemClick);
            // 
            // barButtonAbout
            // 
            this.barButtonAbout.Caption = "About..";
            this.barButtonAbout.Id = 4;
            this.barButtonAbout.ImageIndex = 0;
            this.barButtonAbout.LargeImageIndex = 1;
            this.barButtonAbout.Name = "barButtonAbout";
            // 
            // barButtonHelp
            // 
            this.barButtonHelp.Caption = "Help";
            this.barButtonHelp.Id = 5;
            this.barButtonHelp.ImageIndex = 5;
            this.barButtonHelp.LargeImageIndex = 2;
            this.barButtonHelp.Name = "barButtonHelp";
            this.barButtonHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonHelp_ItemClick);
            // 
            // barButtonLicense
            // 
            this.barButtonLicense.Caption = "License..";
            this.barButtonLicense.Id = 6;
            this.barButtonLicense.ImageIndex = 7;
            this.barButtonLicense.Name = "barButtonLicense";
            // 
            // barGroupStatus
            // 
            this.barGroupStatus.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barGroupStatus.Caption = "Status";
            this.barGroupStatus.Id = 7;
            this.barGroupStatus.ItemLinks.Add(this.barButtonHelpS);
            this.barGroupStatus.Name = "barGroupStatus";
            // 
            // barButtonHelpS
            // 
            this.barButtonHelpS.Caption = "Help";
            this.barButtonHelpS.Id = 8;
            this.barButtonHelpS.ImageIndex = 5;
            this.barButtonHelpS.LargeImageIndex = 1;
            this.barButtonHelpS.Name = "barButtonHelpS";
            this.barButtonHelpS.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // barButtonExit
            // 
            this.barButtonExit.Caption = "Exit";
            this.barButtonExit.Id = 10;
            this.barButtonExit.LargeImageIndex = 4;
            this.barButtonExit.Name = "barButtonExit";
            this.barButtonExit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItemExit.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemExit.Appearance.Options.UseImage = true;
            toolTipTitleItemExit.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemExit.Text = "Exit application";
            toolTipItemExit.LeftIndent = 6;
            toolTipItemExit.Text = "Close system. Workspace will be stored automatically.";
            superToolTipExit.Items.Add(toolTipTitleItemExit);
            superToolTipExit.Items.Add(toolTipItemExit);
            this.barButtonExit.SuperTip = superToolTipExit;
            this.barButtonExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExit_ItemClick);
            // 
            // barButtonUser
            // 
            this.barButtonUser.Caption = "User";
            this.barButtonUser.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonUser.Glyph")));
            this.barButtonUser.Id = 11;
            this.barButtonUser.Name = "barButtonUser";
            this.barButtonUser.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItemUser.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemUser.Appearance.Options.UseImage = true;
            toolTipTitleItemUser.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItemUser.Text = "Manage your account";
            toolTipItemUser.LeftIndent = 6;
            toolTipItemUser.Text = "Update your account details to stay in tune with news and product updates.";
            superToolTipUser.Items.Add(toolTipTitleItemUser);
            superToolTipUser.Items.Add(toolTipItemUser);
            this.barButtonUser.SuperTip = superToolTipUser;
            this.barButtonUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUser_ItemClick);
            // 
            // barButtonHome
            // 
            this.barButtonHome.Caption = "Home";
            this.barButtonHome.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonHome.Glyph")));
            this.barButtonHome.Id = 12;
            this.barButtonHome.Name = "barButtonHome";
            this.barButtonHome.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;

            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
        }

        #endregion

        private DevExpress.XtraEditors.StyleController styleControllerMain;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiMain;
        private DevExpress.XtraBars.PopupMenu menuApplication;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu menuMain;
        private System.Windows.Forms.Timer timerMain;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeelMain;
        private DevExpress.XtraBars.Ribbon.RibbonControl mainRibbon;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonCategoryGeneral;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageFile;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupArea;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupAnalysis;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupTrade;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupSupport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupServer;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupPeriodMain;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupExit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupFile;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageChart;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusMain;
        private DevExpress.XtraBars.BarButtonItem barButtonAbout;
        private DevExpress.XtraBars.BarButtonItem barButtonHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonLicense;
        private DevExpress.XtraBars.BarButtonGroup barGroupStatus;
        private DevExpress.XtraBars.BarButtonItem barButtonHelpS;
        private DevExpress.XtraBars.Ribbon.GalleryDropDown galleryDropDownMain;
        private DevExpress.XtraBars.BarButtonItem barButtonExit;
        private DevExpress.XtraBars.BarButtonItem barButtonUser;
        private DevExpress.XtraBars.BarButtonItem barButtonHome;
        private DevExpress.XtraBars.BarButtonItem barButtonData;
        private DevExpress.XtraBars.BarButtonItem barButtonChart;
        private DevExpress.XtraBars.BarButtonItem barButtonRadar;
        private DevExpress.XtraBars.BarButtonItem barButtonTrade;
        private DevExpress.XtraBars.BarButtonItem barButtonAccount;
        private DevExpress.XtraBars.BarButtonItem barButtonSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonNew;
        private DevExpress.XtraBars.BarButtonItem barButtonSave;
        private DevExpress.XtraBars.BarButtonItem barButtonSaveAs;
        private DevExpress.XtraBars.BarButtonItem barButtonClose;
        private DevExpress.XtraBars.BarButtonItem barButtonOpen;
        private DevExpress.XtraBars.PopupMenu menuRecent;
        private DevExpress.XtraBars.BarListItem barListCategory;
        private DevExpress.XtraBars.BarEditItem barEditSymbol;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryEditSymbol;
        private DevExpress.XtraBars.BarStaticItem barStaticServer;
        private DevExpress.XtraBars.BarStaticItem barStaticDB;
        private DevExpress.XtraBars.BarButtonGroup barGroupSymbol;
        private DevExpress.XtraBars.BarButtonItem barButtonSearch;
        private DevExpress.XtraBars.BarButtonItem barButtonProvider;
        private DevExpress.XtraBars.BarButtonItem barButtonOpenDB;
        private DevExpress.XtraBars.BarButtonItem barButtonUpdateDB;
        private DevExpress.XtraBars.BarStaticItem barStaticServerCap;
        private DevExpress.XtraBars.BarStaticItem barStaticDBCap;
        private DevExpress.XtraBars.BarButtonGroup barGroupServer;
        private DevExpress.XtraBars.BarButtonGroup barGroupDB;
        private DevExpress.XtraBars.BarButtonItem barButtonTable;
        private DevExpress.XtraBars.RibbonGalleryBarItem ribbonGalleryTest;
        private DevExpress.XtraBars.BarEditItem barSelectSymbol;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryGridSymbol;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryGridSymbolAll;
        private DevExpress.XtraBars.BarEditItem barEditNumPoints;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit chartEditNumPoints;
        private DevExpress.XtraBars.BarEditItem barEditStep;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryEditStep;
        private DevExpress.XtraBars.BarEditItem barEditUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryChooseUnit;
        private DevExpress.XtraBars.BarButtonItem barButtonZoomReset;
        private DevExpress.XtraBars.BarButtonItem barButtonZoomIn;
        private DevExpress.XtraBars.BarButtonItem barButtonZoomOut;
        private DevExpress.XtraBars.BarButtonGroup barGroupIndicator;
        private DevExpress.XtraBars.BarStaticItem barTextStatus;
        private DevExpress.XtraBars.BarEditItem barProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repProgress;
        private DevExpress.XtraBars.BarButtonItem barButtonExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonText;
        private DevExpress.XtraBars.BarButtonItem barButtonPDF;
        private DevExpress.XtraBars.BarButtonItem barButtonWord;
        private DevExpress.XtraBars.BarButtonItem barButtonHTML;
        private DevExpress.XtraBars.BarButtonItem barButtonMHT;
        private DevExpress.XtraBars.BarButtonItem barButtonImage;
        private DevExpress.XtraBars.BarButtonItem barButtonConvCSV;
        private DevExpress.XtraBars.BarButtonItem barButtonConvMetastock;
        private DevExpress.XtraBars.BarButtonItem barButtonConvAccess;
        private DevExpress.XtraBars.BarButtonItem barButtonConvMSSQL;
        private DevExpress.XtraBars.BarButtonItem barButtonConvOracle;
        private DevExpress.XtraBars.BarMdiChildrenListItem barMdiChildren;
        private DevExpress.XtraBars.BarCheckItem barCheckChartValue;
        private DevExpress.XtraBars.BarEditItem barEditPriceChart;
        private DevExpress.XtraBars.BarEditItem barEditForecast;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboIndShown;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboForecast;
        private DevExpress.XtraBars.BarButtonItem barButtonAddIndicator;
        private DevExpress.XtraBars.BarButtonItem barButtonFavorite;
        private DevExpress.XtraBars.BarEditItem barEditTest;
        private DevExpress.XtraBars.BarEditItem barEditSelectChart;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repPopupTest;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboSelectChart;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1;
        private DevExpress.XtraBars.BarEditItem barForecastBase;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboForecastBase;
        private DevExpress.XtraBars.BarEditItem barEditForecastSteps;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repSpinForecastSteps;
        private DevExpress.XtraBars.BarEditItem barEditIndicatorAdd;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboIndicatorAdd;
        private DevExpress.XtraBars.BarEditItem barEditIndChart;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboIndChart;
        private DevExpress.XtraBars.BarButtonItem barButtonIndicatorAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonIndicatorRemove;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditPortfolio;
        private DevExpress.XtraBars.BarEditItem barEditIndicatorShown;
        private DevExpress.XtraBars.BarButtonItem barButtonIndicatorClear;
        private DevExpress.XtraBars.BarEditItem barEditEntryComission;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditEntryComission;
        private DevExpress.XtraBars.BarEditItem barEditExitComission;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditExitComission;
        private DevExpress.XtraBars.BarEditItem barEditShortThreshold;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditShortThreshold;
        private DevExpress.XtraBars.BarEditItem barEditLongThreshold;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditLongThreshold;
        private DevExpress.XtraBars.BarEditItem barEditShortTolerance;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditShortTolerance;
        private DevExpress.XtraBars.BarEditItem barEditLongTolerance;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditLongTolerance;
        private DevExpress.XtraBars.BarEditItem barEditEntrySlippage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditEntrySlippage;
        private DevExpress.XtraBars.BarEditItem barEditExitSlippage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditExitSlippage;
        private DevExpress.XtraBars.BarStaticItem barStaticEntryComission;
        private DevExpress.XtraBars.BarStaticItem barStaticExitComission;
        private DevExpress.XtraBars.BarEditItem barEditEntryComissionUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboEntryComissionUnit;
        private DevExpress.XtraBars.BarEditItem barEditExitComissionUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboExitComissionUnit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonPerformance;
        private DevExpress.XtraBars.BarButtonItem barButtonTrades;
        private DevExpress.XtraBars.BarButtonItem barButtonUpdate;
        private DevExpress.XtraBars.BarButtonItem barButtonReset;
        private DevExpress.XtraBars.BarButtonItem barButtonExpert;
        private DevExpress.XtraBars.BarButtonItem barButtonCalculate;
        private DevExpress.XtraBars.BarButtonItem barButtonMatrix;
        private DevExpress.XtraBars.BarButtonItem barButtonLags;
        private DevExpress.XtraBars.BarEditItem barEditStrategy;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboStrategy;
        private DevExpress.XtraBars.BarButtonItem barButtonChat;
        private DevExpress.XtraBars.BarEditItem barEditNumShares;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTextNumShares;
        private DevExpress.XtraBars.BarStaticItem barStaticNumShares;
        private DevExpress.XtraBars.BarStaticItem barProgressInfo;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage4;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageStrategy;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupStrategyArea;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupControl;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupForecastS;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboIndicatorShown;
        private DevExpress.XtraBars.BarEditItem barEditHistoryLen;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditHistoryLen;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupAccount;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupComission;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupSlippage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupThreshold;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupTolerance;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupTest;
        private DevExpress.XtraBars.BarButtonItem barButtonIindicator;
        private DevExpress.XtraBars.BarButtonItem barButtonTrend;
        private DevExpress.XtraBars.BarButtonItem barButtonRegression;
        private DevExpress.XtraBars.BarButtonItem barButtonFibonacciArcs;
        private DevExpress.XtraBars.BarButtonItem barButtonFibonacciFans;
        private DevExpress.XtraBars.BarButtonItem barButtonFibonacciRetr;
        private DevExpress.XtraBars.BarButtonItem barButtonSMA;
        private DevExpress.XtraBars.BarButtonItem barButtonEMA;
        private DevExpress.XtraBars.BarButtonItem barButtonWMA;
        private DevExpress.XtraBars.BarButtonItem barButtonTMA;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupReport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupForecast;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupChartArea;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupScale;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupSymbol;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupPeriod;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupAutoTrade;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageTrade;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupBrokerConnect;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupOrderSymbol;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupMaturity;
        private DevExpress.XtraBars.BarEditItem barComboBroker;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboBroker;
        private DevExpress.XtraBars.BarEditItem barEditBrokerUser;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditBrokerUser;
        private DevExpress.XtraBars.BarEditItem barEditBrokerPass;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditBrokerPass;
        private DevExpress.XtraBars.BarButtonItem barButtonBrokerConnect;
        private DevExpress.XtraBars.BarButtonItem barButtonBrokerSetup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupOrderType;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageOrderExpire;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupExecTrade;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupBrokerReserve;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageExport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupChartIndex;
        private DevExpress.XtraBars.BarButtonItem barButtonOrderBuy;
        private DevExpress.XtraBars.BarButtonItem barButtonOrderSell;
        private DevExpress.XtraBars.BarButtonItem barButtonOrderSellShort;
        private DevExpress.XtraBars.BarButtonItem barButtonBuyToCover;
        private DevExpress.XtraBars.BarButtonItem barButtonExitAll;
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
        private DevExpress.XtraBars.BarButtonItem barButtonFillings;
        private DevExpress.XtraBars.BarButtonItem barButtonTradingAccount;
        private DevExpress.XtraBars.BarButtonItem barButtonOrderShort;
        private DevExpress.XtraBars.BarEditItem barEditExpirationType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboExpirationType;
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
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageExpertAdviser;
        private DevExpress.XtraBars.BarEditItem barBrokerConnectionStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repBrokerConnectionStatus;
        private DevExpress.XtraBars.BarEditItem barDataConnectionStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repDataConnectionStatus;
        private DevExpress.XtraBars.BarCheckItem barCheckDataConnect;
        private DevExpress.XtraBars.BarCheckItem barCheckAutoTrade;
        private DevExpress.XtraBars.BarEditItem barCheckVolume;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheckVolume;
        private DevExpress.XtraBars.BarEditItem barCheckAskLine;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheckAskLine;
        private DevExpress.XtraBars.BarEditItem barCheckOrderLevels;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheckOrderLevels;
        private DevExpress.XtraBars.BarEditItem barCheckAnnotations;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheckAnnotations;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupExport;
        private DevExpress.XtraBars.BarEditItem barComboColorSchema;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboColorSchema;
        private DevExpress.XtraBars.BarEditItem barComboColorPalette;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboColorPalette;
        private DevExpress.XtraBars.BarEditItem barColorEditPrice;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repColorEditPrice;
        private DevExpress.XtraBars.BarEditItem barEditColorVolume;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repEditColorVolume;
        private DevExpress.XtraBars.BarEditItem barEditColorIndicator;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repEditColorIndicator;
        private DevExpress.XtraBars.BarEditItem barComboIndicatorLineStyle;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboIndicatorLineStyle;
        private DevExpress.XtraBars.BarEditItem barCheckChartHint;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheckChartHint;
        private DevExpress.XtraBars.BarEditItem barCheckChartGrid;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheckChartGrid;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageLine;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupTrend;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupFibonacci;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupAverage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupTechIndicators;
        private DevExpress.XtraBars.BarButtonItem barButtonIindicatorSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonPeriodM1;
        private DevExpress.XtraBars.BarButtonItem barButtonPeriodM5;
        private DevExpress.XtraBars.BarEditItem barEditOrderQuantity;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditOrderQuantity;
        private DevExpress.XtraBars.BarEditItem barEditOrderAutoStop;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditOrderAutoStop;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageChartStyle;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupStyleTemplate;
        private DevExpress.XtraBars.BarButtonItem barButtonChartStyleReset;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupChartType;
        private DevExpress.XtraBars.BarCheckItem barButtonChartTypeLine;
        private DevExpress.XtraBars.BarCheckItem barButtonChartTypeBar;
        private DevExpress.XtraBars.BarCheckItem barButtonChartTypeCandle;
        private DevExpress.XtraBars.RibbonGalleryBarItem ribbonGalleryTechIndicators;
        private DevExpress.XtraBars.BarButtonItem barButtonCloseAll;
        private DevExpress.XtraBars.RibbonGalleryBarItem ribbonGalleryPeriods;
        private DevExpress.XtraBars.Ribbon.GalleryDropDown galleryPeriods;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupConvert;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupChartScope;
        private DevExpress.XtraBars.BarButtonItem barButtonChartTable;
        private DevExpress.XtraBars.BarButtonItem barButtonChartPerf;
        private DevExpress.XtraBars.BarButtonItem barButtonTradeScript;
        private DevExpress.XtraBars.Ribbon.GalleryDropDown galleryAddFilter;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupChartElements;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroupChartColors;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageIndicatorLine;
        private DevExpress.Utils.ToolTipController toolTipControllerMain;
        private System.Windows.Forms.ImageList imageListSmall;
        private System.Windows.Forms.ImageList imageListBig;
        private DevExpress.XtraBars.BarButtonItem barButtonProgressCancel;
        private DevExpress.XtraBars.BarStaticItem barMessage;
        private DevExpress.XtraBars.BarStaticItem barInfo;
        private DevExpress.XtraBars.BarStaticItem barError;
        private System.ComponentModel.BackgroundWorker threadOpenDB;
        private DevExpress.XtraBars.BarEditItem barEditOrderSymbol;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditOrderSymbol;
        private DevExpress.XtraBars.BarEditItem barChooseOrderMaturityMonth;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repChooseOrderMaturityMonth;
        private DevExpress.XtraBars.BarEditItem barChooseOrderMaturityYear;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repChooseOrderMaturityYear;
        private System.ComponentModel.BackgroundWorker threadSearch;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private System.ComponentModel.BackgroundWorker threadExpert;
        private System.Windows.Forms.NotifyIcon notifyMessage;
        private DevExpress.XtraBars.DefaultBarAndDockingController defaultBarAndDockingMain;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
    }
}
