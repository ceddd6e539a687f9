// Stand-in for the TD Ameritrade client class (AMTD_Test_API.AmeritradeBrokerAPI) as 005 calls it: one broker in
// memory for the process instead of the broker's web service. A login needs a user, a password and a source id (the
// first password given for a user is its password from then on) and gives the user's account id; every call after it
// carries the same credentials. Orders come as "key=value~key=value" with URL-encoded values: sending one checks it
// and gives it a number (Open; a market order is Filled at once), modifying one replaces an open order by a new one
// under a new number (the old one Replaced), cancelling one makes an open order Canceled; the history lists an
// account's orders, all or one by number. There is no quote or chart streaming: the rs_* requests stay null.
using System;
using System.Collections.Generic;
using System.Net;

namespace AMTD_Test_API
{
    public class AmeritradeBrokerAPI
    {
        public delegate void EventHandlerWithArgs(object sender, EventArgs e);

        public enum orderHistoryType { ALL_ORDERS }

        public class ATradeArgument
        {
            public bool ResultsCode;
            public List<tradeReplyDetails> oTradeHistory;

            public class tradeReplyDetails
            {
                public string OrderNumber, OrderType, DisplayStatus, OrderPrice, OrderPriceFilled, OrderShares, OrderQuantityFilled, Session;
                internal string AccountId, Symbol, Action;
            }
        }

        public class RequestState
        {
            public HttpWebRequest Request;
            public void CloseStream(RequestState state) { state.Request.Abort(); }
        }

        static readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        static readonly List<ATradeArgument.tradeReplyDetails> orders = new List<ATradeArgument.tradeReplyDetails>();
        static readonly Dictionary<string, string> sessions = new Dictionary<string, string> { { "day", "D" }, { "day_ext", "DX" }, { "gtc", "G" }, { "gtc_ext", "GX" } };

        public bool TD_loginStatus;
        public string _accountid;
        public RequestState rs_LevelTwoStreaming, rs_LevelOneSnapshot, rs_LevelOneStreaming, rs_ChartSnapShot, rs_ChartStreaming;
        string user, password, sourceId;

        /// <summary>
        /// In this stub, a login is checked only against this process's own table, where the first
        /// password given for a user becomes its password, and the account id is made from the user
        /// name's hash; the real client gets both answers from the broker's service. The version
        /// argument is ignored here.
        /// </summary>
        public bool TD_brokerLogin(string userName, string pass, string source, string version)
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(pass) || string.IsNullOrEmpty(source)) return false;
            lock (orders)
            {
                if (!passwords.ContainsKey(userName)) passwords[userName] = pass;
                if (passwords[userName] != pass) return false;
            }
            user = userName;
            password = pass;
            sourceId = source;
            _accountid = "A" + (uint)userName.GetHashCode();
            return TD_loginStatus = true;
        }

        public bool TD_sendOrder(string userName, string pass, string source, string version, string orderString, ref string message, ref string orderNumber)
        {
            lock (orders)
            {
                var order = Check(userName, pass, source, Parse(orderString), ref message);
                if (order == null) return false;
                orders.Add(order);
                orderNumber = order.OrderNumber;
                message = "Order " + order.OrderNumber + " " + order.DisplayStatus.ToLower();
                return true;
            }
        }

        public bool TD_ModifyOrder(string userName, string pass, string source, string version, string orderString, ref string message, ref string orderNumber)
        {
            lock (orders)
            {
                var fields = Parse(orderString);
                var old = Open(fields.ContainsKey("orderid") ? fields["orderid"] : "", ref message);
                if (old == null) return false;
                fields["action"] = old.Action;
                var order = Check(userName, pass, source, fields, ref message);
                if (order == null) return false;
                old.DisplayStatus = "Replaced";
                orders.Add(order);
                orderNumber = order.OrderNumber;
                message = "Order " + old.OrderNumber + " replaced by " + order.OrderNumber;
                return true;
            }
        }

        public bool TD_CancelOrder(string accountId, string orderId, string userName, string pass, string source, string version, ref string message)
        {
            lock (orders)
            {
                if (!LoggedIn(userName, pass, source, ref message)) return false;
                var order = Open(orderId, ref message);
                if (order == null || order.AccountId != accountId) return false;
                order.DisplayStatus = "Canceled";
                message = "Order " + orderId + " canceled";
                return true;
            }
        }

        /// <summary>
        /// In this stub, type, fromDate and toDate are ignored: every order of the logged-in
        /// account, or the one numbered orderId, is appended to history whatever its date. The real
        /// client sends them in its request to the broker.
        /// </summary>
        public bool TD_getOrderStatusAndHistory(string userName, string pass, string source, string version, string orderId, orderHistoryType type, ref List<ATradeArgument.tradeReplyDetails> history, string fromDate, string toDate)
        {
            string message = null;
            lock (orders)
            {
                if (!LoggedIn(userName, pass, source, ref message)) return false;
                history.AddRange(orders.FindAll(o => o.AccountId == _accountid && (string.IsNullOrEmpty(orderId) || o.OrderNumber == orderId)));
                return true;
            }
        }

        bool LoggedIn(string userName, string pass, string source, ref string message)
        {
            if (TD_loginStatus && userName == user && pass == password && source == sourceId) return true;
            message = "Not logged in";
            return false;
        }

        static Dictionary<string, string> Parse(string orderString)
        {
            var fields = new Dictionary<string, string>();
            foreach (string pair in orderString.Split('~'))
            {
                int i = pair.IndexOf('=');
                if (i > 0) fields[pair.Substring(0, i)] = Uri.UnescapeDataString(pair.Substring(i + 1));
            }
            return fields;
        }

        ATradeArgument.tradeReplyDetails Open(string orderId, ref string message)
        {
            var order = orders.Find(o => o.OrderNumber == orderId && o.AccountId == _accountid);
            if (order != null && order.DisplayStatus == "Open") return order;
            message = "Order " + orderId + " is not open";
            return null;
        }

        // The order the fields describe, numbered, or null with the reason in message.
        ATradeArgument.tradeReplyDetails Check(string userName, string pass, string source, Dictionary<string, string> f, ref string message)
        {
            if (!LoggedIn(userName, pass, source, ref message)) return null;
            string value;
            long quantity;
            decimal price = 0;
            if (!f.TryGetValue("accountid", out value) || value != _accountid) message = "Wrong account";
            else if (!f.TryGetValue("symbol", out value) || value == "") message = "No symbol";
            else if (!f.TryGetValue("quantity", out value) || !long.TryParse(value, out quantity) || quantity <= 0) message = "Bad quantity";
            else if (!f.TryGetValue("expire", out value) || !sessions.ContainsKey(value)) message = "Bad expiration";
            else if (!f.TryGetValue("ordtype", out value) || value != "market" && (!f.TryGetValue("price", out value) && !f.TryGetValue("actprice", out value) || !decimal.TryParse(value, out price))) message = "Bad order type or price";
            else
            {
                // In this stub, a market order is reported Filled as soon as it is sent, with
                // OrderPriceFilled left at "0". Numbers come from one count shared by all users in
                // the process. A real broker fills at the market and reports the price it filled
                // at.
                bool market = f["ordtype"] == "market";
                return new ATradeArgument.tradeReplyDetails
                {
                    OrderNumber = (orders.Count + 1).ToString(), AccountId = _accountid, Action = f["action"], Symbol = f["symbol"],
                    OrderType = f["ordtype"], DisplayStatus = market ? "Filled" : "Open", OrderPrice = price.ToString(), OrderPriceFilled = "0",
                    OrderShares = quantity.ToString(), OrderQuantityFilled = market ? quantity.ToString() : "0", Session = sessions[f["expire"]]
                };
            }
            return null;
        }
    }
}
