using CynoNo.Fusion;
using CynoNo.Fusion.Studio.Properties;
using System;

namespace CynoNo.Fusion.Studio
{
   public partial class FormMain {
      private void InitializeComponentPart5() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
         DevExpress.Utils.SuperToolTip superToolTipSettings = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipTitleItem toolTipTitleItemSettings = new DevExpress.Utils.ToolTipTitleItem();
         DevExpress.Utils.ToolTipItem toolTipItemSettings = new DevExpress.Utils.ToolTipItem();
         DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroupMain = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
         DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
         object[] comboBoxIPeriodStyleItems = { 
                "1", 
                "2", 
                "3", 
                "4", 
                "5", 
                "6", 
                "7", 
                "8", 
                "9", 
                "10", 
                "11", 
                "12"
            };
         DevExpress.XtraBars.Ribbon.GalleryItemGroup[] galleryItemGroups = new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
                galleryItemGroupMain};
         DevExpress.XtraBars.Ribbon.GalleryItemGroup[] galleryItemGroups1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
                galleryItemGroup1};

               // 
               // barCheckAutoTrade
               // 
         this.barCheckAutoTrade.LargeGlyph = Resources.flash_32;
         this.barCheckAutoTrade.Name = "barCheckAutoTrade";
         this.barCheckAutoTrade.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);

         toolTipTitleItemSettings.Appearance.Image = Resources.about16;
         toolTipTitleItemSettings.Appearance.Options.UseImage = true;
         toolTipTitleItemSettings.Image = Resources.about16;
         toolTipTitleItemSettings.Text = "Automated trading";

         toolTipItemSettings.LeftIndent = 6;
         toolTipItemSettings.Text = "Automated trading/Enable or disable automated trading with the selected expert adviser on the current symbol.";

         superToolTipSettings.Items.Add(toolTipTitleItemSettings);
         superToolTipSettings.Items.Add(toolTipItemSettings);

         this.barCheckAutoTrade.SuperTip = superToolTipSettings;
         this.barCheckAutoTrade.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAutoTrade_CheckedChanged);
               // 
               // barCheckVolume
               // 
         this.barCheckVolume.Caption = "   Volume   ";
         this.barCheckVolume.Edit = this.repCheckVolume;
         this.barCheckVolume.Id = 202;
         this.barCheckVolume.ItemClickFireMode = (DevExpress.XtraBars.BarItemEventFireMode)(DevExpress.XtraBars.BarItemEventFireMode.Immediate);

         this.barCheckVolume.Name = "barCheckVolume";
         this.barCheckVolume.Width = 20;
         this.barCheckVolume.EditValueChanged += new EventHandler(this.barCheckVolume_EditValueChanged);
               // 
               // repCheckVolume
               // 
         this.repCheckVolume.AutoHeight = false;
         this.repCheckVolume.Name = "repCheckVolume";
               // 
               // barCheckAskLine
               // 
         this.barCheckAskLine.Caption = "   Ask Line    ";
         this.barCheckAskLine.Edit = this.repCheckAskLine;
         this.barCheckAskLine.Id = 203;

         this.barCheckAskLine.ItemClickFireMode = (DevExpress.XtraBars.BarItemEventFireMode)(DevExpress.XtraBars.BarItemEventFireMode.Immediate);
                     this.barCheckAskLine.Name = "barCheckAskLine";
         this.barCheckAskLine.Width = 20;
         this.barCheckAskLine.EditValueChanged += new EventHandler(this.barCheckAskLine_EditValueChanged);
               // 
               // repCheckAskLine
               // 
         this.repCheckAskLine.AutoHeight = false;
         this.repCheckAskLine.Name = "repCheckAskLine";
               // 
               // barCheckOrderLevels
               // 
         this.barCheckOrderLevels.Caption = "   Order Line";
         this.barCheckOrderLevels.Edit = this.repCheckOrderLevels;
         this.barCheckOrderLevels.Id = 204;

         this.barCheckOrderLevels.ItemClickFireMode = (DevExpress.XtraBars.BarItemEventFireMode)(DevExpress.XtraBars.BarItemEventFireMode.Immediate);
                     this.barCheckOrderLevels.Name = "barCheckOrderLevels";
         this.barCheckOrderLevels.Width = 20;
         this.barCheckOrderLevels.EditValueChanged += new EventHandler(this.barCheckOrderLevels_EditValueChanged);
               // 
               // repCheckOrderLevels
               // 
         this.repCheckOrderLevels.AutoHeight = false;
         this.repCheckOrderLevels.Name = "repCheckOrderLevels";
               // 
               // barCheckAnnotations
               // 
         this.barCheckAnnotations.Caption = "   Annotations ";
         this.barCheckAnnotations.Edit = this.repCheckAnnotations;
         this.barCheckAnnotations.Id = 205;

         this.barCheckAnnotations.ItemClickFireMode = (DevExpress.XtraBars.BarItemEventFireMode)(DevExpress.XtraBars.BarItemEventFireMode.Immediate);
         this.barCheckAnnotations.Name = "barCheckAnnotations";
         this.barCheckAnnotations.Visibility = (DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never);

         this.barCheckAnnotations.Width = 20;
         this.barCheckAnnotations.EditValueChanged += new EventHandler(this.barCheckAnnotations_EditValueChanged);
               // 
               // repCheckAnnotations
               // 
         this.repCheckAnnotations.AutoHeight = false;
         this.repCheckAnnotations.Name = "repCheckAnnotations";
               // 
               // barComboColorSchema
               // 
         this.barComboColorSchema.Caption = "   Schema";
         this.barComboColorSchema.Edit = this.repComboColorSchema;
         this.barComboColorSchema.Id = 206;
         this.barComboColorSchema.Name = "barComboColorSchema";
         this.barComboColorSchema.Width = 150;
         this.barComboColorSchema.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barComboColorSchema_HiddenEditor);
               // 
               // repComboColorSchema
               // 
         this.repComboColorSchema.AutoHeight = false;
         this.repComboColorSchema.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repComboColorSchema.Name = "repComboColorSchema";
         this.repComboColorSchema.TextEditStyle = (DevExpress.XtraEditors.Controls.TextEditStyles)(DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor);
               // 
               // barComboColorPalette
               // 
         this.barComboColorPalette.Caption = "   Palette ";
         this.barComboColorPalette.Edit = this.repComboColorPalette;
         this.barComboColorPalette.Id = 207;
         this.barComboColorPalette.Name = "barComboColorPalette";
         this.barComboColorPalette.Width = 150;
         this.barComboColorPalette.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barComboColorPalette_HiddenEditor);
               // 
               // repComboColorPalette
               // 
         this.repComboColorPalette.AutoHeight = false;
         this.repComboColorPalette.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repComboColorPalette.Name = "repComboColorPalette";
         this.repComboColorPalette.TextEditStyle = (DevExpress.XtraEditors.Controls.TextEditStyles)(DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor);
               // 
               // barColorEditPrice
               // 
         this.barColorEditPrice.Caption = "   Price     ";
         this.barColorEditPrice.Edit = this.repColorEditPrice;
         this.barColorEditPrice.Id = 208;
         this.barColorEditPrice.Name = "barColorEditPrice";
         this.barColorEditPrice.Width = 150;
         this.barColorEditPrice.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barColorEditPrice_HiddenEditor);
               // 
               // repColorEditPrice
               // 
         this.repColorEditPrice.AutoHeight = false;
         this.repColorEditPrice.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repColorEditPrice.Name = "repColorEditPrice";
               // 
               // barEditColorVolume
               // 
         this.barEditColorVolume.Caption = "   Volume ";
         this.barEditColorVolume.Edit = this.repEditColorVolume;
         this.barEditColorVolume.Id = 209;
         this.barEditColorVolume.Name = "barEditColorVolume";
         this.barEditColorVolume.Width = 150;
         this.barEditColorVolume.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditColorVolume_HiddenEditor);
               // 
               // repEditColorVolume
               // 
         this.repEditColorVolume.AutoHeight = false;
         this.repEditColorVolume.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repEditColorVolume.Name = "repEditColorVolume";
               // 
               // barEditColorIndicator
               // 
         this.barEditColorIndicator.Caption = "   Color ";
         this.barEditColorIndicator.Edit = this.repEditColorIndicator;
         this.barEditColorIndicator.Id = 210;
         this.barEditColorIndicator.Name = "barEditColorIndicator";
         this.barEditColorIndicator.Width = 100;
         this.barEditColorIndicator.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditColorIndicator_HiddenEditor);
               // 
               // repEditColorIndicator
               // 
         this.repEditColorIndicator.AutoHeight = false;
         this.repEditColorIndicator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repEditColorIndicator.Name = "repEditColorIndicator";
               // 
               // barComboIndicatorLineStyle
               // 
         this.barComboIndicatorLineStyle.Caption = "   Style ";
         this.barComboIndicatorLineStyle.Edit = this.repComboIndicatorLineStyle;
         this.barComboIndicatorLineStyle.Id = 211;
         this.barComboIndicatorLineStyle.Name = "barComboIndicatorLineStyle";
         this.barComboIndicatorLineStyle.Width = 100;
         this.barComboIndicatorLineStyle.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barComboIndicatorLineStyle_HiddenEditor);
               // 
               // repComboIndicatorLineStyle
               // 
         this.repComboIndicatorLineStyle.AutoHeight = false;
         this.repComboIndicatorLineStyle.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repComboIndicatorLineStyle.Name = "repComboIndicatorLineStyle";
         this.repComboIndicatorLineStyle.TextEditStyle = (DevExpress.XtraEditors.Controls.TextEditStyles)(DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor);
               // 
               // barCheckChartHint
               // 
         this.barCheckChartHint.Caption = "   Data Tip ";
         this.barCheckChartHint.Edit = this.repCheckChartHint;
         this.barCheckChartHint.Id = 212;

         this.barCheckChartHint.ItemClickFireMode = (DevExpress.XtraBars.BarItemEventFireMode)(DevExpress.XtraBars.BarItemEventFireMode.Immediate);
                     this.barCheckChartHint.Name = "barCheckChartHint";
         this.barCheckChartHint.Width = 20;
         this.barCheckChartHint.EditValueChanged += new EventHandler(this.barCheckChartHint_EditValueChanged);
               // 
               // repCheckChartHint
               // 
         this.repCheckChartHint.AutoHeight = false;
         this.repCheckChartHint.Name = "repCheckChartHint";
               // 
               // barCheckChartGrid
               // 
         this.barCheckChartGrid.Caption = "   Grid Lines     ";
         this.barCheckChartGrid.Edit = this.repCheckChartGrid;
         this.barCheckChartGrid.Id = 213;
         this.barCheckChartGrid.ItemClickFireMode = (DevExpress.XtraBars.BarItemEventFireMode)(DevExpress.XtraBars.BarItemEventFireMode.Immediate);

         this.barCheckChartGrid.Name = "barCheckChartGrid";
         this.barCheckChartGrid.Visibility = (DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never);

         this.barCheckChartGrid.Width = 20;
         this.barCheckChartGrid.EditValueChanged += new EventHandler(this.barCheckChartGrid_EditValueChanged);
               // 
               // repCheckChartGrid
               // 
         this.repCheckChartGrid.AutoHeight = false;
         this.repCheckChartGrid.Name = "repCheckChartGrid";
               // 
               // barButtonIindicatorSettings
               // 
         this.barButtonIindicatorSettings.Caption = "Iindicator Settings";
         this.barButtonIindicatorSettings.Glyph = Resources.form_green_32;
         this.barButtonIindicatorSettings.Id = 214;
         this.barButtonIindicatorSettings.Name = "barButtonIindicatorSettings";
         this.barButtonIindicatorSettings.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);
         this.barButtonIindicatorSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonIindicatorSettings_ItemClick);
               // 
               // barButtonPeriodM1
               // 
         this.barButtonPeriodM1.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
         this.barButtonPeriodM1.Appearance.Options.UseFont = true;
         this.barButtonPeriodM1.Caption = "M1";
         this.barButtonPeriodM1.Id = 215;
         this.barButtonPeriodM1.Name = "barButtonPeriodM1";
         this.barButtonPeriodM1.Visibility = (DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never);
               // 
               // barButtonPeriodM5
               // 
         this.barButtonPeriodM5.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
         this.barButtonPeriodM5.Appearance.Options.UseFont = true;
         this.barButtonPeriodM5.Caption = "M5";
         this.barButtonPeriodM5.Id = 216;
         this.barButtonPeriodM5.Name = "barButtonPeriodM5";
         this.barButtonPeriodM5.Visibility = (DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never);
               // 
               // barEditOrderQuantity
               // 
         this.barEditOrderQuantity.Caption = "   Qty:  ";
         this.barEditOrderQuantity.Edit = this.repEditOrderQuantity;
         this.barEditOrderQuantity.Id = 217;
         this.barEditOrderQuantity.Name = "barEditOrderQuantity";
               // 
               // repEditOrderQuantity
               // 
         this.repEditOrderQuantity.AutoHeight = false;
         this.repEditOrderQuantity.Name = "repEditOrderQuantity";
               // 
               // barEditOrderAutoStop
               // 
         this.barEditOrderAutoStop.Caption = "   Stop: ";
         this.barEditOrderAutoStop.Edit = this.repEditOrderAutoStop;
         this.barEditOrderAutoStop.Id = 218;
         this.barEditOrderAutoStop.Name = "barEditOrderAutoStop";
               // 
               // repEditOrderAutoStop
               // 
         this.repEditOrderAutoStop.AutoHeight = false;
         this.repEditOrderAutoStop.Name = "repEditOrderAutoStop";
               // 
               // barButtonChartStyleReset
               // 
         this.barButtonChartStyleReset.Caption = "Reset";
         this.barButtonChartStyleReset.Id = 219;
         this.barButtonChartStyleReset.LargeGlyph = Resources.recycle_32;
         this.barButtonChartStyleReset.Name = "barButtonChartStyleReset";
         this.barButtonChartStyleReset.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);

               // 
               // barButtonChartTypeLine
               // 
         this.barButtonChartTypeLine.Caption = "Line";
         this.barButtonChartTypeLine.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonChartTypeLine.Glyph")));
         this.barButtonChartTypeLine.Id = 220;
         this.barButtonChartTypeLine.Name = "barButtonChartTypeLine";
         this.barButtonChartTypeLine.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);

         this.barButtonChartTypeLine.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonChartTypeLine_CheckedChanged);
               // 
               // barButtonChartTypeBar
               // 
         this.barButtonChartTypeBar.Caption = "Bar";
         this.barButtonChartTypeBar.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonChartTypeBar.Glyph")));
         this.barButtonChartTypeBar.Id = 221;
         this.barButtonChartTypeBar.Name = "barButtonChartTypeBar";
         this.barButtonChartTypeBar.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);

         this.barButtonChartTypeBar.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonChartTypeBar_CheckedChanged);
               // 
               // barButtonChartTypeCandle
               // 
         this.barButtonChartTypeCandle.Caption = "Candle";
         this.barButtonChartTypeCandle.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonChartTypeCandle.Glyph")));
         this.barButtonChartTypeCandle.Id = 222;
         this.barButtonChartTypeCandle.Name = "barButtonChartTypeCandle";
         this.barButtonChartTypeCandle.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);

         this.barButtonChartTypeCandle.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonChartTypeCandle_CheckedChanged);
               // 
               // ribbonGalleryTechIndicators
               // 
         this.ribbonGalleryTechIndicators.Caption = "Technical Indicators";
         this.ribbonGalleryTechIndicators.Glyph = Resources.vectorgfx;
         this.ribbonGalleryTechIndicators.Id = 223;
         this.ribbonGalleryTechIndicators.Name = "ribbonGalleryTechIndicators";
               // 
               // barButtonCloseAll
               // 
         this.barButtonCloseAll.Caption = "Clear All Views";
         this.barButtonCloseAll.Id = 224;
         this.barButtonCloseAll.LargeGlyph = Resources.recycle_32;
         this.barButtonCloseAll.Name = "barButtonCloseAll";
         this.barButtonCloseAll.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);
         this.barButtonCloseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCloseAll_ItemClick);
               // 
               // ribbonGalleryPeriods
               // 
         this.ribbonGalleryPeriods.Caption = "Periods";
         this.ribbonGalleryPeriods.Gallery.AllowHoverImages = true;
         galleryItemGroupMain.Caption = "Main";
         this.ribbonGalleryPeriods.Gallery.Groups.AddRange(galleryItemGroups);
         this.ribbonGalleryPeriods.Gallery.ImageSize = new System.Drawing.Size(32, 32);
         this.ribbonGalleryPeriods.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.ribbonGalleryPeriods_Gallery_ItemClick);
         this.ribbonGalleryPeriods.GalleryDropDown = this.galleryPeriods;
         this.ribbonGalleryPeriods.Id = 225;
         this.ribbonGalleryPeriods.Name = "ribbonGalleryPeriods";
               // 
               // galleryPeriods
               // 
         this.galleryPeriods.Gallery.AllowFilter = false;
         this.galleryPeriods.Gallery.Appearance.ItemCaption.Font = new System.Drawing.Font("Tahoma", 9.75F);
         this.galleryPeriods.Gallery.Appearance.ItemCaption.Options.UseFont = true;
         this.galleryPeriods.Gallery.Appearance.ItemCaption.Options.UseTextOptions = true;
         this.galleryPeriods.Gallery.Appearance.ItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
         this.galleryPeriods.Gallery.Appearance.ItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.galleryPeriods.Gallery.Appearance.ItemDescription.Options.UseTextOptions = true;
         this.galleryPeriods.Gallery.Appearance.ItemDescription.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
         this.galleryPeriods.Gallery.Appearance.ItemDescription.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.galleryPeriods.Gallery.ColumnCount = 1;
         galleryItemGroup1.Caption = "Indicators";
         this.galleryPeriods.Gallery.Groups.AddRange(galleryItemGroups1);
         this.galleryPeriods.Gallery.ImageSize = new System.Drawing.Size(28, 18);
         this.galleryPeriods.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
         this.galleryPeriods.Gallery.RowCount = 6;
         this.galleryPeriods.Gallery.ShowGroupCaption = false;
         this.galleryPeriods.Gallery.ShowItemText = true;
         this.galleryPeriods.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;

         this.galleryPeriods.Gallery.SizeMode = DevExpress.XtraBars.Ribbon.GallerySizeMode.Vertical;

         this.galleryPeriods.MenuCaption = "Periods";
         this.galleryPeriods.Name = "galleryPeriods";
         this.galleryPeriods.Ribbon = this.mainRibbon;
         this.galleryPeriods.GalleryItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryPeriods_GalleryItemClick);
         this.galleryPeriods.Popup += new EventHandler(this.galleryPeriods_Popup);
               // 
               // barButtonChartTable
               // 
         this.barButtonChartTable.Caption = "Table";
         this.barButtonChartTable.Glyph = Resources.history;
         this.barButtonChartTable.Id = 226;
         this.barButtonChartTable.Name = "barButtonChartTable";
         this.barButtonChartTable.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);
         this.barButtonChartTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonChartTable_ItemClick);
               // 
               // barButtonChartPerf
               // 
         this.barButtonChartPerf.Caption = "Performance";
         this.barButtonChartPerf.Glyph = Resources.briefcase2_document;
         this.barButtonChartPerf.Id = 227;
         this.barButtonChartPerf.Name = "barButtonChartPerf";
         this.barButtonChartPerf.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);
         this.barButtonChartPerf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonChartPerf_ItemClick);
               // 
               // barButtonTradeScript
               // 
         this.barButtonTradeScript.Caption = "Trade Scripts ";
         this.barButtonTradeScript.Glyph = Resources.cubes_32;
         this.barButtonTradeScript.Id = 228;
         this.barButtonTradeScript.Name = "barButtonTradeScript";
         this.barButtonTradeScript.RibbonStyle = (DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large);
         this.barButtonTradeScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonTradeScript_ItemClick);
               // 
               // barButtonProgressCancel
               // 
         this.barButtonProgressCancel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
         this.barButtonProgressCancel.Caption = "Cancel";
         this.barButtonProgressCancel.Glyph = Resources.error;
         this.barButtonProgressCancel.Id = 229;
         this.barButtonProgressCancel.Name = "barButtonProgressCancel";
         this.barButtonProgressCancel.Visibility = (DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never);
               // 
               // barMessage
               // 
         this.barMessage.Caption = "Message";
         this.barMessage.Glyph = Resources.document_text_16;
         this.barMessage.Id = 230;
         this.barMessage.Name = "barMessage";
         this.barMessage.TextAlignment = System.Drawing.StringAlignment.Near;
         this.barMessage.Visibility = (DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never);
               // 
               // barInfo
               // 
         this.barInfo.Caption = "Info";
         this.barInfo.Glyph = Resources.check2;
         this.barInfo.Id = 231;
         this.barInfo.Name = "barInfo";
         this.barInfo.TextAlignment = System.Drawing.StringAlignment.Near;
         this.barInfo.Visibility = (DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never);
               // 
               // barError
               // 
         this.barError.Caption = "Error";
         this.barError.Glyph = Resources.error;
         this.barError.Id = 232;
         this.barError.Name = "barError";
         this.barError.TextAlignment = System.Drawing.StringAlignment.Near;
         this.barError.Visibility = (DevExpress.XtraBars.BarItemVisibility)(DevExpress.XtraBars.BarItemVisibility.Never);
               // 
               // barEditOrderSymbol
               // 
         this.barEditOrderSymbol.Caption = "   Symbol: ";
         this.barEditOrderSymbol.Edit = this.repEditOrderSymbol;
         this.barEditOrderSymbol.Id = 237;
         this.barEditOrderSymbol.Name = "barEditOrderSymbol";
               // 
               // repEditOrderSymbol
               // 
         this.repEditOrderSymbol.AutoHeight = false;
         this.repEditOrderSymbol.Name = "repEditOrderSymbol";
               // 
               // barChooseOrderMaturityMonth
               // 
         this.barChooseOrderMaturityMonth.Caption = "   Month: ";
         this.barChooseOrderMaturityMonth.Edit = this.repChooseOrderMaturityMonth;
         this.barChooseOrderMaturityMonth.Id = 238;
         this.barChooseOrderMaturityMonth.Name = "barChooseOrderMaturityMonth";
               // 
               // repChooseOrderMaturityMonth
               // 
         this.repChooseOrderMaturityMonth.AutoHeight = false;
         this.repChooseOrderMaturityMonth.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repChooseOrderMaturityMonth.Items.AddRange(comboBoxIPeriodStyleItems);
         this.repChooseOrderMaturityMonth.Name = "repChooseOrderMaturityMonth";
         this.repChooseOrderMaturityMonth.NullText = "1";
         this.repChooseOrderMaturityMonth.TextEditStyle = (DevExpress.XtraEditors.Controls.TextEditStyles)(DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor);
               // 
               // barChooseOrderMaturityYear
               // 
         this.barChooseOrderMaturityYear.Caption = "   Year:    ";
         this.barChooseOrderMaturityYear.Edit = this.repChooseOrderMaturityYear;
         this.barChooseOrderMaturityYear.Id = 239;
         this.barChooseOrderMaturityYear.Name = "barChooseOrderMaturityYear";
               // 
               // repChooseOrderMaturityYear
               // 
         this.repChooseOrderMaturityYear.AutoHeight = false;
         this.repChooseOrderMaturityYear.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repChooseOrderMaturityYear.Name = "repChooseOrderMaturityYear";
         this.repChooseOrderMaturityYear.TextEditStyle = (DevExpress.XtraEditors.Controls.TextEditStyles)(DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor);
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
               // ribbonPageFile
               // 
         this.ribbonPageFile.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonGroupArea,
            this.ribbonGroupAnalysis,
            this.ribbonGroupTrade,
            this.ribbonGroupSupport,
            this.ribbonGroupServer,
            this.ribbonGroupSymbol,
            this.ribbonGroupPeriodMain,
            this.ribbonGroupExit});
         this.ribbonPageFile.Name = "ribbonPageFile";
         this.ribbonPageFile.Text = "Home & Basics";
         // 
         // ribbonGroupArea
         // 
         this.ribbonGroupArea.ItemLinks.Add(this.barButtonHome);
         this.ribbonGroupArea.ItemLinks.Add(this.barButtonData);
         this.ribbonGroupArea.ItemLinks.Add(this.barButtonChart);
         this.ribbonGroupArea.ItemLinks.Add(this.barButtonTable);
         this.ribbonGroupArea.ItemLinks.Add(this.barMdiChildren);
         this.ribbonGroupArea.ItemLinks.Add(this.barButtonCloseAll);
         this.ribbonGroupArea.Name = "ribbonGroupArea";
         this.ribbonGroupArea.ShowCaptionButton = false;
         this.ribbonGroupArea.Text = "View";
         // 
         // ribbonGroupAnalysis
         // 
         this.ribbonGroupAnalysis.ItemLinks.Add(this.barButtonRadar);
         this.ribbonGroupAnalysis.ItemLinks.Add(this.barButtonMatrix);
         this.ribbonGroupAnalysis.ItemLinks.Add(this.barButtonLags);
         this.ribbonGroupAnalysis.ItemLinks.Add(this.barButtonTradeScript);
         this.ribbonGroupAnalysis.Name = "ribbonGroupAnalysis";
         this.ribbonGroupAnalysis.ShowCaptionButton = false;
         this.ribbonGroupAnalysis.Text = "Analysis";
         // 
         // ribbonGroupTrade
         // 
         this.ribbonGroupTrade.ItemLinks.Add(this.barButtonBrokerSetup);
         this.ribbonGroupTrade.ItemLinks.Add(this.barButtonOrders);
         this.ribbonGroupTrade.ItemLinks.Add(this.barButtonFillings);
         this.ribbonGroupTrade.ItemLinks.Add(this.barButtonTradingAccount);
         this.ribbonGroupTrade.Name = "ribbonGroupTrade";
         this.ribbonGroupTrade.ShowCaptionButton = false;
         this.ribbonGroupTrade.Text = "Trading";
         // 
         // ribbonGroupSupport
         // 
         this.ribbonGroupSupport.ItemLinks.Add(this.barButtonSettings);
         this.ribbonGroupSupport.ItemLinks.Add(this.barButtonUser);
         this.ribbonGroupSupport.ItemLinks.Add(this.barButtonChat);
         this.ribbonGroupSupport.ItemLinks.Add(this.barButtonHelp);
         this.ribbonGroupSupport.Name = "ribbonGroupSupport";
         this.ribbonGroupSupport.ShowCaptionButton = false;
         this.ribbonGroupSupport.Text = "Support";
         // 
         // ribbonGroupServer
         // 
         this.ribbonGroupServer.ItemLinks.Add(this.barButtonProvider);
         this.ribbonGroupServer.ItemLinks.Add(this.barButtonOpenDB);
         this.ribbonGroupServer.ItemLinks.Add(this.barGroupServer);
         this.ribbonGroupServer.ItemLinks.Add(this.barGroupDB);
         this.ribbonGroupServer.ItemLinks.Add(this.barButtonUpdateDB);
         this.ribbonGroupServer.Name = "ribbonGroupServer";
         this.ribbonGroupServer.ShowCaptionButton = false;
         this.ribbonGroupServer.Text = "Data";

         //
         // ribbonGroupSymbol
         // 
         this.ribbonGroupSymbol.ItemLinks.Add(this.barEditSymbol);
         this.ribbonGroupSymbol.ItemLinks.Add(this.barSelectSymbol);
         this.ribbonGroupSymbol.ItemLinks.Add(this.barButtonFavorite);
         this.ribbonGroupSymbol.ItemLinks.Add(this.barButtonSearch);
         this.ribbonGroupSymbol.Name = "ribbonGroupSymbol";
         this.ribbonGroupSymbol.ShowCaptionButton = false;
         this.ribbonGroupSymbol.Text = "Symbol";
         // 
         // ribbonGroupPeriodMain
         // 
         this.ribbonGroupPeriodMain.ItemLinks.Add(this.ribbonGalleryPeriods);
         this.ribbonGroupPeriodMain.Name = "ribbonGroupPeriodMain";
         this.ribbonGroupPeriodMain.ShowCaptionButton = false;
         this.ribbonGroupPeriodMain.Text = "Period";
         this.ribbonGroupPeriodMain.Visible = false;
         // 
         // ribbonGroupExit
         // 
         this.ribbonGroupExit.ItemLinks.Add(this.barButtonExit);
         this.ribbonGroupExit.Name = "ribbonGroupExit";
         this.ribbonGroupExit.ShowCaptionButton = false;
         this.ribbonGroupExit.Text = "Exit";
               // 
               // ribbonPageData
               // 
         this.ribbonPageData.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonGroupFile,
            this.ribbonGroupConvert,
            this.ribbonGroupExport});
         this.ribbonPageData.Name = "ribbonPageData";
         this.ribbonPageData.Text = "Data Access";
         // 
         // ribbonGroupFile
         // 
         this.ribbonGroupFile.ItemLinks.Add(this.barButtonNew);
         this.ribbonGroupFile.ItemLinks.Add(this.barButtonOpen);
         this.ribbonGroupFile.ItemLinks.Add(this.barButtonClose);
         this.ribbonGroupFile.ItemLinks.Add(this.barButtonSave);
         this.ribbonGroupFile.ItemLinks.Add(this.barButtonSaveAs);
         this.ribbonGroupFile.Name = "ribbonGroupFile";
         this.ribbonGroupFile.ShowCaptionButton = false;
         this.ribbonGroupFile.Text = "Portfolio";
         // 
         // ribbonGroupConvert
         // 
         this.ribbonGroupConvert.ItemLinks.Add(this.barButtonConvMetastock);
         this.ribbonGroupConvert.ItemLinks.Add(this.barButtonConvCSV);
         this.ribbonGroupConvert.ItemLinks.Add(this.barButtonConvAccess);
         this.ribbonGroupConvert.ItemLinks.Add(this.barButtonConvMSSQL);
         this.ribbonGroupConvert.ItemLinks.Add(this.barButtonConvOracle);
         this.ribbonGroupConvert.Name = "ribbonGroupConvert";
         this.ribbonGroupConvert.ShowCaptionButton = false;
         this.ribbonGroupConvert.Text = "Convert";
         // 
         // ribbonGroupExport
         // 
         this.ribbonGroupExport.ItemLinks.Add(this.barButtonExcel);
         this.ribbonGroupExport.ItemLinks.Add(this.barButtonWord);
         this.ribbonGroupExport.ItemLinks.Add(this.barButtonPDF);
         this.ribbonGroupExport.ItemLinks.Add(this.barButtonText);
         this.ribbonGroupExport.ItemLinks.Add(this.barButtonHTML);
         this.ribbonGroupExport.ItemLinks.Add(this.barButtonMHT);
         this.ribbonGroupExport.ItemLinks.Add(this.barButtonImage);
         this.ribbonGroupExport.Name = "ribbonGroupExport";
         this.ribbonGroupExport.ShowCaptionButton = false;
         this.ribbonGroupExport.Text = "Export";
               // 
               // ribbonPageChart
               // 
         this.ribbonPageChart.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonGroupReport,
            this.ribbonGroupForecast,
            this.ribbonGroupAutoTrade,
            this.ribbonGroupChartArea,
            this.ribbonGroupScale,
            this.ribbonGroupPeriod,
            this.ribbonGroupChartScope});
         this.ribbonPageChart.Name = "ribbonPageChart";
         this.ribbonPageChart.Text = "Chart Analysis";
         // 
         // ribbonGroupReport
         // 
         this.ribbonGroupReport.ItemLinks.Add(this.barButtonPerformance);
         this.ribbonGroupReport.ItemLinks.Add(this.barButtonLags);
         this.ribbonGroupReport.ItemLinks.Add(this.barButtonChartTable);
         this.ribbonGroupReport.ItemLinks.Add(this.barButtonChartPerf);
         this.ribbonGroupReport.Name = "ribbonGroupReport";
         this.ribbonGroupReport.ShowCaptionButton = false;
         this.ribbonGroupReport.Text = "View";
         // 
         // ribbonGroupForecast
         // 
         this.ribbonGroupForecast.ItemLinks.Add(this.barForecastBase);
         this.ribbonGroupForecast.ItemLinks.Add(this.barEditForecastSteps);
         this.ribbonGroupForecast.ItemLinks.Add(this.barEditForecast, true);
         this.ribbonGroupForecast.ItemLinks.Add(this.barEditStrategy);
         this.ribbonGroupForecast.ItemLinks.Add(this.barButtonExpert);
         this.ribbonGroupForecast.Name = "ribbonGroupForecast";
         this.ribbonGroupForecast.ShowCaptionButton = false;
         this.ribbonGroupForecast.Text = "Expert Adviser";
         // 
         // ribbonGroupAutoTrade
         // 
         this.ribbonGroupAutoTrade.ItemLinks.Add(this.barEditOrderQuantity);
         this.ribbonGroupAutoTrade.ItemLinks.Add(this.barEditOrderAutoStop);
         this.ribbonGroupAutoTrade.ItemLinks.Add(this.barCheckAutoTrade);
         this.ribbonGroupAutoTrade.Name = "ribbonGroupAutoTrade";
         this.ribbonGroupAutoTrade.ShowCaptionButton = false;
         this.ribbonGroupAutoTrade.Text = "Automatic Trading";
         // 
         // ribbonGroupChartArea
         // 
         this.ribbonGroupChartArea.ItemLinks.Add(this.barButtonIindicator);
         this.ribbonGroupChartArea.ItemLinks.Add(this.barButtonIindicatorSettings);
         this.ribbonGroupChartArea.ItemLinks.Add(this.barButtonIndicatorClear);
         this.ribbonGroupChartArea.ItemLinks.Add(this.barCheckDataConnect);
         this.ribbonGroupChartArea.ItemLinks.Add(this.barCheckChartValue);
         this.ribbonGroupChartArea.Name = "ribbonGroupChartArea";
         this.ribbonGroupChartArea.ShowCaptionButton = false;
         this.ribbonGroupChartArea.Text = "Chart";
         // 
         // ribbonGroupScale
         // 
         this.ribbonGroupScale.ItemLinks.Add(this.barButtonZoomReset);
         this.ribbonGroupScale.ItemLinks.Add(this.barButtonZoomIn);
         this.ribbonGroupScale.ItemLinks.Add(this.barButtonZoomOut);
         this.ribbonGroupScale.Name = "ribbonGroupScale";
         this.ribbonGroupScale.ShowCaptionButton = false;
         this.ribbonGroupScale.Text = "Scale";
         // 
         // ribbonGroupPeriod
         // 
         this.ribbonGroupPeriod.ItemLinks.Add(this.ribbonGalleryPeriods);
         this.ribbonGroupPeriod.ItemLinks.Add(this.barButtonPeriodM1);
         this.ribbonGroupPeriod.ItemLinks.Add(this.barButtonPeriodM5);
         this.ribbonGroupPeriod.Name = "ribbonGroupPeriod";
         this.ribbonGroupPeriod.ShowCaptionButton = false;
         this.ribbonGroupPeriod.Text = "Period";
         // 
         // ribbonGroupChartScope
         // 
         this.ribbonGroupChartScope.ItemLinks.Add(this.barEditUnit);
         this.ribbonGroupChartScope.ItemLinks.Add(this.barEditStep);
         this.ribbonGroupChartScope.ItemLinks.Add(this.barEditHistoryLen, true);
         this.ribbonGroupChartScope.ItemLinks.Add(this.barEditNumPoints);
         this.ribbonGroupChartScope.Name = "ribbonGroupChartScope";
         this.ribbonGroupChartScope.ShowCaptionButton = false;
         this.ribbonGroupChartScope.Text = "Scope";
         this.ribbonGroupChartScope.Visible = false;
               // 
               // ribbonPageLine
               // 
         this.ribbonPageLine.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonGroupTrend,
            this.ribbonGroupFibonacci,
            this.ribbonGroupAverage,
            this.ribbonGroupTechIndicators});
         this.ribbonPageLine.Name = "ribbonPageLine";
         this.ribbonPageLine.Text = "Line Studies";
         // 
         // ribbonGroupTrend
         // 
         this.ribbonGroupTrend.ItemLinks.Add(this.barButtonTrend);
         this.ribbonGroupTrend.ItemLinks.Add(this.barButtonRegression);
         this.ribbonGroupTrend.Name = "ribbonGroupTrend";
         this.ribbonGroupTrend.ShowCaptionButton = false;
         this.ribbonGroupTrend.Text = "Trend Studies";
         // 
         // ribbonGroupFibonacci
         // 
         this.ribbonGroupFibonacci.ItemLinks.Add(this.barButtonFibonacciArcs);
         this.ribbonGroupFibonacci.ItemLinks.Add(this.barButtonFibonacciFans);
         this.ribbonGroupFibonacci.ItemLinks.Add(this.barButtonFibonacciRetr);
         this.ribbonGroupFibonacci.Name = "ribbonGroupFibonacci";
         this.ribbonGroupFibonacci.ShowCaptionButton = false;
         this.ribbonGroupFibonacci.Text = "Fibonacci Analysis";
         // 
         // ribbonGroupAverage
         // 
         this.ribbonGroupAverage.ItemLinks.Add(this.barButtonSMA);
         this.ribbonGroupAverage.ItemLinks.Add(this.barButtonEMA);
         this.ribbonGroupAverage.ItemLinks.Add(this.barButtonWMA);
         this.ribbonGroupAverage.ItemLinks.Add(this.barButtonTMA);
         this.ribbonGroupAverage.Name = "ribbonGroupAverage";
         this.ribbonGroupAverage.ShowCaptionButton = false;
         this.ribbonGroupAverage.Text = "Moving Averages";
         // 
         // ribbonGroupTechIndicators
         // 
         this.ribbonGroupTechIndicators.ItemLinks.Add(this.ribbonGalleryTechIndicators);
         this.ribbonGroupTechIndicators.Name = "ribbonGroupTechIndicators";
         this.ribbonGroupTechIndicators.ShowCaptionButton = false;
         this.ribbonGroupTechIndicators.Text = "Technical Indicators";
         this.ribbonGroupTechIndicators.Visible = false;
               // 
               // ribbonPageChartStyle
               // 
         this.ribbonPageChartStyle.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonGroupStyleTemplate,
            this.ribbonGroupChartType,
            this.ribbonGroupChartElements,
            this.ribbonGroupChartColors,
            this.ribbonPageIndicatorLine});
         this.ribbonPageChartStyle.Name = "ribbonPageChartStyle";
         this.ribbonPageChartStyle.Text = "Chart Style";
         // 
         // ribbonGroupStyleTemplate
         // 
         this.ribbonGroupStyleTemplate.ItemLinks.Add(this.barButtonChartStyleReset);
         this.ribbonGroupStyleTemplate.Name = "ribbonGroupStyleTemplate";
         this.ribbonGroupStyleTemplate.ShowCaptionButton = false;
         this.ribbonGroupStyleTemplate.Text = "Style Template";
         this.ribbonGroupStyleTemplate.Visible = false;
         // 
         // ribbonGroupChartType
         // 
         this.ribbonGroupChartType.ItemLinks.Add(this.barButtonChartTypeLine);
         this.ribbonGroupChartType.ItemLinks.Add(this.barButtonChartTypeBar);
         this.ribbonGroupChartType.ItemLinks.Add(this.barButtonChartTypeCandle);
         this.ribbonGroupChartType.Name = "ribbonGroupChartType";
         this.ribbonGroupChartType.ShowCaptionButton = false;
         this.ribbonGroupChartType.Text = "Chart Type";
         // 
         // ribbonGroupChartElements
         // 
         this.ribbonGroupChartElements.ItemLinks.Add(this.barCheckVolume);
         this.ribbonGroupChartElements.ItemLinks.Add(this.barCheckChartHint);
         this.ribbonGroupChartElements.ItemLinks.Add(this.barCheckAskLine, true);
         this.ribbonGroupChartElements.ItemLinks.Add(this.barCheckOrderLevels);
         this.ribbonGroupChartElements.ItemLinks.Add(this.barCheckChartGrid, true);
         this.ribbonGroupChartElements.ItemLinks.Add(this.barCheckAnnotations);
         this.ribbonGroupChartElements.Name = "ribbonGroupChartElements";
         this.ribbonGroupChartElements.ShowCaptionButton = false;
         this.ribbonGroupChartElements.Text = "Show Elements";
         // 
         // ribbonGroupChartColors
         // 
         this.ribbonGroupChartColors.ItemLinks.Add(this.barComboColorSchema);
         this.ribbonGroupChartColors.ItemLinks.Add(this.barComboColorPalette);
         this.ribbonGroupChartColors.ItemLinks.Add(this.barColorEditPrice, true);
         this.ribbonGroupChartColors.ItemLinks.Add(this.barEditColorVolume);
         this.ribbonGroupChartColors.Name = "ribbonGroupChartColors";
         this.ribbonGroupChartColors.ShowCaptionButton = false;
         this.ribbonGroupChartColors.Text = "Chart Colors";
         // 
         // ribbonPageIndicatorLine
         // 
         this.ribbonPageIndicatorLine.ItemLinks.Add(this.barEditColorIndicator);
         this.ribbonPageIndicatorLine.ItemLinks.Add(this.barComboIndicatorLineStyle);
         this.ribbonPageIndicatorLine.Name = "ribbonPageIndicatorLine";
         this.ribbonPageIndicatorLine.ShowCaptionButton = false;
         this.ribbonPageIndicatorLine.Text = "Indicator Line";
         this.ribbonPageIndicatorLine.Visible = false;
               // 
               // ribbonPageStrategy
               // 
         this.ribbonPageStrategy.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonGroupStrategyArea,
            this.ribbonGroupControl,
            this.ribbonGroupForecastS,
            this.ribbonGroupAccount,
            this.ribbonGroupComission,
            this.ribbonGroupSlippage,
            this.ribbonGroupThreshold,
            this.ribbonGroupTolerance,
            this.ribbonGroupTest});
         this.ribbonPageStrategy.Name = "ribbonPageStrategy";
         this.ribbonPageStrategy.Text = "Srategy Adviser";
         // 
         // ribbonGroupStrategyArea
         // 
         this.ribbonGroupStrategyArea.ItemLinks.Add(this.barButtonChart);
         this.ribbonGroupStrategyArea.ItemLinks.Add(this.barButtonRadar);
         this.ribbonGroupStrategyArea.ItemLinks.Add(this.barButtonPerformance);
         this.ribbonGroupStrategyArea.Name = "ribbonGroupStrategyArea";
         this.ribbonGroupStrategyArea.ShowCaptionButton = false;
         this.ribbonGroupStrategyArea.Text = "View";
         // 
         // ribbonGroupControl
         // 
         this.ribbonGroupControl.ItemLinks.Add(this.barButtonCalculate);
      }
   }
}
