// Stand-in for the broker's socket client library as 049 (Tws.TwsClientEx) uses it: the client TwsClient, the callback
// interfaces IWrapper and IAnyWrapper and the data classes. The client speaks a line protocol over TCP to the loopback
// broker stand-in (Broker.cs): connecting sends "HELLO|clientId" and the broker answers with the next valid order id;
// placeOrder and reqHistoricalData send one line each, and a reader thread turns the broker's lines into the callbacks.
// A closed connection, on disconnect or from the broker, is reported once through connectionClosed.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Tws
{
    public class Contract
    {
        public string symbol, secType, exchange, currency;
    }

    public class Order
    {
        public string action, orderType;
        public int totalQuantity;
        public double lmtPrice;
    }

    public class OrderState { }
    public class ContractDetails { }
    public class Execution { }
    public class UnderComp { }
    public class CommissionReport { }

    public interface IAnyWrapper
    {
        void error(Exception e);
        void error(string str);
        void error(int id, int errorCode, string errorMsg);
        void connectionClosed();
    }

    public interface IWrapper : IAnyWrapper
    {
        void tickPrice(int tickerId, int field, double price, int canAutoExecute);
        void tickSize(int tickerId, int field, int size);
        void tickOptionComputation(int tickerId, int field, double impliedVol, double delta, double optPrice, double pvDividend, double gamma, double vega, double theta, double undPrice);
        void tickGeneric(int tickerId, int tickType, double value);
        void tickString(int tickerId, int tickType, string value);
        void tickEFP(int tickerId, int tickType, double basisPoints, string formattedBasisPoints, double impliedFuture, int holdDays, string futureExpiry, double dividendImpact, double dividendsToExpiry);
        void orderStatus(int orderId, string status, int filled, int remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld);
        void openOrder(int orderId, Contract contract, Order order, OrderState orderState);
        void openOrderEnd();
        void updateAccountValue(string key, string value, string currency, string accountName);
        void updatePortfolio(Contract contract, int position, double marketPrice, double marketValue, double averageCost, double unrealizedPNL, double realizedPNL, string accountName);
        void updateAccountTime(string timeStamp);
        void accountDownloadEnd(string accountName);
        void nextValidId(int orderId);
        void contractDetails(int reqId, ContractDetails contractDetails);
        void bondContractDetails(int reqId, ContractDetails contractDetails);
        void contractDetailsEnd(int reqId);
        void execDetails(int reqId, Contract contract, Execution execution);
        void execDetailsEnd(int reqId);
        void updateMktDepth(int tickerId, int position, int operation, int side, double price, int size);
        void updateMktDepthL2(int tickerId, int position, string marketMaker, int operation, int side, double price, int size);
        void updateNewsBulletin(int msgId, int msgType, string message, string origExchange);
        void managedAccounts(string accountsList);
        void receiveFA(int faDataType, string xml);
        void historicalData(int reqId, string date, double open, double high, double low, double close, int volume, int count, double WAP, bool hasGaps);
        void scannerParameters(string xml);
        void scannerData(int reqId, int rank, ContractDetails contractDetails, string distance, string benchmark, string projection, string legsStr);
        void scannerDataEnd(int reqId);
        void realtimeBar(int reqId, long time, double open, double high, double low, double close, long volume, double wap, int count);
        void currentTime(long time);
        void fundamentalData(int reqId, string data);
        void deltaNeutralValidation(int reqId, UnderComp underComp);
        void tickSnapshotEnd(int reqId);
        void marketDataType(int reqId, int marketDataType);
        void commissionReport(CommissionReport commissionReport);
    }

    public class TwsClient
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        readonly IWrapper given;
        TcpClient socket;
        StreamWriter writer;

        // A subclass that is itself the wrapper passes null, as it cannot hand "this" to its base.
        public TwsClient(IWrapper wrapper)
        {
            given = wrapper;
        }

        IWrapper wrapper { get { return given ?? (IWrapper)this; } }

        public virtual void connect(string host, int port, int clientId)
        {
            if (socket != null)
            {
                wrapper.error(-1, 501, "Already connected.");
                return;
            }
            try
            {
                socket = new TcpClient(String.IsNullOrEmpty(host) ? "127.0.0.1" : host, port);
            }
            catch (SocketException)
            {
                socket = null;
                wrapper.error(-1, 502, "Couldn't connect to TWS.");
                return;
            }
            writer = new StreamWriter(socket.GetStream()) { AutoFlush = true, NewLine = "\n" };
            TcpClient open = socket;
            new Thread(() => read(open)) { IsBackground = true, Name = "TwsClient reader" }.Start();
            send("HELLO", clientId);
        }

        public virtual void disconnect()
        {
            TcpClient closing = socket;
            socket = null;
            if (closing != null)
                closing.Close();
        }

        public void placeOrder(int id, Contract contract, Order order)
        {
            // Only five order fields and the contract's symbol go out, so security type, exchange
            // and currency are dropped; the real client sends these and many more.
            send("ORDER", id, contract.symbol, order.action, order.totalQuantity, order.orderType, order.lmtPrice);
        }

        public void reqHistoricalData(int tickerId, Contract contract, string endDateTime, string durationStr, string barSizeSetting, string whatToShow, int useRTH, int formatDate)
        {
            send("HIST", tickerId, contract.symbol, endDateTime, durationStr, barSizeSetting, whatToShow, useRTH, formatDate);
        }

        void send(params object[] fields)
        {
            if (writer == null || socket == null)
            {
                wrapper.error(fields.Length > 1 && fields[1] is int ? (int)fields[1] : -1, 504, "Not connected");
                return;
            }
            try
            {
                writer.WriteLine(String.Join("|", Array.ConvertAll(fields, f => Convert.ToString(f, inv))));
            }
            catch (IOException e)
            {
                wrapper.error(e);
            }
        }

        void read(TcpClient open)
        {
            try
            {
                StreamReader reader = new StreamReader(open.GetStream());
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    string[] f = line.Split('|');
                    switch (f[0])
                    {
                        // Only nextValidId, orderStatus, historicalData, error and
                        // connectionClosed are ever raised; the real client also reports openOrder
                        // and execDetails for placed orders, and these never come here.
                        case "ID": wrapper.nextValidId(int.Parse(f[1], inv)); break;
                        case "STATUS":
                            // permId is given the order id, parentId is always 0, lastFillPrice
                            // repeats the average price and whyHeld is empty; the real workstation
                            // sends its own permanent id and the price of the last fill.
                            wrapper.orderStatus(int.Parse(f[1], inv), f[2], int.Parse(f[3], inv), int.Parse(f[4], inv), double.Parse(f[5], inv),
                                int.Parse(f[1], inv), 0, double.Parse(f[5], inv), int.Parse(f[6], inv), "");
                            break;
                        case "BAR":
                            wrapper.historicalData(int.Parse(f[1], inv), f[2], double.Parse(f[3], inv), double.Parse(f[4], inv), double.Parse(f[5], inv),
                                double.Parse(f[6], inv), int.Parse(f[7], inv), int.Parse(f[8], inv), double.Parse(f[9], inv), f[10] == "1");
                            break;
                        case "ERR": wrapper.error(int.Parse(f[1], inv), int.Parse(f[2], inv), f[3]); break;
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            if (Interlocked.CompareExchange(ref socket, null, open) == open)
                open.Close();
            wrapper.connectionClosed();
        }
    }
}
