/*
 * Stand-in for the broker COM server DALVERIX.PFGAPI (not the vendor's server): connections,
 * quotes and orders. Connect passes the access key to the server's licence check,
 * CheckAccessKey, which refuses every key here; until a connection stands, quote and order calls
 * are refused with "Not connected". Members no job calls say they are not in the stand-in.
 */
using System;
using DALVERIX;

namespace MiroliaControls
{
    public class PFGAPIServer : PFGAPI
    {
        private bool connected;
        private string account = "", lastMessage = "";
        private short lastError;

        public event __PFGAPI_FillMessageEventHandler FillMessage;
        public event __PFGAPI_ReadyEventHandler Ready;
        public event __PFGAPI_RefreshSocketReadyEventHandler RefreshSocketReady;
        public event __PFGAPI_RefreshAddressRecievedEventHandler RefreshAddressRecieved;
        public event __PFGAPI_HistoricQuotesEventHandler HistoricQuotes;
        public event __PFGAPI_HistoricQuotesCompleteEventHandler HistoricQuotesComplete;
        public event __PFGAPI_QuotesRecievedQuoteEventHandler QuotesRecievedQuote;
        public event __PFGAPI_QuotesRecievedDataEventHandler QuotesRecievedData;
        public event __PFGAPI_QuotesConnectionStatusChangedEventHandler QuotesConnectionStatusChanged;
        public event __PFGAPI_RefreshConnectionStatusChangedEventHandler RefreshConnectionStatusChanged;
        public event __PFGAPI_ReceivedQuoteEventHandler ReceivedQuote;
        public event __PFGAPI_RefreshDataEventHandler RefreshData;
        public event __PFGAPI_LastErrorEventHandler LastError;
        public event __PFGAPI_ReceivedDataEventHandler ReceivedData;
        public event __PFGAPI_StatusMessageEventHandler StatusMessage;
        public event __PFGAPI_ConnectionStatusChangedEventHandler ConnectionStatusChanged;
        public event __PFGAPI_CancelStatusEventHandler CancelStatus;
        public event __PFGAPI_OrderStatusEventHandler OrderStatus;
        public event __PFGAPI_QuoteServerConnectedEventHandler QuoteServerConnected;
        public event __PFGAPI_ResetRequestReceivedEventHandler ResetRequestReceived;

        private void Fail(short code, string message)
        {
            lastError = code;
            lastMessage = message;
            LastError?.Invoke(ref code, ref message);
        }

        private void SetState(teltabexConnectionState state)
        {
            connected = state == teltabexConnectionState.teltabexIsConnected;
            ConnectionStatusChanged?.Invoke(ref state);
        }

        /// <summary>
        /// Quote and order calls need a connection; none stands past the licence check here.
        /// </summary>
        private bool Refused()
        {
            if (!connected) Fail(1, "Not connected");
            return !connected;
        }

        public bool SetLogFilePath(ref string szPath)
        {
            throw new NotSupportedException("SetLogFilePath is not in the stand-in.");
        }

        public object ShowLogFile(ref string AccessKey)
        {
            Fail(2, "Access key refused");
            return null;
        }

        public void Terminate()
        {
            SetState(teltabexConnectionState.teltabexIsNotConnected);
        }

        public void StatusScreenShow(ref bool ShowHide)
        {
            throw new NotSupportedException("StatusScreenShow is not in the stand-in.");
        }

        public void Disconnect()
        {
            SetState(teltabexConnectionState.teltabexIsNotConnected);
        }

        public string GetAccessKey()
        {
            return "";
        }

        public void Connect(ref string idName, ref string AccessKey, ref string AcctNumber, ref string IPAddress, ref string PortNumber)
        {
            account = AcctNumber;
            if (!CheckAccessKey(ref AccessKey))
            {
                Fail(2, "Access key refused");
                SetState(teltabexConnectionState.teltabexIsNotConnected);
                return;
            }
            SetState(teltabexConnectionState.teltabexIsConnected);
        }

        public void KillRefreshSocket()
        {
            throw new NotSupportedException("KillRefreshSocket is not in the stand-in.");
        }

        public void LogOut()
        {
            throw new NotSupportedException("LogOut is not in the stand-in.");
        }

        public void LogInToUserServer(ref string RefreshIP, ref string RefreshPort)
        {
            Refused();
        }

        public void RefreshCommodities(ref string Symbols)
        {
            throw new NotSupportedException("RefreshCommodities is not in the stand-in.");
        }

        public void RefreshCurrencies()
        {
            throw new NotSupportedException("RefreshCurrencies is not in the stand-in.");
        }

        public void RefreshLogIn()
        {
            throw new NotSupportedException("RefreshLogIn is not in the stand-in.");
        }

        public void RefreshBalances(string Account)
        {
            throw new NotSupportedException("RefreshBalances is not in the stand-in.");
        }

        public void RefreshAccountBalance(string Account)
        {
            throw new NotSupportedException("RefreshAccountBalance is not in the stand-in.");
        }

        public void RefreshAccountInfo(string Account, ref string BeginningDate, ref string EndingDate)
        {
            throw new NotSupportedException("RefreshAccountInfo is not in the stand-in.");
        }

        public void RefreshAccountWorkingInfo(string Account, ref string BeginningDate, ref string EndingDate)
        {
            throw new NotSupportedException("RefreshAccountWorkingInfo is not in the stand-in.");
        }

        public void RefreshFills(string Account, string BeginDate, string EndDate)
        {
            throw new NotSupportedException("RefreshFills is not in the stand-in.");
        }

        public void RefreshOrderInfo(ref string OrderList, string Account)
        {
            throw new NotSupportedException("RefreshOrderInfo is not in the stand-in.");
        }

        public void RefreshPositions(string Account)
        {
            throw new NotSupportedException("RefreshPositions is not in the stand-in.");
        }

        public void RefreshBroker()
        {
            throw new NotSupportedException("RefreshBroker is not in the stand-in.");
        }

        public void RefreshTrades(string Account, string BeginDate, string EndDate)
        {
            throw new NotSupportedException("RefreshTrades is not in the stand-in.");
        }

        public void RefreshBroker5()
        {
            throw new NotSupportedException("RefreshBroker5 is not in the stand-in.");
        }

        public void RefreshBlockList()
        {
            throw new NotSupportedException("RefreshBlockList is not in the stand-in.");
        }

        public void RefreshAccounts()
        {
            throw new NotSupportedException("RefreshAccounts is not in the stand-in.");
        }

        public void RefreshWorkingOrders(string Account)
        {
            throw new NotSupportedException("RefreshWorkingOrders is not in the stand-in.");
        }

        public void RefreshAllOrders(string Account, string BeginDate, string EndDate)
        {
            throw new NotSupportedException("RefreshAllOrders is not in the stand-in.");
        }

        public void NewBuyOrder(ref string Description, ref string LimitPrice, ref string StopPrice, ref string Quantity, ref teltabexOrderType OType, ref teltabexTimeInForce TIF, ref string UserOrderNum, ref string CustomerAccountNumber, ref string BlockID)
        {
            Refused();
        }

        public string GetNextUserOrderNumber()
        {
            throw new NotSupportedException("GetNextUserOrderNumber is not in the stand-in.");
        }

        public void NewSellOrder(ref string Description, ref string LimitPrice, ref string StopPrice, ref string Quantity, ref teltabexOrderType OType, ref teltabexTimeInForce TIF, ref string UserOrderNum, ref string CustomerAccountNumber, ref string BlockID)
        {
            Refused();
        }

        public bool CancelOrder(ref string CancelOrderNumber, ref string CustomerAccountNumber)
        {
            Refused();
            return false;
        }

        public void NewOCOOrder(ref string OCOOrderNumber, ref string Description, ref string OriginalPrice, ref string ReplacePrice, ref teltabexOrderType OType, ref teltabexTradeSide BuySell, ref string Quantity, ref teltabexTimeInForce TIF, ref string CustomerAccountNumber, ref string StopPrice, ref string TmpOrderNumber, ref string BlockID)
        {
            throw new NotSupportedException("NewOCOOrder is not in the stand-in.");
        }

        public void CancelReplaceOrder(ref string CancelOrderNumber, ref string Description, ref string OriginalPrice, ref string ReplacePrice, ref teltabexOrderType OType, ref teltabexTradeSide BuySell, ref string Quantity, ref teltabexTimeInForce TIF, ref string CustomerAccountNumber, ref string StopPrice, ref string UserOrderNumber, ref string BlockID)
        {
            throw new NotSupportedException("CancelReplaceOrder is not in the stand-in.");
        }

        public string DeleteLogFile(ref string Msg)
        {
            throw new NotSupportedException("DeleteLogFile is not in the stand-in.");
        }

        public object ShowStatusWindow()
        {
            throw new NotSupportedException("ShowStatusWindow is not in the stand-in.");
        }

        public string GetClientCount()
        {
            throw new NotSupportedException("GetClientCount is not in the stand-in.");
        }

        public short GetLastError(ref string Msg)
        {
            Msg = lastMessage;
            return lastError;
        }

        public string GetStatus(ref string Delimiter)
        {
            return (connected ? "Connected" : "Not connected") + Delimiter + account;
        }

        public void SetTickFileName(ref string TickFileName)
        {
            throw new NotSupportedException("SetTickFileName is not in the stand-in.");
        }

        public void SendMsg(ref string Msg)
        {
            throw new NotSupportedException("SendMsg is not in the stand-in.");
        }

        public void NewOrderTradeString(string TradeMsg, ref teltabexTimeInForce TIF)
        {
            throw new NotSupportedException("NewOrderTradeString is not in the stand-in.");
        }

        public string GetUserServerIP()
        {
            throw new NotSupportedException("GetUserServerIP is not in the stand-in.");
        }

        public string GetQuote(ref string Symbol)
        {
            Refused();
            return "";
        }

        public bool CheckAccessKey(ref string Key)
        {
            // The server's licence check: the stand-in knows no key and refuses every one.
            return false;
        }

        public bool SocketIsConnected()
        {
            throw new NotSupportedException("SocketIsConnected is not in the stand-in.");
        }

        public void InnerQuotesLogOn(ref string qIPAddress, ref string qPortNumber)
        {
            throw new NotSupportedException("InnerQuotesLogOn is not in the stand-in.");
        }

        public void QuotesLogOn(ref string qIPAddress, ref string qPortNumber)
        {
            Refused();
        }

        public void QuotesSubscribe(ref string Symbols, ref string qAccountNumber)
        {
            Refused();
        }

        public void QuotesDisconnect()
        {
            throw new NotSupportedException("QuotesDisconnect is not in the stand-in.");
        }

        public string ProcessQuotes(ref string Msg)
        {
            throw new NotSupportedException("ProcessQuotes is not in the stand-in.");
        }

        public string GetContract(string sStr)
        {
            throw new NotSupportedException("GetContract is not in the stand-in.");
        }

        public object GetHistoricData(ref string IPAddress, ref string PortNumber, ref string Symbol, ref string Minutes, ref string DaysOrBDate, ref string EndDate, ref string Account)
        {
            throw new NotSupportedException("GetHistoricData is not in the stand-in.");
        }

        public object GetHistoricData2(ref string IPAddress, ref string PortNumber, ref string Symbol, ref string Minutes, ref string DaysOrBDate, ref string EndDate, ref string Account)
        {
            throw new NotSupportedException("GetHistoricData2 is not in the stand-in.");
        }

        public void SetRefreshIPAddress(ref string NewIP)
        {
            throw new NotSupportedException("SetRefreshIPAddress is not in the stand-in.");
        }

        public void ForceNewRefreshIPAddress()
        {
            throw new NotSupportedException("ForceNewRefreshIPAddress is not in the stand-in.");
        }

        public string ParsePeriods(ref string sDate)
        {
            throw new NotSupportedException("ParsePeriods is not in the stand-in.");
        }

        public teltabexConnectionState RefreshConnectionStatus()
        {
            throw new NotSupportedException("RefreshConnectionStatus is not in the stand-in.");
        }

        public void ReplaceFungibleCommodity(ref string Account, ref string NewCommodityContract)
        {
            throw new NotSupportedException("ReplaceFungibleCommodity is not in the stand-in.");
        }

        public void DevelopmentOnlyTest()
        {
            throw new NotSupportedException("DevelopmentOnlyTest is not in the stand-in.");
        }

        public void OCOLinkOrders(ref string Order1, ref string Order2)
        {
            throw new NotSupportedException("OCOLinkOrders is not in the stand-in.");
        }

        public void OCOUnlinkOrders(ref string Order1, ref string Order2)
        {
            throw new NotSupportedException("OCOUnlinkOrders is not in the stand-in.");
        }

        public short GetQuoteQueueCount()
        {
            throw new NotSupportedException("GetQuoteQueueCount is not in the stand-in.");
        }
    }
}
