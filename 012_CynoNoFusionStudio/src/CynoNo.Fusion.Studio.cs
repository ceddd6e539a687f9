/*
 * Finishes the main window's setup: it fills the ribbon groups and status bar, sets up the
 * galleries, hooks handlers to the two background workers and the tray icon, and sets the form's
 * own properties. Several groups and one page are built but kept hidden. The EndInit calls and
 * ResumeLayout(false) come last so that every setting above is in place first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Text;

//XTRacontrols
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CynoNo.Fusion.Studio
{
	public partial class FormMain : RibbonForm
	{
        /// <summary>
        /// Click and DoubleClick on the tray icon both go to notifyMessage_Click.
        /// </summary>
        private void InitializeComponentPart6()
        {
			#region Component Designer generated code

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup8 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
			DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup9 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
			DevExpress.XtraBars.Ribbon.GalleryItem galleryItem4 = new DevExpress.XtraBars.Ribbon.GalleryItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			ribbonGroupControl.ItemLinks.Add(barButtonUpdate);
			ribbonGroupControl.ItemLinks.Add(barButtonReset);
			ribbonGroupControl.Name = "ribbonGroupControl";
			ribbonGroupControl.ShowCaptionButton = false;
			ribbonGroupControl.Text = "Control";
			ribbonGroupForecastS.ItemLinks.Add(barForecastBase);
			ribbonGroupForecastS.ItemLinks.Add(barEditForecastSteps);
			ribbonGroupForecastS.ItemLinks.Add(barEditForecast, true);
			ribbonGroupForecastS.ItemLinks.Add(barEditStrategy);
			ribbonGroupForecastS.ItemLinks.Add(barButtonExpert);
			ribbonGroupForecastS.Name = "ribbonGroupForecastS";
			ribbonGroupForecastS.ShowCaptionButton = false;
			ribbonGroupForecastS.Text = "Adviser";
			ribbonGroupAccount.ItemLinks.Add(barStaticNumShares);
			ribbonGroupAccount.ItemLinks.Add(barEditNumShares);
			ribbonGroupAccount.Name = "ribbonGroupAccount";
			ribbonGroupAccount.ShowCaptionButton = false;
			ribbonGroupAccount.Text = "Account";
			ribbonGroupComission.ItemLinks.Add(barEditEntryComission);
			ribbonGroupComission.ItemLinks.Add(barEditExitComission);
			ribbonGroupComission.Name = "ribbonGroupComission";
			ribbonGroupComission.ShowCaptionButton = false;
			ribbonGroupComission.Text = "Comission / trade";
			ribbonGroupSlippage.ItemLinks.Add(barEditEntrySlippage);
			ribbonGroupSlippage.ItemLinks.Add(barEditExitSlippage);
			ribbonGroupSlippage.Name = "ribbonGroupSlippage";
			ribbonGroupSlippage.ShowCaptionButton = false;
			ribbonGroupSlippage.Text = "Trade slippage";
			ribbonGroupSlippage.Visible = false;
			ribbonGroupThreshold.ItemLinks.Add(barEditShortThreshold);
			ribbonGroupThreshold.ItemLinks.Add(barEditLongThreshold);
			ribbonGroupThreshold.Name = "ribbonGroupThreshold";
			ribbonGroupThreshold.ShowCaptionButton = false;
			ribbonGroupThreshold.Text = "Minimum Change";
			ribbonGroupTolerance.ItemLinks.Add(barEditShortTolerance);
			ribbonGroupTolerance.ItemLinks.Add(barEditLongTolerance);
			ribbonGroupTolerance.Name = "ribbonGroupTolerance";
			ribbonGroupTolerance.ShowCaptionButton = false;
			ribbonGroupTolerance.Text = "Maximum Loss";
			ribbonGroupTolerance.Visible = false;
			ribbonGroupTest.ItemLinks.Add(barEditTest);
			ribbonGroupTest.ItemLinks.Add(barLinkContainerItem1);
			ribbonGroupTest.ItemLinks.Add(barButtonAddIndicator);
			ribbonGroupTest.Name = "ribbonGroupTest";
			ribbonGroupTest.Text = "Test";
			ribbonGroupTest.Visible = false;
			this.ribbonPageTrade.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonGroupBrokerConnect,
            this.ribbonGroupOrderSymbol,
            this.ribbonGroupMaturity,
            this.ribbonGroupOrderType,
            this.ribbonPageOrderExpire,
            this.ribbonGroupExecTrade,
            this.ribbonGroupBrokerReserve});
			this.ribbonPageTrade.Name = "ribbonPageTrade";
			this.ribbonPageTrade.Text = "Trade Broker";
			this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barComboBroker);
			this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barEditOrderExchange);
			this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barButtonBrokerConnect);
			this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barButtonBrokerDisconnect);
			this.ribbonGroupBrokerConnect.ItemLinks.Add(this.barButtonBrokerSetup);
			this.ribbonGroupBrokerConnect.Name = "ribbonGroupBrokerConnect";
			this.ribbonGroupBrokerConnect.ShowCaptionButton = false;
			this.ribbonGroupBrokerConnect.Text = "Broker Connect";
			this.ribbonGroupOrderSymbol.ItemLinks.Add(barEditOrderSymbolType);
			this.ribbonGroupOrderSymbol.ItemLinks.Add(barEditOrderSymbol);
			this.ribbonGroupOrderSymbol.Name = "ribbonGroupOrderSymbol";
			this.ribbonGroupOrderSymbol.ShowCaptionButton = false;
			this.ribbonGroupOrderSymbol.Text = "Order Symbol";
			this.ribbonGroupMaturity.ItemLinks.Add(barChooseOrderMaturityMonth);
			this.ribbonGroupMaturity.ItemLinks.Add(barChooseOrderMaturityYear);
			this.ribbonGroupMaturity.Name = "ribbonGroupMaturity";
			this.ribbonGroupMaturity.ShowCaptionButton = false;
			this.ribbonGroupMaturity.Text = "Maturity";
			this.ribbonGroupOrderType.ItemLinks.Add(barEditOrderType);
			this.ribbonGroupOrderType.ItemLinks.Add(barEditOrderVolume);
			this.ribbonGroupOrderType.ItemLinks.Add(barEditOrderLimit, true);
			this.ribbonGroupOrderType.ItemLinks.Add(barEditOrderActivation);
			this.ribbonGroupOrderType.Name = "ribbonGroupOrderType";
			this.ribbonGroupOrderType.ShowCaptionButton = false;
			this.ribbonGroupOrderType.Text = "Order Info";
			this.ribbonPageOrderExpire.ItemLinks.Add(barEditExpirationType);
			this.ribbonPageOrderExpire.ItemLinks.Add(barEditDateOrderExpire);
			this.ribbonPageOrderExpire.Name = "ribbonPageOrderExpire";
			this.ribbonPageOrderExpire.ShowCaptionButton = false;
			this.ribbonPageOrderExpire.Text = "Order Expiration";
			this.ribbonGroupExecTrade.ItemLinks.Add(barButtonOrderBuy);
			this.ribbonGroupExecTrade.ItemLinks.Add(barButtonOrderSell);
			this.ribbonGroupExecTrade.ItemLinks.Add(barButtonOrderShort);
			this.ribbonGroupExecTrade.ItemLinks.Add(barButtonExitAll);
			this.ribbonGroupExecTrade.Name = "ribbonGroupExecTrade";
			this.ribbonGroupExecTrade.ShowCaptionButton = false;
			this.ribbonGroupExecTrade.Text = "Trade Execution";
			this.ribbonGroupBrokerReserve.ItemLinks.Add(barEditBrokerUser);
			this.ribbonGroupBrokerReserve.ItemLinks.Add(barEditBrokerPass);
			this.ribbonGroupBrokerReserve.ItemLinks.Add(barEditOrderExpire);
			this.ribbonGroupBrokerReserve.ItemLinks.Add(barEditTimeOrderExpire);
			this.ribbonGroupBrokerReserve.Name = "ribbonGroupBrokerReserve";
			this.ribbonGroupBrokerReserve.ShowCaptionButton = false;
			this.ribbonGroupBrokerReserve.Text = "Reserve";
			this.ribbonGroupBrokerReserve.Visible = false;
			this.ribbonPageExport.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageExpertAdviser,
            this.ribbonGroupChartIndex});
			this.ribbonPageExport.Name = "ribbonPageExport";
			this.ribbonPageExport.Text = "Reserve";
			this.ribbonPageExport.Visible = false;
			this.ribbonPageExpertAdviser.ItemLinks.Add(barEditForecast);
			this.ribbonPageExpertAdviser.ItemLinks.Add(barEditStrategy);
			this.ribbonPageExpertAdviser.Name = "ribbonPageExpertAdviser";
			this.ribbonPageExpertAdviser.ShowCaptionButton = false;
			this.ribbonPageExpertAdviser.Text = "Expert Adviser";
			this.ribbonGroupChartIndex.ItemLinks.Add(barEditIndChart);
			this.ribbonGroupChartIndex.ItemLinks.Add(barEditIndicatorShown);
			this.ribbonGroupChartIndex.ItemLinks.Add(barEditIndicatorAdd);
			this.ribbonGroupChartIndex.ItemLinks.Add(barButtonIndicatorClear);
			this.ribbonGroupChartIndex.ItemLinks.Add(barButtonIndicatorRemove);
			this.ribbonGroupChartIndex.ItemLinks.Add(barButtonIndicatorAdd);
			this.ribbonGroupChartIndex.Name = "ribbonGroupChartIndex";
			this.ribbonGroupChartIndex.ShowCaptionButton = false;
			this.ribbonGroupChartIndex.Text = "Technical Indicator";
			this.repositoryItemMRUEditPortfolio.AutoHeight = false;
			this.repositoryItemMRUEditPortfolio.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemMRUEditPortfolio.Name = "repositoryItemMRUEditPortfolio";
			this.repComboIndicatorShown.AutoHeight = false;
			this.repComboIndicatorShown.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repComboIndicatorShown.Name = "repComboIndicatorShown";
			this.repComboIndicatorShown.NullText = "[None]";
			this.repComboIndicatorShown.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.repositoryItemTimeEdit1.AutoHeight = false;
			this.repositoryItemTimeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemTimeEdit1.Name = "repositoryItemTimeEdit1";
			this.repositoryItemDateEdit1.AutoHeight = false;
			this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
			this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ribbonStatusMain.ItemLinks.Add(this.barProgress);
			this.ribbonStatusMain.ItemLinks.Add(this.barButtonProgressCancel);
			this.ribbonStatusMain.ItemLinks.Add(this.barDataConnectionStatus);
			this.ribbonStatusMain.ItemLinks.Add(this.barBrokerConnectionStatus);
			this.ribbonStatusMain.ItemLinks.Add(this.barInfo);
			this.ribbonStatusMain.ItemLinks.Add(this.barMessage);
			this.ribbonStatusMain.ItemLinks.Add(this.barError);
			this.ribbonStatusMain.ItemLinks.Add(this.barProgressInfo);
			this.ribbonStatusMain.Location = new System.Drawing.Point(0, 366);
			this.ribbonStatusMain.Name = "ribbonStatusMain";
			this.ribbonStatusMain.Ribbon = this.mainRibbon;
			this.ribbonStatusMain.Size = new System.Drawing.Size(1428, 23);
			this.toolTipControllerMain.AutoPopDelay = 60000;
			this.galleryAddFilter.Gallery.ColumnCount = 1;
			galleryItemGroup8.Caption = "Indicators";
			this.galleryAddFilter.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup8});
			this.galleryAddFilter.Gallery.RowCount = 6;
			this.galleryAddFilter.Gallery.ShowItemText = true;
			this.galleryAddFilter.Gallery.SizeMode = DevExpress.XtraBars.Ribbon.GallerySizeMode.Vertical;
			this.galleryAddFilter.ItemLinks.Add(this.barEditSelectChart);
			this.galleryAddFilter.MenuCaption = "Add Indicator";
			this.galleryAddFilter.Name = "galleryAddFilter";
			this.galleryAddFilter.Ribbon = mainRibbon;
			this.galleryAddFilter.ShowCaption = true;
			galleryItemGroup9.Caption = "Home";
			galleryItem4.Caption = "Item1";
			galleryItemGroup9.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem4});
			this.galleryDropDownMain.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup9});
			this.galleryDropDownMain.ItemLinks.Add(this.barEditTest);
			this.galleryDropDownMain.Name = "galleryDropDownMain";
			this.galleryDropDownMain.Ribbon = mainRibbon;
			this.barButtonGroup1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.barButtonGroup1.Caption = "Status";
			this.barButtonGroup1.Id = 7;
			this.barButtonGroup1.Name = "barButtonGroup1";
			this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            ribbonPageGroup2,
            this.ribbonPageGroup3});
			this.ribbonPage1.Name = "ribbonPage1";
			this.ribbonPage1.Text = "Home";
			this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem2);
			this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem3);
			this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem4);
			this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem5);
			this.ribbonPageGroup1.Name = "ribbonPageGroup1";
			this.ribbonPageGroup1.Text = "File";
			this.barButtonItem2.Caption = "New";
			this.barButtonItem2.Id = 0;
			this.barButtonItem2.LargeImageIndex = 0;
			this.barButtonItem2.Name = "barButtonItem2";
			this.barButtonItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonItem3.Caption = "Save";
			this.barButtonItem3.Id = 1;
			this.barButtonItem3.ImageIndex = 4;
			this.barButtonItem3.Name = "barButtonItem3";
			this.barButtonItem4.Caption = "Save As...";
			this.barButtonItem4.Id = 2;
			this.barButtonItem4.ImageIndex = 3;
			this.barButtonItem4.Name = "barButtonItem4";
			this.barButtonItem5.Caption = "Close";
			this.barButtonItem5.Id = 3;
			this.barButtonItem5.ImageIndex = 2;
			this.barButtonItem5.Name = "barButtonItem5";
			ribbonPageGroup2.ItemLinks.Add(this.barButtonItem6);
			ribbonPageGroup2.ItemLinks.Add(this.barButtonItem7);
			ribbonPageGroup2.ItemLinks.Add(this.barButtonItem8);
			ribbonPageGroup2.ItemLinks.Add(this.barButtonItem9);
			ribbonPageGroup2.ItemLinks.Add(this.barButtonItem10);
			ribbonPageGroup2.ItemLinks.Add(this.barButtonItem11);
			ribbonPageGroup2.ItemLinks.Add(this.barButtonItem12);
			ribbonPageGroup2.ItemLinks.Add(this.barButtonItem13);
			ribbonPageGroup2.Name = "ribbonPageGroup2";
			ribbonPageGroup2.Text = "Area";
			this.barButtonItem6.Caption = "Home";
			this.barButtonItem6.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.Glyph")));
			this.barButtonItem6.Id = 12;
			this.barButtonItem6.Name = "barButtonItem6";
			this.barButtonItem6.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonItem7.Caption = "User";
			this.barButtonItem7.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.Glyph")));
			this.barButtonItem7.Id = 11;
			this.barButtonItem7.Name = "barButtonItem7";
			this.barButtonItem7.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonItem8.Caption = "Data";
			this.barButtonItem8.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem8.Glyph")));
			this.barButtonItem8.Id = 13;
			this.barButtonItem8.Name = "barButtonItem8";
			this.barButtonItem8.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonItem9.Caption = "Chart";
			this.barButtonItem9.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem9.Glyph")));
			this.barButtonItem9.Id = 14;
			this.barButtonItem9.Name = "barButtonItem9";
			this.barButtonItem9.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonItem10.Caption = "Radar";
			this.barButtonItem10.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem10.Glyph")));
			this.barButtonItem10.Id = 15;
			this.barButtonItem10.Name = "barButtonItem10";
			this.barButtonItem10.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonItem11.Caption = "Trade";
			this.barButtonItem11.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem11.Glyph")));
			this.barButtonItem11.Id = 16;
			this.barButtonItem11.Name = "barButtonItem11";
			this.barButtonItem11.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonItem12.Caption = "Account";
			this.barButtonItem12.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem12.Glyph")));
			this.barButtonItem12.Id = 17;
			this.barButtonItem12.Name = "barButtonItem12";
			this.barButtonItem12.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonItem13.Caption = "Settings";
			this.barButtonItem13.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem13.Glyph")));
			this.barButtonItem13.Id = 18;
			this.barButtonItem13.Name = "barButtonItem13";
			this.barButtonItem13.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			ribbonPageGroup3.ItemLinks.Add(this.barButtonItem14);
			ribbonPageGroup3.Name = "ribbonPageGroup3";
			ribbonPageGroup3.Text = "Exit";
			this.barButtonItem14.Caption = "Exit";
			this.barButtonItem14.Id = 10;
			this.barButtonItem14.LargeImageIndex = 4;
			this.barButtonItem14.Name = "barButtonItem14";
			this.barButtonItem14.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.ribbonPage2.Name = "ribbonPage2";
			this.ribbonPage2.Text = "Data";
			this.ribbonPage3.Name = "ribbonPage3";
			this.ribbonPage3.Text = "Chart";
			this.ribbonPage4.Name = "ribbonPage4";
			this.ribbonPage4.Text = "Radar";
			this.ribbonPage5.Name = "ribbonPage5";
			this.ribbonPage5.Text = "Trade";
			this.barButtonItem15.Caption = "About..";
			this.barButtonItem15.Id = 4;
			this.barButtonItem15.ImageIndex = 0;
			this.barButtonItem15.LargeImageIndex = 1;
			this.barButtonItem15.Name = "barButtonItem15";
			this.barButtonItem16.Caption = "Help";
			this.barButtonItem16.Id = 5;
			this.barButtonItem16.ImageIndex = 5;
			this.barButtonItem16.LargeImageIndex = 2;
			this.barButtonItem16.Name = "barButtonItem16";
			this.barButtonItem17.Caption = "License..";
			this.barButtonItem17.Id = 6;
			this.barButtonItem17.ImageIndex = 7;
			this.barButtonItem17.Name = "barButtonItem17";
			this.threadOpenDB.WorkerReportsProgress = true;
			this.threadOpenDB.DoWork += new DoWorkEventHandler(threadOpenDB_DoWork);
			this.threadOpenDB.ProgressChanged += new ProgressChangedEventHandler(threadOpenDB_ProgressChanged);
			this.threadOpenDB.RunWorkerCompleted += new RunWorkerCompletedEventHandler(threadOpenDB_RunWorkerCompleted);
			this.threadExpert.WorkerReportsProgress = true;
			this.threadExpert.DoWork += new DoWorkEventHandler(threadExpert_DoWork);
			this.threadExpert.ProgressChanged += new ProgressChangedEventHandler(threadExpert_ProgressChanged);
			this.threadExpert.RunWorkerCompleted += new RunWorkerCompletedEventHandler(threadExpert_RunWorkerCompleted);
			this.notifyMessage.BalloonTipIcon = ToolTipIcon.Info;
			this.notifyMessage.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyMessage.Icon")));
			this.notifyMessage.Click += new System.EventHandler(this.notifyMessage_Click);
			this.notifyMessage.DoubleClick += new System.EventHandler(this.notifyMessage_Click);
			this.notifyMessage.MouseClick += new MouseEventHandler(this.notifyMessage_MouseClick);
			this.barEditItem1.Caption = "Algorithm:";
			this.barEditItem1.Edit = this.repComboForecast;
			this.barEditItem1.EditValue = "[None]";
			this.barEditItem1.Id = 87;
			this.barEditItem1.Name = "barEditItem1";
			toolTipTitleItem4.Appearance.Image = CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem4.Appearance.Options.UseImage = true;
			toolTipTitleItem4.Image = CynoNo.Fusion.Studio.Properties.Resources.about16;
			toolTipTitleItem4.Text = "Strategy selection";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = "Select trading strategy for current symbol from the list.";
			superToolTip4.Items.Add(toolTipTitleItem4);
			superToolTip4.Items.Add(toolTipItem4);
			this.barEditItem1.SuperTip = superToolTip4;
			this.barEditItem1.Width = 200;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1428, 389);
			this.Controls.Add(this.ribbonStatusMain);
			this.Controls.Add(this.mainRibbon);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Name = "FormMain";
			this.Ribbon = this.mainRibbon;
			this.StatusBar = this.ribbonStatusMain;
			this.Text = "StockFusion Studio";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new FormClosingEventHandler(this.FormMain_Closing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.menuApplication)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.menuMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainRibbon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.menuRecent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryEditSymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryGridSymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryGridSymbolAll)).EndInit();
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
			((System.ComponentModel.ISupportInitialize)(this.repCheckVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repCheckAskLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repCheckOrderLevels)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repCheckAnnotations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboColorSchema)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboColorPalette)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repColorEditPrice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repEditColorVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repEditColorIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboIndicatorLineStyle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repCheckChartHint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repCheckChartGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repEditOrderQuantity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repEditOrderAutoStop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.galleryPeriods)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repEditOrderSymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repChooseOrderMaturityMonth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repChooseOrderMaturityYear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditPortfolio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboIndicatorShown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.galleryAddFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.galleryDropDownMain)).EndInit();
			this.ResumeLayout(false);

			#endregion
        }
    }
}
