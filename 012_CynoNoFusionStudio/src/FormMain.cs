using System.Data;
using System.Xml.Serialization;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

using CynoNo.Fusion.Type;
using CynoNo.Fusion.Trade;
using CynoNo.Fusion.Chart;
using CynoNo.Fusion.Util;
using CynoNo.Fusion.Remote;
using CynoNo.Fusion.Control;

namespace CynoNo.Fusion.Studio
{
	public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		#region FIELD

		// forms.
		FormChat frmChat;
		FormUser frmUser;
		FormLogon frmLogon;

		// used to close mdi chart windows when exit.
		private List<Form> formsMDI;

		// symbol list dictionary.
		private SymbolsList mSymbolList;

		// server, database and table of symbol table used in current chart.
		string mServer;
		string mDB;
		string mTable;
		int mPeriod;

		// current symbol data.
		DataTable mSymbolData;

		// whether or not there's a chart window open.
		private bool bDataOpen;

		// updating symbol list or not.
		private bool bUpdatingForm;

		// data series for expert advisor.
		DataTable ExpertDataSeries;
		string sExpertAlgorithm;
		string sExpertStrategy;

		#endregion

		#region DESIGNER FIELD

		private IContainer components;
		private StyleController styleControllerMain;
		private XtraTabbedMdiManager xtraTabbedMdiMain;
		private PopupMenu menuApplication;
		private ApplicationMenu menuMain;
		private System.Windows.Forms.Timer timerMain;
		private DefaultLookAndFeel defaultLookAndFeelMain;
		private RibbonControl mainRibbon;
		private ImageList imageListSmall;
		private BarButtonItem barButtonNew;
		private BarButtonItem barButtonSave;
		private BarButtonItem barButtonSaveAs;
		private BarButtonItem barButtonClose;
		private BarButtonItem barButtonAbout;
		private BarButtonItem barButtonHelp;
		private BarButtonItem barButtonLicense;
		private BarButtonGroup barGroupStatus;
		private BarButtonItem barButtonHelpS;
		private BarButtonItem barButtonExit;
		private BarButtonItem barButtonUser;
		private BarButtonItem barButtonHome;
		private BarButtonItem barButtonData;
		private BarButtonItem barButtonChart;
		private BarButtonItem barButtonRadar;
		private BarButtonItem barButtonTrade;
		private BarButtonItem barButtonAccount;
		private BarButtonItem barButtonSettings;
		private ImageList imageListBig;
		private RibbonPage ribbonPageFile;
		private RibbonPageGroup ribbonGroupFile;
		private RibbonPageGroup ribbonGroupArea;
		private RibbonPageGroup ribbonGroupExit;
		private RibbonPage ribbonPageData;
		private RibbonPage ribbonPageChart;
		private RibbonStatusBar ribbonStatusMain;
		private BarButtonGroup barButtonGroup1;
		private RibbonPage ribbonPage1;
		private RibbonPageGroup ribbonPageGroup1;
		private BarButtonItem barButtonItem2;
		private BarButtonItem barButtonItem3;
		private BarButtonItem barButtonItem4;
		private BarButtonItem barButtonItem5;
		private RibbonPageGroup ribbonPageGroup2;
		private BarButtonItem barButtonItem6;
		private BarButtonItem barButtonItem7;
		private BarButtonItem barButtonItem8;
		private BarButtonItem barButtonItem9;
		private BarButtonItem barButtonItem10;
		private BarButtonItem barButtonItem11;
		private BarButtonItem barButtonItem12;
		private BarButtonItem barButtonItem13;
		private RibbonPageGroup ribbonPageGroup3;
		private BarButtonItem barButtonItem14;
		private RibbonPage ribbonPage2;
		private RibbonPage ribbonPage3;
		private RibbonPage ribbonPage4;
		private RibbonPage ribbonPage5;
		private BarButtonItem barButtonItem15;
		private BarButtonItem barButtonItem16;
		private BarButtonItem barButtonItem17;
		private RepositoryItemMRUEdit repositoryItemMRUEditPortfolio;
		private BarButtonItem barButtonOpen;
		private PopupMenu menuRecent;
		private RibbonPageGroup ribbonGroupServer;
		private BarListItem barListCategory;
		private BarEditItem barEditSymbol;
		private RepositoryItemTextEdit repositoryEditSymbol;
		private BarStaticItem barStaticServer;
		private BarStaticItem barStaticDB;
		private BarButtonGroup barGroupSymbol;
		private BarButtonItem barButtonSearch;
		private BarButtonItem barButtonProvider;
		private BarButtonItem barButtonOpenDB;
		private BarButtonItem barButtonUpdateDB;
		private BarStaticItem barStaticServerCap;
		private BarStaticItem barStaticDBCap;
		private BarButtonGroup barGroupServer;
		private BarButtonGroup barGroupDB;
		private BarButtonItem barButtonTable;
		private RibbonGalleryBarItem ribbonGalleryTest;
		private GalleryDropDown galleryDropDownMain;
		private BarEditItem barSelectSymbol;
		private RepositoryItemGridLookUpEdit repositoryGridSymbol;
		private GridView repositoryGridSymbolAll;
		private RibbonPageGroup ribbonGroupSymbol;
		private BarEditItem barEditNumPoints;
		private RepositoryItemSpinEdit chartEditNumPoints;
		private RibbonPageGroup ribbonGroupScale;
		private BarEditItem barEditStep;
		private RepositoryItemSpinEdit repositoryEditStep;
		private BarEditItem barEditUnit;
		private RepositoryItemComboBox repositoryChooseUnit;
		private BarButtonItem barButtonZoomReset;
		private BarButtonItem barButtonZoomIn;
		private BarButtonItem barButtonZoomOut;
		private BackgroundWorker threadOpenDB;
		private BarButtonGroup barGroupIndicator;
		private BarStaticItem barTextStatus;
		private BarEditItem barProgress;
		private RepositoryItemProgressBar repProgress;
		private RibbonPage ribbonPageExport;
		private BarButtonItem barButtonExcel;
		private RibbonPageGroup ribbonGroupConvert;
		private RibbonPageGroup ribbonGroupExport;
		private BarButtonItem barButtonText;
		private BarButtonItem barButtonPDF;
		private BarButtonItem barButtonWord;
		private BarButtonItem barButtonHTML;
		private BarButtonItem barButtonMHT;
		private BarButtonItem barButtonImage;
		private BarButtonItem barButtonConvCSV;
		private BarButtonItem barButtonConvMetastock;
		private BarButtonItem barButtonConvAccess;
		private BarButtonItem barButtonConvMSSQL;
		private BarButtonItem barButtonConvOracle;
		private BarMdiChildrenListItem barMdiChildren;
		private BarCheckItem barCheckChartValue;
		private RibbonPageGroup ribbonGroupChartArea;
		private RibbonPageGroup ribbonGroupChartIndex;
		private RibbonPageGroup ribbonGroupForecast;
		private BarEditItem barEditPriceChart;
		private RepositoryItemComboBox repComboIndShown;
		private BarEditItem barEditForecast;
		private RepositoryItemComboBox repComboForecast;
		private BarButtonItem barButtonAddIndicator;
		private BarButtonItem barButtonFavorite;
		private BarEditItem barEditTest;
		private RepositoryItemPopupContainerEdit repPopupTest;
		private GalleryDropDown galleryAddFilter;
		private BarEditItem barEditSelectChart;
		private RepositoryItemComboBox repComboSelectChart;
		private BarLinkContainerItem barLinkContainerItem1;
		private RibbonPageGroup ribbonGroupTest;
		private BarEditItem barForecastBase;
		private RepositoryItemComboBox repComboForecastBase;
		private BarEditItem barEditForecastSteps;
		private RepositoryItemSpinEdit repSpinForecastSteps;
		private BarEditItem barEditIndicatorAdd;
		private RepositoryItemComboBox repComboIndicatorAdd;
		private BarEditItem barEditIndChart;
		private RepositoryItemComboBox repComboIndChart;
		private BarButtonItem barButtonIndicatorAdd;
		private BarButtonItem barButtonIndicatorRemove;
		private BarEditItem barEditIndicatorShown;
		private RepositoryItemComboBox repComboIndicatorShown;
		private BarButtonItem barButtonIndicatorClear;
		private RibbonPage ribbonPageStrategy;
		private RibbonPageGroup ribbonGroupComission;
		private RibbonPageGroup ribbonGroupThreshold;
		private RibbonPageGroup ribbonGroupTolerance;
		private RibbonPageGroup ribbonGroupForecastS;
		private BarEditItem barEditEntryComission;
		private RepositoryItemTextEdit repEditEntryComission;
		private BarEditItem barEditExitComission;
		private RepositoryItemTextEdit repEditExitComission;
		private BarEditItem barEditShortThreshold;
		private RepositoryItemTextEdit repEditShortThreshold;
		private BarEditItem barEditLongThreshold;
		private RepositoryItemTextEdit repEditLongThreshold;
		private BarEditItem barEditShortTolerance;
		private RepositoryItemTextEdit repEditShortTolerance;
		private BarEditItem barEditLongTolerance;
		private RepositoryItemTextEdit repEditLongTolerance;
		private BarEditItem barEditEntrySlippage;
		private RepositoryItemTextEdit repEditEntrySlippage;
		private BarEditItem barEditExitSlippage;
		private RepositoryItemTextEdit repEditExitSlippage;
		private BarStaticItem barStaticEntryComission;
		private BarStaticItem barStaticExitComission;
		private BarEditItem barEditEntryComissionUnit;
		private RepositoryItemComboBox repComboEntryComissionUnit;
		private BarEditItem barEditExitComissionUnit;
		private RepositoryItemComboBox repComboExitComissionUnit;
		private RibbonPageGroup ribbonGroupSlippage;
		private BarButtonItem barButtonPerformance;
		private BarButtonItem barButtonTrades;
		private RibbonPageGroup ribbonGroupReport;
		private BarButtonItem barButtonUpdate;
		private BarButtonItem barButtonReset;
		private RibbonPageGroup ribbonGroupControl;
		private BarButtonItem barButtonExpert;
		private BarButtonItem barButtonCalculate;
		private RibbonPageGroup ribbonGroupStrategyArea;
		private BarButtonItem barButtonMatrix;
		private BarButtonItem barButtonLags;
		private BackgroundWorker threadSearch;
		private ToolTipController toolTipControllerMain;
		private BackgroundWorker threadExpert;
		private BarEditItem barEditStrategy;
		private RepositoryItemComboBox repComboStrategy;
		private BarButtonItem barButtonChat;
		private NotifyIcon notifyMessage;
		private BarEditItem barEditNumShares;
		private RepositoryItemTextEdit repTextNumShares;
		private BarStaticItem barStaticNumShares;
		private RibbonPageGroup ribbonGroupAccount;
		private BarStaticItem barProgressInfo;
		private DefaultBarAndDockingController defaultBarAndDockingMain;
		private BarEditItem barEditHistoryLen;
		private RepositoryItemTextEdit repEditHistoryLen;
		private BarButtonItem barButtonIindicator;
		private RibbonPage ribbonPageLine;
		private RibbonPageGroup ribbonGroupFibonacci;
		private RibbonPage ribbonPageTrade;
		private BarButtonItem barButtonTrend;
		private BarButtonItem barButtonRegression;
		private BarButtonItem barButtonFibonacciArcs;
		private BarButtonItem barButtonFibonacciFans;
		private BarButtonItem barButtonFibonacciRetr;
		private RibbonPageGroup ribbonGroupTrend;
		private RibbonPageGroup ribbonGroupAverage;
		private RibbonPageGroup ribbonGroupBrokerConnect;
		private RibbonPageGroup ribbonGroupOrderType;
		private RibbonPageGroup ribbonGroupExecTrade;
		private BarButtonItem barButtonSMA;
		private BarButtonItem barButtonEMA;
		private BarButtonItem barButtonWMA;
		private BarButtonItem barButtonTMA;
		private BarEditItem barComboBroker;
		private RepositoryItemComboBox repComboBroker;
		private BarEditItem barEditBrokerUser;
		private RepositoryItemTextEdit repEditBrokerUser;
		private BarEditItem barEditBrokerPass;
		private RepositoryItemTextEdit repEditBrokerPass;
		private BarEditItem barEditItem1;
		private BarButtonItem barButtonBrokerConnect;
		private BarButtonItem barButtonBrokerSetup;
		private BarButtonItem barButtonOrderBuy;
		private BarButtonItem barButtonOrderSell;
		private BarButtonItem barButtonOrderSellShort;
		private BarButtonItem barButtonBuyToCover;
		private BarButtonItem barButtonExitAll;
		private RibbonPage ribbonPageChartStyle;
		private RibbonPageGroup ribbonPageOrderExpire;
		private BarEditItem barEditOrderExpire;
		private RepositoryItemRadioGroup repGroupOrderExpire;
		private BarEditItem barEditOrderType;
		private RepositoryItemComboBox repComboOrderType;
		private BarEditItem barEditOrderLimit;
		private RepositoryItemTextEdit repEditOrderLimit;
		private BarEditItem barEditOrderActivation;
		private RepositoryItemTextEdit repEditOrderActivation;
		private BarEditItem barEditOrderVolume;
		private RepositoryItemTextEdit repEditOrderVolume;
		private BarEditItem barEditTakeProfit;
		private RepositoryItemTextEdit repEditTakeProfit;
		private BarEditItem barEditDateOrderExpire;
		private RepositoryItemDateEdit repDateOrderExpire;
		private BarEditItem barEditTimeOrderExpire;
		private RepositoryItemTimeEdit repTimeOrderExpire;
		private RepositoryItemTimeEdit repositoryItemTimeEdit1;
		private RibbonPageGroup ribbonGroupOrderSymbol;
		private RibbonPageGroup ribbonPageExpertAdviser;
		private BarButtonItem barButtonFillings;
		private BarButtonItem barButtonTradingAccount;
		private RibbonPageCategory ribbonCategoryGeneral;
		private RibbonPageGroup ribbonGroupAnalysis;
		private RibbonPageGroup ribbonGroupTrade;
		private RibbonPageGroup ribbonGroupSupport;
		private RibbonPageGroup ribbonGroupChartScope;
		private RibbonPageGroup ribbonGroupBrokerReserve;
		private BarButtonItem barButtonOrderShort;
		private BarEditItem barEditExpirationType;
		private RepositoryItemComboBox repComboExpirationType;
		private RibbonPageGroup ribbonGroupMaturity;
		private RepositoryItemDateEdit repositoryItemDateEdit1;
		private BarEditItem barEditOrderMaturityMonth;
		private RepositoryItemTextEdit repEditOrderMaturityMonth;
		private BarEditItem barEditOrderMaturityYear;
		private RepositoryItemTextEdit repEditOrderMaturityYear;
		private BarEditItem barEditOrderSymbolType;
		private RepositoryItemComboBox repComboOrderSymbolType;
		private BarEditItem barEditOrderExchange;
		private RepositoryItemComboBox repComboOrderExchange;
		private BarButtonItem barButtonOrders;
		private BarButtonItem barButtonBrokerDisconnect;
		private BarEditItem barBrokerConnectionStatus;
		private RepositoryItemProgressBar repBrokerConnectionStatus;
		private BarEditItem barDataConnectionStatus;
		private RepositoryItemProgressBar repDataConnectionStatus;
		private BarCheckItem barCheckDataConnect;
		private BarCheckItem barCheckAutoTrade;
		private RibbonPageGroup ribbonGroupChartType;
		private BarEditItem barCheckVolume;
		private RepositoryItemCheckEdit repCheckVolume;
		private BarEditItem barCheckAskLine;
		private RepositoryItemCheckEdit repCheckAskLine;
		private BarEditItem barCheckOrderLevels;
		private RepositoryItemCheckEdit repCheckOrderLevels;
		private BarEditItem barCheckAnnotations;
		private RepositoryItemCheckEdit repCheckAnnotations;
		private RibbonPageGroup ribbonGroupChartElements;
		private RibbonPageGroup ribbonGroupChartColors;
		private BarEditItem barComboColorSchema;
		private RepositoryItemComboBox repComboColorSchema;
		private BarEditItem barComboColorPalette;
		private RepositoryItemComboBox repComboColorPalette;
		private BarEditItem barColorEditPrice;
		private RepositoryItemColorEdit repColorEditPrice;
		private BarEditItem barEditColorVolume;
		private RepositoryItemColorEdit repEditColorVolume;
		private BarEditItem barEditColorIndicator;
		private RepositoryItemColorEdit repEditColorIndicator;
		private BarEditItem barComboIndicatorLineStyle;
		private RepositoryItemComboBox repComboIndicatorLineStyle;
		private RibbonPageGroup ribbonGroupStyleTemplate;
		private RibbonPageGroup ribbonPageIndicatorLine;
		private BarEditItem barCheckChartHint;
		private RepositoryItemCheckEdit repCheckChartHint;
		private BarEditItem barCheckChartGrid;
		private RepositoryItemCheckEdit repCheckChartGrid;
		private RibbonPageGroup ribbonGroupPeriod;
		private BarButtonItem barButtonIindicatorSettings;
		private BarButtonItem barButtonPeriodM1;
		private BarButtonItem barButtonPeriodM5;
		private BarEditItem barEditOrderQuantity;
		private RepositoryItemTextEdit repEditOrderQuantity;
		private BarEditItem barEditOrderAutoStop;
		private RepositoryItemTextEdit repEditOrderAutoStop;
		private RibbonPageGroup ribbonGroupAutoTrade;
		private BarButtonItem barButtonChartStyleReset;
		private BarCheckItem barButtonChartTypeLine;
		private BarCheckItem barButtonChartTypeBar;
		private BarCheckItem barButtonChartTypeCandle;
		private RibbonGalleryBarItem ribbonGalleryTechIndicators;
		private RibbonPageGroup ribbonGroupTechIndicators;
		private BarButtonItem barButtonCloseAll;
		private RibbonGalleryBarItem ribbonGalleryPeriods;
		private GalleryDropDown galleryPeriods;
		private BarButtonItem barButtonChartTable;
		private BarButtonItem barButtonChartPerf;
		private RibbonPageGroup ribbonGroupPeriodMain;
		private BarButtonItem barButtonTradeScript;
		private BarButtonItem barButtonProgressCancel;
		private BarStaticItem barMessage;
		private BarStaticItem barInfo;
		private BarStaticItem barError;
		private BarEditItem barEditOrderSymbol;
		private RepositoryItemTextEdit repEditOrderSymbol;
		private BarEditItem barChooseOrderMaturityMonth;
		private RepositoryItemComboBox repChooseOrderMaturityMonth;
		private BarEditItem barChooseOrderMaturityYear;
		private RepositoryItemComboBox repChooseOrderMaturityYear;

		#endregion

		# region PUBLIC PROPERTY

		public string Server { get { return mServer; } }
		public string Database { get { return mDB; } }
		public string Table { get { return mTable; } }
		public int Period { get { return mPeriod; } }

		#endregion

		#region CONSTRUCTOR

		public FormMain()
		{
			InitializeComponent();

			// clear all MDI child list.
			formsMDI = new List<Form>();
			
			// hide the main form first.
			Visible = false;

			for (int i = 0; i < mainRibbon.Pages.Count; i++)
			{
				mainRibbon.Pages[i].Visible = false;
			}

			Text = "StockFusion Studio";
			barStaticServer.Caption = "";
			barStaticDB.Caption = "";

			mServer = "Yahoo";
			mDB = "ASE, NYSE & Nasdaq";
			mTable = "";
		}

		#endregion

	}
}
