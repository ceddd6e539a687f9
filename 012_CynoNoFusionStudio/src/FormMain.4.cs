/*
 * Drives the main form's ribbon for order entry, broker selection and chart styling. SendOrder
 * reads every order editor as text, parses each field, stops with a message at the first required
 * field that fails, and hands the values to the current trade module's PlaceOrder.
 * UpdateRibbonTrade resolves the selected broker to a trading module and refills the exchange,
 * security-type, order-type and expiration combos from what that module supports; the smaller
 * Update* helpers then enable or show the controls that depend on those choices. The chart
 * handlers copy settings between the active chart and the ribbon. Global.LockUpdate is a shared
 * counter: code that sets ribbon values itself raises it first, so the change handlers that check
 * for zero do not write those values back into the chart.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using CynoNo.Core;
using CynoNo.Trade;
using CynoNo.Fusion.Studio.Storage;
using CynoNo.Util;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraCharts;
using Microsoft.Win32;

namespace CynoNo.Fusion.Studio
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Returns false when validation fails, when the trade module is not Connected, or when an
        /// exception is logged. Otherwise it returns PlaceOrder's result. Any editor whose
        /// EditValue is null makes ToString throw; the outer catch then logs the error and the user
        /// sees no message.
        /// </summary>
        public bool SendOrder(CynoNo.Trade.TradeType TradeTyp)
        {
            try
            {
                // A new id is made on every call, so two clicks place two orders with different
                // local ids.
                Guid LocalId = Guid.NewGuid();
                string Err = string.Empty;

                string Symbol = barEditOrderSymbol.EditValue.ToString();
                if (Symbol.Length == 0)
                {
                    Global.ShowMessage("Symbol is empty!", "Order error");
                    return false;
                }

                // A parse failure leaves Volume at 0, so "abc", "" and "0" all get the same
                // "empty" message. The check is only against zero, so "-5" parses and passes.
                long Volume = 0;
                string strVolume = barEditOrderVolume.EditValue.ToString();
                try
                {
                    Volume = long.Parse(strVolume);
                }
                catch { }
                if (Volume == 0)
                {
                    Global.ShowMessage("Order quantity is empty!", "Order error");
                    return false;
                }

                // The one parsed number goes to PlaceOrder both as Volume and as Quantity.
                long Quantity = Volume;

                // Enum.Parse is case-sensitive here and also accepts numeric text. The "[None]"
                // placeholder that CleanRibbonTrade writes fails to parse, leaves Unknown, and is
                // rejected below.
                OrderType Ordtype = OrderType.Unknown;
                strVolume = barEditOrderType.EditValue.ToString();
                try
                {
                    Ordtype = (OrderType)Enum.Parse(typeof(OrderType), strVolume);
                }
                catch { }
                if (Ordtype == OrderType.Unknown)
                {
                    Global.ShowMessage("Invalid order type!", "Order error");
                    return false;
                }

                // Uses the same parse-or-Unknown pattern as the order type. The combo holds
                // SecurityType.ToString() names, so a listed entry parses back to its enum value.
                SecurityType SecTyp = SecurityType.Unknown;
                strVolume = barEditOrderSymbolType.EditValue.ToString();
                try
                {
                    SecTyp = (SecurityType)Enum.Parse(typeof(SecurityType), strVolume);
                }
                catch { }
                if (SecTyp == SecurityType.Unknown)
                {
                    Global.ShowMessage("Invalid security type!", "Order error");
                    return false;
                }
                // decimal.Parse follows the current culture. A failure is fatal only for order
                // types that need a limit price; for Market or Stop, an empty limit field simply
                // stays 0.
                decimal Limit = 0;
                strVolume = barEditOrderLimit.EditValue.ToString();
                try
                {
                    Limit = decimal.Parse(strVolume);
                }
                catch
                {
                    if (Ordtype == OrderType.Limit || Ordtype == OrderType.StopLimit || Ordtype == OrderType.LimitOnClose)
                    {
                        Global.ShowMessage("Invalid limit price!", "Order error");
                        return false;
                    }
                }

                // The stop price is required only for Stop and StopLimit, which are the same two
                // types for which UpdateRibbonTradePrice enables this editor.
                decimal Stop = 0;
                strVolume = barEditOrderActivation.EditValue.ToString();
                try
                {
                    Stop = decimal.Parse(strVolume);
                }
                catch
                {
                    if (Ordtype == OrderType.Stop || Ordtype == OrderType.StopLimit)
                    {
                        Global.ShowMessage("Invalid stop price!", "Order error");
                        return false;
                    }
                }

                // The exchange text is passed through unchecked, so it can be the "[None]"
                // placeholder.
                string exchange = barEditOrderExchange.EditValue.ToString();
                ExpirationType ex = ExpirationType.Unknown;

                strVolume = barEditExpirationType.EditValue.ToString();
                try
                {
                    ex = (ExpirationType)Enum.Parse(typeof(ExpirationType), strVolume);
                }
                catch { }
                if (ex == ExpirationType.Unknown)
                {
                    Global.ShowMessage("Invalid expiration type!", "Order error");
                    return false;
                }

                // Zero year, month and day are what PlaceOrder receives when no expiry date was
                // chosen.
                int year = 0;
                int month = 0;
                int day = 0;

                // DateTime.MaxValue marks "no date". With a null editor the string stays empty,
                // DateTime.Parse("") throws, the catch keeps MaxValue, and the three parts stay 0.
                // The date is read even when UpdateRibbonTradeExpiration has disabled the editor.
                DateTime dtime = DateTime.MaxValue;
                strVolume = "";
                if (barEditDateOrderExpire.EditValue != null)
                {
                    strVolume = barEditDateOrderExpire.EditValue.ToString();
                }
                try
                {
                    dtime = DateTime.Parse(strVolume);
                }
                catch { }

                if (dtime != DateTime.MaxValue)
                {
                    year = dtime.Year;
                    month = dtime.Month;
                    day = dtime.Day;
                }

                // A maturity field that fails to parse stays 0. For stock orders the maturity
                // group is hidden, but whatever values it holds are still sent.
                int MaturityMonth = 0;
                int MaturityYear = 0;

                strVolume = barChooseOrderMaturityMonth.EditValue.ToString();
                try
                {
                    MaturityMonth = int.Parse(strVolume);
                }
                catch { }
                strVolume = barChooseOrderMaturityYear.EditValue.ToString();
                try
                {
                    MaturityYear = int.Parse(strVolume);
                }
                catch { }

                // If the module is not Connected, the method returns false without a message. A
                // null module makes the Status read throw, and the outer catch logs it.
                Module EgOrder = TradeEngine();
                if (EgOrder.Status != Status.Connected)
                {
                    return false;
                }

                bool Retval = EgOrder.PlaceOrder(LocalId, Err, Symbol, Volume, Quantity, TradeTyp, Ordtype, SecTyp, Limit, Stop, exchange, ex,
                    year, month, day, MaturityMonth, MaturityYear);

                // The module's Error text is shown, not the local Err string.
                if (!Retval)
                {
                    Global.ShowMessage(EgOrder.Error, "Order error");
                }

                // Pauses the UI thread for about one millisecond before the orders view is
                // refreshed.
                Thread.Sleep(1);

                // The exact type comparison refreshes the orders view only when it is the active
                // MDI child and is exactly FormOrders, not a subclass. The exit-all handler looks
                // up the view through FormMDI instead.
                if (ActiveMdiChild != null && ActiveMdiChild.GetType() == typeof(FormOrders))
                {
                    FormOrders frOrds = (FormOrders)ActiveMdiChild;
                    frOrds.UpdateForm(EUpdateMode.User);
                }

                return Retval;
            }
            catch (Exception E)
            {
                Debug.Log(E);
            }
            return false;
        }

        /// <summary>
        /// Each order button maps to one TradeType. The bool result is dropped because SendOrder
        /// shows its own error messages.
        /// </summary>
        private void barButtonOrderBuy_ItemClick(object sender, ItemClickEventArgs e)
        {
            SendOrder(CynoNo.Trade.TradeType.Buy);
        }

        private void barButtonOrderSell_ItemClick(object sender, ItemClickEventArgs e)
        {
            SendOrder(CynoNo.Trade.TradeType.Sell);
        }

        private void barButtonOrderShort_ItemClick(object sender, ItemClickEventArgs e)
        {
            SendOrder(CynoNo.Trade.TradeType.SellShort);
        }

        /// <summary>
        /// Sends a cancel for every order in the module's Orders collection, identified by UniqueId
        /// and OrderNumber. No Connected check is made here, and every failure, including a null
        /// module, ends in the logged catch.
        /// </summary>
        private void barButtonExitAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Module EgOrder = TradeEngine();
                if (EgOrder.Orders.GetEnumerator() == null)
                    return;
                foreach (Order ord in EgOrder.Orders)
                {
                    EgOrder.CancelOrder(ord.UniqueId, ord.OrderNumber);
                }
                Thread.Sleep(1);
                // Refreshes the orders view in Table mode if FormMDI finds one, whether or not it
                // is the active child.
                FormOrders frOrds = this.FormMDI<FormOrders>();
                if (frOrds != null)
                {
                    frOrds.UpdateForm(EUpdateMode.Table);

                }

            }
            catch (Exception E)
            {
                Debug.Log(E);
            }
        }

        /// <summary>
        /// Rebuilds the broker combo from the configured broker names and selects the first one.
        /// "[None]" is the placeholder that UpdateRibbonTrade treats as no broker chosen.
        /// </summary>
        private void RefreshConnections()
        {
            try
            {
                repComboBroker.Items.Clear();

                foreach (Broker broker in Global.SFCore.Brokers.Items)
                {
                    repComboBroker.Items.Add(broker.Name);
                }

                if (repComboBroker.Items.Count > 0)
                    barComboBroker.EditValue = repComboBroker.Items[0].ToString();
                else
                    barComboBroker.EditValue = "[None]";
            }
            catch (Exception E)
            {
                Debug.Log(E);
            }
        }

        /// <summary>
        /// Enables the order controls only while the current trade module reports Connected.
        /// Connecting, Disconnected and every other status take the disabled branch, and a null
        /// module leaves the ribbon as it is.
        /// </summary>
        public void RefreshRibbonTrade()
        {
            try
            {
                Module BrkTrading = TradeEngine();
                if (BrkTrading == null)
                {
                    return;
                }

                Status status = BrkTrading.Status;

                if (status == Status.Connected)
                {
                    EnableRibbonTrade(true);
                }
                else
                {
                    EnableRibbonTrade(false);
                }
            }
            catch (Exception E)
            {
                Debug.Log(E);
            }

        }

        /// <summary>
        /// Rebuilds the trade ribbon for the selected broker. The combos are cleared first because
        /// the loops below append items, so skipping CleanRibbonTrade would duplicate entries on
        /// each broker change. With no broker or module it disables the controls and stops. The
        /// method never enables them itself; in this file, EnableRibbonTrade(true) is reached only
        /// through RefreshRibbonTrade.
        /// </summary>
        public void UpdateRibbonTrade()
        {
            try
            {
                CleanRibbonTrade();
                // The broker list is loaded lazily, the first time the combo is found empty.
                if (repComboBroker.Items.Count == 0)
                    RefreshConnections();
                Module mTrading = null;

                // Broker name to Broker to provider module. An unknown name or "[None]" leaves
                // mTrading null.
                string contype = barComboBroker.EditValue.ToString();
                if (!string.IsNullOrWhiteSpace(contype) && contype != "[None]")
                {
                    Broker con = Global.SFCore.Brokers.Item(contype);
                    if (con != null)
                    {
                        mTrading = Global.SFCore.Trading.GetModule(con.Provider);
                    }
                }
                if (mTrading == null)
                {
                    EnableRibbonTrade(false);
                    return;
                }
                else
                {
                    // Each supported list sets its editor to the first entry, or to "[None]" when
                    // the module lists nothing. That placeholder later fails SendOrder's parsing
                    // on purpose.
                    IEnumerable<string> exchanges = mTrading.SupportedExchanges;

                    foreach (string ex in exchanges)
                    {
                        repComboOrderExchange.Items.Add(ex);
                    }
                    if (repComboOrderExchange.Items.Count > 0)
                        barEditOrderExchange.EditValue = repComboOrderExchange.Items[0].ToString();
                    else
                        barEditOrderExchange.EditValue = "[None]";
                }

                {
                    // Unlike order and expiration types, Unknown is not filtered out here. If the
                    // module lists it, it can be selected, and SendOrder rejects it.
                    IEnumerable<SecurityType> symbols = mTrading.SupportedSecurityTypes;

                    foreach (SecurityType smb in symbols)
                    {
                        repComboOrderSymbolType.Items.Add(smb.ToString());
                    }

                    if (repComboOrderSymbolType.Items.Count > 0)
                        barEditOrderSymbolType.EditValue = repComboOrderSymbolType.Items[0].ToString();
                    else
                        barEditOrderSymbolType.EditValue = "[None]";
                }

                // Has to run after the symbol type is set, because it reads barEditOrderSymbolType
                // to decide whether the maturity group is shown.
                UpdateRibbonTradeMaturity();

                {
                    IEnumerable<OrderType> orderTypes = mTrading.SupportedOrderTypes;

                    foreach (OrderType ord in orderTypes)
                    {
                        // Unknown is skipped so it cannot be picked. SendOrder would reject it
                        // anyway.
                        if (ord.ToString() != "Unknown")
                            repComboOrderType.Items.Add(ord.ToString());
                    }

                    if (repComboOrderType.Items.Count > 0)
                        barEditOrderType.EditValue = repComboOrderType.Items[0].ToString();
                    else
                        barEditOrderType.EditValue = "[None]";
                }

                // Runs after the order type default is set, since the enabled state of the price
                // editors depends on it.
                UpdateRibbonTradePrice();

                {
                    IEnumerable<ExpirationType> expTypes = mTrading.SupportedExpirationTypes;

                    foreach (ExpirationType exp in expTypes)
                    {
                        if (exp.ToString() != "Unknown")
                            repComboExpirationType.Items.Add(exp.ToString());
                    }

                    if (repComboExpirationType.Items.Count > 0)
                        barEditExpirationType.EditValue = repComboExpirationType.Items[0].ToString();
                    else
                        barEditExpirationType.EditValue = "[None]";

                    // Runs after the expiration default is set, because it reads
                    // barEditExpirationType.
                    UpdateRibbonTradeExpiration();
                }
            }
            catch (Exception E)
            {
                Debug.Log(E);
            }
        }

        /// <summary>
        /// Fills the maturity-year list once, with 30 entries from the current year onward: for
        /// current year Y, that is Y through Y+29. The selected value is stored as an int while the
        /// items are strings; SendOrder reads it through ToString, so both give the same digits.
        /// </summary>
        private void UpdateRibbonTradeMaturity()
        {
            if (repChooseOrderMaturityYear.Items.Count == 0)
            {
                int year = DateTime.Now.Year;
                for (int n = year; n < year + 30; ++n)
                {
                    repChooseOrderMaturityYear.Items.Add(n.ToString());
                }
                barChooseOrderMaturityYear.EditValue = year;
            }

            string sst = barEditOrderSymbolType.EditValue.ToString();
            // The maturity group is hidden only for Stock. Every other type, and the "[None]"
            // placeholder, show it.
            if (sst == SecurityType.Stock.ToString())
            {
                ribbonGroupMaturity.Visible = false;
            }
            else
            {
                ribbonGroupMaturity.Visible = true;
            }
        }

        /// <summary>
        /// Enables the price editors that each order type uses: Market uses neither, Limit and
        /// LimitOnClose use the limit only, StopLimit uses both, and Stop uses the stop only. Any
        /// other text, such as "[None]", leaves both editors as they were. EnableRibbonTrade later
        /// sets both to its flag, so calling it afterwards overrides this mapping.
        /// </summary>
        private void UpdateRibbonTradePrice()
        {
            string ot = barEditOrderType.EditValue.ToString();
            if (ot == OrderType.Market.ToString())
            {
                barEditOrderLimit.Enabled = false;
                barEditOrderActivation.Enabled = false;
            }
            else if (ot == OrderType.Limit.ToString())
            {
                barEditOrderLimit.Enabled = true;
                barEditOrderActivation.Enabled = false;
            }
            else if (ot == OrderType.LimitOnClose.ToString())
            {
                barEditOrderLimit.Enabled = true;
                barEditOrderActivation.Enabled = false;
            }
            else if (ot == OrderType.StopLimit.ToString())
            {
                barEditOrderLimit.Enabled = true;
                barEditOrderActivation.Enabled = true;
            }
            else if (ot == OrderType.Stop.ToString())
            {
                barEditOrderLimit.Enabled = false;
                barEditOrderActivation.Enabled = true;
            }
        }

        /// <summary>
        /// This is a substring test, so any expiration name that contains "GTC" enables the date
        /// editor.
        /// </summary>
        private void UpdateRibbonTradeExpiration()
        {
            string oex = barEditExpirationType.EditValue.ToString();
            if (oex.Contains("GTC"))
            {
                barEditDateOrderExpire.Enabled = true;
            }
            else
            {
                barEditDateOrderExpire.Enabled = false;
            }
        }

        /// <summary>
        /// With connected true, the broker choice and setup are locked and only Disconnect is
        /// shown; false reverses all three. Every order editor and button then follows the flag,
        /// including the limit, stop and date editors that the Update* helpers set per type.
        /// </summary>
        private void EnableRibbonTrade(bool connected)
        {
            if (connected)
            {
                barComboBroker.Enabled = false;
                barButtonBrokerConnect.Visibility = BarItemVisibility.Never;
                barButtonBrokerDisconnect.Visibility = BarItemVisibility.Always;
                barButtonBrokerSetup.Enabled = false;
            }
            else
            {
                barComboBroker.Enabled = true;
                barButtonBrokerConnect.Visibility = BarItemVisibility.Always;
                barButtonBrokerDisconnect.Visibility = BarItemVisibility.Never;
                barButtonBrokerSetup.Enabled = true;
            }

            barEditOrderExchange.Enabled = connected;
            barEditOrderSymbolType.Enabled = connected;
            barEditOrderMaturityMonth.Enabled = connected;
            barEditOrderMaturityYear.Enabled = connected;
            barChooseOrderMaturityMonth.Enabled = connected;
            barChooseOrderMaturityYear.Enabled = connected;
            barEditOrderType.Enabled = connected;
            barEditOrderVolume.Enabled = connected;
            barEditOrderLimit.Enabled = connected;
            barEditOrderActivation.Enabled = connected;
            barEditExpirationType.Enabled = connected;
            barEditDateOrderExpire.Enabled = connected;
            barButtonOrderBuy.Enabled = connected;
            barButtonOrderSell.Enabled = connected;
            barButtonOrderShort.Enabled = connected;
            barButtonExitAll.Enabled = connected;
        }

        /// <summary>
        /// Resets the trade editors to their placeholders before UpdateRibbonTrade refills them.
        /// The symbol, the expiry date and the broker list are left untouched. The year falls back
        /// to the first list entry only once that list has been filled.
        /// </summary>
        private void CleanRibbonTrade()
        {
            repComboOrderExchange.Items.Clear();
            barEditOrderExchange.EditValue = "[None]";
            repComboOrderSymbolType.Items.Clear();
            barEditOrderSymbolType.EditValue = "[None]";
            barEditOrderMaturityMonth.EditValue = "";
            barEditOrderMaturityYear.EditValue = "";
            barChooseOrderMaturityMonth.EditValue = "1";
            if (repChooseOrderMaturityYear.Items.Count > 0)
                barChooseOrderMaturityYear.EditValue = repChooseOrderMaturityYear.Items[0].ToString();
            barEditOrderType.EditValue = "[None]";
            repComboOrderType.Items.Clear();
            barEditOrderVolume.EditValue = "";
            barEditOrderLimit.EditValue = "";
            barEditOrderActivation.EditValue = "";
            repComboExpirationType.Items.Clear();
            barEditExpirationType.EditValue = "[None]";
        }

        /// <summary>
        /// Fires when the broker editor closes and rebuilds the whole trade ribbon for the new
        /// choice.
        /// </summary>
        private void barEditBroker_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            UpdateRibbonTrade();
        }

        /// <summary>
        /// Each of these closing handlers re-derives only the controls that depend on the edited
        /// field.
        /// </summary>
        private void barEditOrderSymbolType_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            UpdateRibbonTradeMaturity();
        }

        private void barEditOrderType_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            UpdateRibbonTradePrice();
        }

        private void barEditExpirationType_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            UpdateRibbonTradeExpiration();
        }

        /// <summary>
        /// The counter is raised so that the check-box handlers, which act only at zero, ignore the
        /// Checked changes made here. File status hides the connect controls and the auto-trade
        /// group. The progress value is 0, 50 or 100 for Disconnected, Connecting or Connected. The
        /// caption already reads "Disconnect" while connecting, but the box stays unchecked until
        /// Connected. File and any other status leave the caption and value as they were.
        /// </summary>
        public void SetDataConnectionStatus(Status status)
        {
            Global.LockUpdate++;
            if (status == Status.File)
            {
                barCheckDataConnect.Visibility = BarItemVisibility.Never;
                barDataConnectionStatus.Visibility = BarItemVisibility.Never;
                ribbonGroupAutoTrade.Visible = false;
            }
            else
            {
                barCheckDataConnect.Visibility = BarItemVisibility.Always;
                barDataConnectionStatus.Visibility = BarItemVisibility.Always;
                ribbonGroupAutoTrade.Visible = true;
            }

            if (status == Status.Disconnected)
            {
                barCheckDataConnect.Caption = "Connect";
                barCheckDataConnect.Checked = false;
                barDataConnectionStatus.EditValue = 0;
            }
            else if (status == Status.Connecting)
            {
                barCheckDataConnect.Caption = "Disconnect";
                barCheckDataConnect.Checked = false;
                barDataConnectionStatus.EditValue = 50;
            }
            else if (status == Status.Connected)
            {
                barCheckDataConnect.Caption = "Disconnect";
                barCheckDataConnect.Checked = true;
                barDataConnectionStatus.EditValue = 100;
            }

            Global.LockUpdate--;
        }

        /// <summary>
        /// Mirrors the data status for the broker indicator: hidden for File, and 0, 50 or 100 for
        /// Disconnected, Connecting or Connected.
        /// </summary>
        public void SetBrokerConnectionStatus(Status status)
        {
            Global.LockUpdate++;

            if (status == Status.File)
            {
                barBrokerConnectionStatus.Visibility = BarItemVisibility.Never;
            }
            else
            {
                barBrokerConnectionStatus.Visibility = BarItemVisibility.Always;
            }

            if (status == Status.Disconnected)
            {
                barBrokerConnectionStatus.EditValue = 0;
            }
            else if (status == Status.Connecting)
            {
                barBrokerConnectionStatus.EditValue = 50;
            }
            else if (status == Status.Connected)
            {
                barBrokerConnectionStatus.EditValue = 100;
            }

            Global.LockUpdate--;
        }

        /// <summary>
        /// Copies the active chart's settings into the ribbon while LockUpdate is raised, so the
        /// change handlers do not push them back. The appearance and palette lists are filled only
        /// the first time, from whichever chart is active then. The indicator color and line style
        /// are reset to Empty and Solid rather than read from the chart.
        /// </summary>
        private void UpdateRibbonChartStyle()
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;

            Global.LockUpdate++;
            try
            {
                if (repComboColorSchema.Items.Count == 0)
                {
                    repComboColorSchema.Items.AddRange(fChart.Chart.ChartAppearances);
                }
                if (repComboColorPalette.Items.Count == 0)
                {
                    repComboColorPalette.Items.AddRange(fChart.Chart.ChartPalettes);
                }
                barComboColorPalette.EditValue = fChart.Chart.ChartPalette;
                barComboColorSchema.EditValue = fChart.Chart.ChartAppearance;
                barCheckVolume.EditValue = fChart.Chart.ShowVolume;
                barCheckChartHint.EditValue = fChart.Chart.ShowDataHint;
                barCheckAskLine.EditValue = fChart.Chart.ShowAskLine;
                barCheckOrderLevels.EditValue = fChart.Chart.ShowOrderLine;
                barCheckChartGrid.EditValue = fChart.Chart.ShowGridLines;
                barCheckAnnotations.EditValue = fChart.Chart.ShowAnnotations;
                barColorEditPrice.EditValue = fChart.Chart.PriceColor;
                barEditColorVolume.EditValue = fChart.Chart.VolumeColor;
                barEditColorIndicator.EditValue = Color.Empty;
                barComboIndicatorLineStyle.EditValue = CynoNo.Core.LineStyle.Solid.ToString();

                // Only the matching style button is set to checked. If that raises the
                // CheckedChanged handlers below, they uncheck the other two buttons, and the
                // raised counter keeps them from writing a style back into the chart.
                if (fChart.Chart.Style == ChartStyle.Line)
                {
                    barButtonChartTypeLine.Checked = true;
                }

                if (fChart.Chart.Style == ChartStyle.Bar)
                {
                    barButtonChartTypeBar.Checked = true;
                }

                if (fChart.Chart.Style == ChartStyle.Candle)
                {
                    barButtonChartTypeCandle.Checked = true;
                }
            }
            catch (Exception E)
            {
                Debug.Log(E);
            }
            Global.LockUpdate--;
        }

        /// <summary>
        /// Makes the three chart-type buttons behave like a radio group. Example: a user click with
        /// the counter at 0 takes it to 1 while Bar and Candle are unchecked, so their handlers see
        /// a nonzero counter and write nothing. The counter drops back to 0, and only this handler
        /// sets Line. The style write does not test Checked, so unchecking this button while the
        /// counter is 0 still sets Line.
        /// </summary>
        private void barButtonChartTypeLine_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Global.LockUpdate++;
            if (barButtonChartTypeLine.Checked)
            {
                barButtonChartTypeBar.Checked = false;
                barButtonChartTypeCandle.Checked = false;
            }
            Global.LockUpdate--;

            if (Global.LockUpdate == 0)
            {
                FormChart fChart = ActiveChart();
                if (fChart == null)
                    return;
                fChart.Chart.Style = ChartStyle.Line;
                fChart.UpdateForm(EUpdateMode.Indicator);
            }
        }

        /// <summary>
        /// Works the same way for the Bar style.
        /// </summary>
        private void barButtonChartTypeBar_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Global.LockUpdate++;
            if (barButtonChartTypeBar.Checked)
            {
                barButtonChartTypeLine.Checked = false;
                barButtonChartTypeCandle.Checked = false;
            }
            Global.LockUpdate--;

            if (Global.LockUpdate == 0)
            {
                FormChart fChart = ActiveChart();
                if (fChart == null)
                    return;
                fChart.Chart.Style = ChartStyle.Bar;
                fChart.UpdateForm(EUpdateMode.Indicator);
            }
        }

        /// <summary>
        /// Works the same way for the Candle style.
        /// </summary>
        private void barButtonChartTypeCandle_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Global.LockUpdate++;
            if (barButtonChartTypeCandle.Checked)
            {
                barButtonChartTypeBar.Checked = false;
                barButtonChartTypeLine.Checked = false;
            }
            Global.LockUpdate--;

            if (Global.LockUpdate == 0)
            {
                FormChart fChart = ActiveChart();
                if (fChart == null)
                    return;
                fChart.Chart.Style = ChartStyle.Candle;
                fChart.UpdateForm(EUpdateMode.Indicator);
            }
        }

        /// <summary>
        /// A checked editor's value prints as "True", so any other value turns the option off. Only
        /// the ask-line, order-level and annotation handlers also redraw the chart with
        /// UpdateChart(Show); the volume, hint and grid handlers only set the property.
        /// </summary>
        private void barCheckVolume_EditValueChanged(object sender, EventArgs e)
        {
            if (Global.LockUpdate == 0)
            {
                FormChart fChart = ActiveChart();
                if (fChart == null)
                    return;
                string strCheck = barCheckVolume.EditValue.ToString();
                if (strCheck == "True")
                {
                    fChart.Chart.ShowVolume = true;
                }
                else
                {
                    fChart.Chart.ShowVolume = false;
                }
            }
        }

        private void barCheckChartHint_EditValueChanged(object sender, EventArgs e)
        {
            if (Global.LockUpdate == 0)
            {
                FormChart fChart = ActiveChart();
                if (fChart == null)
                    return;
                string strCheck = barCheckChartHint.EditValue.ToString();
                if (strCheck == "True")
                {
                    fChart.Chart.ShowDataHint = true;
                }
                else
                {
                    fChart.Chart.ShowDataHint = false;
                }
            }
        }

        private void barCheckAskLine_EditValueChanged(object sender, EventArgs e)
        {
            if (Global.LockUpdate == 0)
            {
                FormChart fChart = ActiveChart();
                if (fChart == null)
                    return;
                string strCheck = barCheckAskLine.EditValue.ToString();
                if (strCheck == "True")
                {
                    fChart.Chart.ShowAskLine = true;
                }
                else
                {
                    fChart.Chart.ShowAskLine = false;
                }
                fChart.Chart.UpdateChart(EUpdateMode.Show);
            }
        }

        private void barCheckOrderLevels_EditValueChanged(object sender, EventArgs e)
        {
            if (Global.LockUpdate == 0)
            {
                FormChart fChart = ActiveChart();
                if (fChart == null)
                    return;
                string strCheck = barCheckOrderLevels.EditValue.ToString();
                if (strCheck == "True")
                {
                    fChart.Chart.ShowOrderLine = true;
                }
                else
                {
                    fChart.Chart.ShowOrderLine = false;
                }
                fChart.Chart.UpdateChart(EUpdateMode.Show);
            }
        }

        private void barCheckChartGrid_EditValueChanged(object sender, EventArgs e)
        {
            if (Global.LockUpdate == 0)
            {
                FormChart fChart = ActiveChart();
                if (fChart == null)
                    return;
                string strCheck = barCheckChartGrid.EditValue.ToString();
                if (strCheck == "True")
                {
                    fChart.Chart.ShowGridLines = true;
                }
                else
                {
                    fChart.Chart.ShowGridLines = false;
                }
            }
        }

        private void barCheckAnnotations_EditValueChanged(object sender, EventArgs e)
        {
            if (Global.LockUpdate == 0)
            {
                FormChart fChart = ActiveChart();
                if (fChart == null)
                    return;
                string strCheck = barCheckAnnotations.EditValue.ToString();
                if (strCheck == "True")
                {
                    fChart.Chart.ShowAnnotations = true;
                }
                else
                {
                    fChart.Chart.ShowAnnotations = false;
                }
                fChart.Chart.UpdateChart(EUpdateMode.Show);
            }
        }

        /// <summary>
        /// Applies the scheme to both Chart and Bar, then fully reinitializes the form. This runs
        /// without the LockUpdate guard.
        /// </summary>
        private void barComboColorSchema_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.Chart.ChartAppearance = barComboColorSchema.EditValue.ToString();
            fChart.Bar.ChartAppearance = barComboColorSchema.EditValue.ToString();
            fChart.UpdateForm(EUpdateMode.Initial);
        }

        /// <summary>
        /// Applies the palette to both parts, with no form update afterwards.
        /// </summary>
        private void barComboColorPalette_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.Chart.ChartPalette = barComboColorPalette.EditValue.ToString();
            fChart.Bar.ChartPalette = barComboColorPalette.EditValue.ToString();
        }

        /// <summary>
        /// The direct cast throws if EditValue is not a Color, and nothing in this handler catches
        /// it.
        /// </summary>
        private void barColorEditPrice_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            Color cr_price = (Color)barColorEditPrice.EditValue;
            fChart.Chart.PriceColor = cr_price;
            fChart.Bar.PriceColor = cr_price;
        }

        /// <summary>
        /// Only the main chart gets the volume color; Bar is not updated.
        /// </summary>
        private void barEditColorVolume_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            Color cr_vol = (Color)barEditColorVolume.EditValue;
            fChart.Chart.VolumeColor = cr_vol;
        }

        private void barEditColorIndicator_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            DevExpress.XtraCharts.Series selSeries = fChart.Chart.SelectedSeries;
            if (selSeries == null)
                return;

            Color clr = (Color)barEditColorIndicator.EditValue;
        }

        private void barComboIndicatorLineStyle_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            DevExpress.XtraCharts.Series selSeries = fChart.Chart.SelectedSeries;
            if (selSeries == null)
                return;
            string ls = barComboIndicatorLineStyle.EditValue.ToString();
        }

        /// <summary>
        /// Opens the settings of the active chart's indicator through OnEditIndicator.
        /// </summary>
        private void barButtonIindicatorSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnEditIndicator();
        }

        /// <summary>
        /// Each drawing or study button adds one indicator to the active chart, named by the
        /// display string it passes, with 0 as the second argument.
        /// </summary>
        private void barButtonTrend_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnAddIndicator("Trend Line", 0);
        }

        /// <summary>
        /// The regression line uses OnAddIndicatorUnique and passes no second argument.
        /// </summary>
        private void barButtonRegression_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnAddIndicatorUnique("Regression Line");
        }

        private void barButtonFibonacciArcs_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnAddIndicator("Fibonacci Arcs", 0);
        }

        private void barButtonFibonacciFans_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnAddIndicator("Fibonacci Fans", 0);
        }

        private void barButtonFibonacciRetr_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnAddIndicator("Fibonacci Retracement", 0);
        }

        private void barButtonSMA_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnAddIndicator("Simple Moving Average Study", 0);
        }

        private void barButtonEMA_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnAddIndicator("Exponential Moving Average Study", 0);
        }

        private void barButtonWMA_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnAddIndicator("Weighted Moving Average Study", 0);
        }

        private void barButtonTMA_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.OnAddIndicator("Triangular Moving Average Study", 0);
        }

        /// <summary>
        /// Switches the active chart form to its table view.
        /// </summary>
        private void barButtonChartTable_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.ShowTable();
        }

        /// <summary>
        /// Switches the active chart form back to its chart view.
        /// </summary>
        private void barButtonChartPerf_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormChart fChart = ActiveChart();
            if (fChart == null)
                return;
            fChart.ShowChart();
        }

        /// <summary>
        /// Releases the designer's components container only on explicit disposal, then lets the
        /// base form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
