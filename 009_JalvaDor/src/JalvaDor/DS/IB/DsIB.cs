/*
 * Fetches historical stock bars from the broker's workstation through a hosted ActiveX control.
 * Start hosts the control on the caller's form and connects on the default port and client id.
 * Only after a successful connect does it attach the bar, id and error handlers, and GetHistory
 * returns an empty list until the feed is Enabled. GetHistory turns each request into a per-symbol
 * parameter set, registers a waiting thread under a fresh request id, and sends the request from
 * the thread pool. Bar events fill that request's buffer, and the finished marker or an error for
 * the id releases the waiting thread, which tags the bars with the symbol and hands them to the
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using AxTWSLib;
using JalvaDor.OMS.IB;
using JalvaDor.OMS.Interface;
using TWSLib;

namespace JalvaDor.DS.IB
{
    public class DsIB : DataFeedBase
    {
        #region Nested type: HistoricalDataThread
        /// <summary>
        /// Ties one history request's id to its bar buffer, the event that marks it complete, and
        /// the thread that waits on that event to deliver the bars.
        /// </summary>
        private class HistoricalDataThread
        {
            public readonly ManualResetEvent Event = new ManualResetEvent(false);
            public readonly List<BarData> Bars = new List<BarData>();
            public Thread Thread;
            public int RequestId;
        }
        #endregion

        #region Nested type: InteractiveBrokerParms
        /// <summary>
        /// Holds everything one symbol's reqHistoricalData call needs: contract fields plus end
        /// time, duration, bar size, data type and the regular-hours and date-format flags.
        /// </summary>
        private struct InteractiveBrokerParms
        {
            public int      ClientId;
            public string   Symbol;
            public string   SecType;
            public string   Expiry;
            public double   Strike;
            public string   Right;
            public string   Multiplier;
            public string   Exchange;
            public string   Currency;
            public string   EndDateTime;
            public string   DurationStr;
            public string   BarSizeSetting;
            public string   WhatToShow;
            public int      UseRTH;
            public int      FormatDate;
        }
        #endregion

        #region Nested type: PriceVolume
        public struct PriceVolume
        {
            public string Symbol;
            public double LastPrice;
            public double Volume;
        }
        #endregion

        private const int   BACKFILL = 2;
        /// <summary>
        /// Lowest client id handed out; the first stored symbol always gets it and later ones count
        /// upward from it.
        /// </summary>
        private const int   OFFSET = 50;
        /// <summary>
        /// Last request id issued; it is incremented before each request, so the first request uses
        /// 1.
        /// </summary>
        private volatile int _historicalRequestsId;
        private readonly AxTws                                          _dataFeed;
        private IWinFormAble                                            _winFormAble;
        private ManualResetEvent                                        _nextClientIdEvent;
        private int                                                     _nextClientId;
        /// <summary>
        /// One parameter set per symbol; re-requesting a symbol replaces its entry in place, so its
        /// index stays the same.
        /// </summary>
        private readonly List<InteractiveBrokerParms>                   _parms4Ib = new List<InteractiveBrokerParms>();
        private readonly List<PriceVolume>                              _trackPv = new List<PriceVolume>();
        /// <summary>
        /// Pending history requests keyed by request id; an entry is removed when its finished
        /// marker or an error for that id arrives, or at Stop.
        /// </summary>
        private readonly Dictionary<int, HistoricalDataThread>          _historicalRequests = new Dictionary<int, HistoricalDataThread>();
        public DsIB()
        {
            _dataFeed = new AxTws();
        }
        public override string Name
        {
            get { return "Interactive Brokers"; }
        }
        public override void Start(string username, string password, params object[] args)
        {
            try
            {
                if (args == null || args.Length == 0)
                {
                    throw new ArgumentNullException("args");
                }
                // Only the first argument is used; it supplies the form that must host the ActiveX
                // control.
                _winFormAble = args[0] as IWinFormAble;
                if (_winFormAble == null)
                {
                    throw new ArgumentNullException("args", "IB datafeed requires a reference to System.Windows.Forms.Control");
                }
                // The ActiveX control has to be hosted on the form first
                _winFormAble.HostControl.Controls.Add(_dataFeed);
                // A non-empty connection time means the control is already connected, so the call
                // returns without connecting or attaching handlers again.
                if (!(String.IsNullOrEmpty(_dataFeed.TwsConnectionTime))) return;
                _dataFeed.connect(String.Empty, Common.TwsDefaultPort, Common.TwsDefaultClientId);
                // A server version above zero shows the connect succeeded; handlers are attached
                // only then, so a failed connection receives no events.
                if (_dataFeed.serverVersion > 0)
                {
                    InvokeDataFeedStatus(DataFeedStatus.Enabled);
                    _dataFeed.nextValidId       +=  DataFeedOnNextValidID;
                    _dataFeed.historicalData    +=  DataFeedOnHistoricalData;
                    _dataFeed.errMsg            +=  DataFeedOnErrMsg;
                }
                else
                    InvokeDataFeedStatus(DataFeedStatus.NoConnection);
            }
            catch (Exception)
            {
                // Any failure, including the argument checks, marks the feed as Error before the
                // exception propagates.
                InvokeDataFeedStatus(DataFeedStatus.Error);
                throw;
            }
        }
        public override void Stop()
        {
            try
            {
                // Disconnects only when connected; errors from disconnect are swallowed so the
                // status is always set to NoConnection afterwards.
                if (_dataFeed != null && !string.IsNullOrEmpty(_dataFeed.TwsConnectionTime))
                {
                    _dataFeed.disconnect();
                }
            }
            catch (Exception)
            {}
            // Start attaches the handlers again; pending history waiters get the bars that came.
            _dataFeed.nextValidId       -=  DataFeedOnNextValidID;
            _dataFeed.historicalData    -=  DataFeedOnHistoricalData;
            _dataFeed.errMsg            -=  DataFeedOnErrMsg;
            foreach (HistoricalDataThread dataThread in _historicalRequests.Values)
                dataThread.Event.Set();
            _historicalRequests.Clear();
            InvokeDataFeedStatus(DataFeedStatus.NoConnection);
        }
        protected override void SubscribeToSymbol(string symbol)
        {
            throw new NotImplementedException();
        }
        protected override void UnSubscribeFromSymbol(string symbol)
        {
            throw new NotImplementedException();
        }
        public override void GetHistory(HistoryRequest historyRequest, Action<List<BarData>> onHistoryDataReady)
        {
            List<BarData> arrBars = new List<BarData>();
            // Without an enabled feed the callback runs at once on the caller's thread with an
            // empty list.
            if (DataFeedStatus != DataFeedStatus.Enabled)
            {
                onHistoryDataReady.Invoke(arrBars);
                return;
            }
            // Convert bar size params into the style the Interactive Brokers API expects
            string barSize = NormalizeBarSize(historyRequest);

            // Normalize duration
            string duration = NormalizeDuration(historyRequest);
            // Creates or replaces the symbol's parameter entry with the end time stamped as now;
            // e.g. BarSize 5, MINUTE and BarCount 100 give "5 mins" and "30000 S".
            CreateIBParms(_parms4Ib.Count, historyRequest.Symbol, "STK", String.Empty, "SMART", "USD", duration, barSize);

            // Looks the entry up again, ignoring case, to get the index whose parameters the
            // queued request reads.
            int idx = GetIndexInParms(historyRequest.Symbol);
            if (idx == -1)
            {
                idx = _parms4Ib.Count;
            }
            int requestId = ++_historicalRequestsId;
            // The waiter thread blocks until the bar handler sees the finished marker or the error
            // handler sees this id. It then stamps the symbol on every bar and invokes the
            // callback on its own thread, not the caller's.
            HistoricalDataThread dataThread = new HistoricalDataThread   {   
                RequestId       = _historicalRequestsId,    
                Thread          = new Thread(delegate(object dataThreadx) 
                                                        {
                                                            HistoricalDataThread dataThread1 = (HistoricalDataThread) dataThreadx;
                                                            dataThread1.Event.WaitOne();
                                                            foreach (BarData bar in dataThread1.Bars)
                                                                bar.Symbol = historyRequest.Symbol;
                                                        onHistoryDataReady.Invoke(dataThread1.Bars);
                                                    })
                                        };
            // Registered and started before the request is sent, so bar events for this id find
            // their entry.
            _historicalRequests[_historicalRequestsId] = dataThread;
            _historicalRequests[_historicalRequestsId].Thread.Start(dataThread);
            // The request is sent from a pool thread, so GetHistory returns before any bar
            // arrives.
            ThreadPool.QueueUserWorkItem(delegate
                                             {
                                                 _dataFeed.reqHistoricalData(requestId, CreateContract(_parms4Ib[idx]),
                                                                             _parms4Ib[idx].EndDateTime,
                                                                             _parms4Ib[idx].DurationStr,
                                                                             _parms4Ib[idx].BarSizeSetting,
                                                                             _parms4Ib[idx].WhatToShow,
                                                                             _parms4Ib[idx].UseRTH,
                                                                             _parms4Ib[idx].FormatDate);
                                             });
        }
        /// <summary>
        /// Appends the unit to the bar size: 1 minute gives "1 min", 15 minutes "15 mins", 1 hour
        /// "1 hour", 1 day "1 day".
        /// </summary>
        private static string NormalizeBarSize(HistoryRequest request)
        {
            string barSize = request.BarSize.ToString();
            switch (request.Periodicity)
            {
                case Periodicity.MINUTE:
                    if (request.BarSize == 1)
                        barSize += " min"; 
                    else
                        barSize += " mins";
                    break;
                case Periodicity.HOURLY:
                    barSize += " hour";
                    break;
                case Periodicity.DAILY:
                    barSize += " day";
                    break;
            }
            return barSize;
        }
        /// <summary>
        /// Converts BarCount bars of BarSize periods into seconds, then picks the largest unit the
        /// span exceeds; months, weeks and days round up by adding one, while years round down.
        /// E.g. 100 daily bars are 8,640,000 s, which is over 30 days, so 8,640,000 / 2,592,000 =
        /// 3, plus 1, gives "4 M"; 30 hourly bars are 108,000 s and give "2 D".
        /// </summary>
        private static string NormalizeDuration(HistoryRequest request)
        {
            long durationx = 0;
            switch (request.Periodicity)
            {
                case Periodicity.SECOND:
                    durationx = request.BarCount;
                    break;
                case Periodicity.MINUTE:
                    durationx = request.BarCount * 60;
                    break;
                case Periodicity.HOURLY:
                    durationx = request.BarCount * 3600;
                    break;
                case Periodicity.DAILY:
                    durationx = request.BarCount * 86400;
                    break;
                case Periodicity.WEEKLY:
                    durationx = request.BarCount * 604800;
                    break;
            }
            durationx *= request.BarSize;
            // Thresholds are strict, so exactly one day (86,400 s) still returns "86400 S"; an
            // unhandled periodicity leaves 0 and returns "0 S".
            if (durationx > 365 * 24 * 60 * 60) return String.Format("{0} Y", durationx / 31536000);
            if (durationx > 30 * 24 * 60 * 60) return String.Format("{0} M", durationx / 2592000 + 1);
            if (durationx > 7 * 24 * 60 * 60) return String.Format("{0} W", durationx / 604800 + 1);
            if (durationx > 24 * 60 * 60) return String.Format("{0} D", durationx / 86400 + 1);
            return String.Format("{0} S", durationx);
        }
        /// <summary>
        /// Matches ignoring case, unlike the case-sensitive lookup in CreateIBParms.
        /// </summary>
        private int GetIndexInParms(string symbol)
        {
            return _parms4Ib.FindIndex(parms => parms.Symbol.Equals(symbol, StringComparison.InvariantCultureIgnoreCase));
        }
        /// <summary>
        /// Builds a fresh parameter set for the symbol with fixed defaults (trades, regular hours
        /// only, date format 1, end time now) and stores it, replacing any entry with the same
        /// symbol. The client id is 50 for the first entry and otherwise comes from
        /// GetNextClientId, which runs before the old entry is removed and so counts that entry's
        /// id as taken.
        /// </summary>
        private InteractiveBrokerParms CreateIBParms(int clientId, string symbol, string secType, string expiry, string exchange, string currency, string duration, string barSize)
        {
            // keep track of last price and volume
            if (_trackPv.Any(volume => volume.Symbol == symbol)) {} else
                _trackPv.Add(new PriceVolume {Symbol = symbol, LastPrice = 0, Volume = 0});       // initialize last price & volume

            InteractiveBrokerParms parms = new InteractiveBrokerParms {ClientId = _parms4Ib.Count == 0 ? OFFSET : GetNextClientId(symbol), 
                                                                       Symbol = symbol,
                                                                       SecType = secType, 
                                                                       Expiry = expiry,
                                                                       Exchange = exchange, 
                                                                       Currency = currency, 
                                                                       DurationStr = duration,
                                                                       BarSizeSetting = barSize, 
                                                                       EndDateTime = DateTime.Now.ToString("yyyyMMdd HH:mm:ss"),
                                                                       FormatDate = 1, 
                                                                       UseRTH = 1, 
                                                                       Right = string.Empty,
                                                                       Strike = 0, 
                                                                       WhatToShow = "TRADES"
                                            };
            if (_parms4Ib.Count == 0)
            {
                _parms4Ib.Add(parms);
                return parms;
            }
            int idx = _parms4Ib.FindIndex(brokerParms => brokerParms.Symbol == symbol);
            if (idx != -1)
            {
                _parms4Ib.RemoveAt(idx);
                _parms4Ib.Insert(idx, parms);
            }
            else
                _parms4Ib.Add(parms);

            return parms;
        }
        /// <summary>
        /// Asks the workstation for one id and waits up to 2000 ms for DataFeedOnNextValidID to
        /// fill it; returns -1 if none arrives in time.
        /// </summary>
        private int GetNextClientIDx(string symbol)
        {
            _nextClientId = -1;
            _dataFeed.reqIds(1);
            _nextClientIdEvent = new ManualResetEvent(false);
            _nextClientIdEvent.WaitOne(2000);

            return _nextClientId;
        }
        /// <summary>
        /// Returns the first id from clientId upward that none of the first 500 entries holds,
        /// recursing once per taken id; with ids 50, 51 and 53 stored, starting at 50 returns 52.
        /// </summary>
        private int Recurse2Find(int clientId)
        {
            // ReSharper disable ConvertToLambdaExpression
            if (_parms4Ib.Take(500).Any(parms => parms.ClientId == clientId))
            {
                return Recurse2Find(clientId + 1);
            }
            // ReSharper restore ConvertToLambdaExpression
            return clientId;
        }
        /// <summary>
        /// With exactly one stored entry it returns 50 unless that entry already holds 50, in which
        /// case it returns 51; otherwise it scans upward from 50 for the first free id.
        /// </summary>
        private int GetNextClientId(string symbol)
        {
            if (_parms4Ib.Count != 1)
                return Recurse2Find(OFFSET);

            return _parms4Ib[0].ClientId != OFFSET ? OFFSET : _parms4Ib[0].ClientId + 1;
        }
        /// <summary>
        /// Builds the contract from the entry's symbol, type, currency, exchange and expiry;
        /// strike, right and multiplier are set blank here whatever the entry holds.
        /// </summary>
        private IContract CreateContract(InteractiveBrokerParms parms)
        {
            IContract contract = _dataFeed.createContract();
            contract.symbol         = parms.Symbol;
            contract.strike         = 0;
            contract.right          = String.Empty;
            contract.multiplier     = String.Empty;
            contract.currency       = parms.Currency;
            contract.localSymbol    = String.Empty;
            contract.primaryExchange= String.Empty;
            contract.includeExpired = 0;
            contract.secType        = parms.SecType;
            contract.expiry         = parms.Expiry;
            contract.exchange       = parms.Exchange;
            return contract;
        }
        /// <summary>
        /// Reads the workstation's dates, "yyyyMMdd" for daily bars and "yyyyMMdd  HH:mm:ss" for shorter ones; a
        /// date string that fails to parse yields DateTime.MinValue rather than an exception.
        /// </summary>
        private static DateTime CvrtIBDate2NewDate(string d)
        {
            DateTime newDate;
            DateTime.TryParseExact(d, new[] { "yyyyMMdd", "yyyyMMdd  HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out newDate);
            return newDate;
        }
        private void DataFeedOnHistoricalData(object sender, _DTwsEvents_historicalDataEvent args)
        {
            // Looked up by indexer, so this handler relies on the entry staying registered until
            // its finished marker arrives.
            HistoricalDataThread dataThread = _historicalRequests[args.reqId];
            // The "finished" marker ends the request
            if (args.date.StartsWith("finished", StringComparison.InvariantCultureIgnoreCase))
            {
                dataThread.Event.Set();
                _historicalRequests.Remove(args.reqId);
                return;
            }

            // Every row before the marker becomes one bar in arrival order; the waiter thread adds
            // the symbol later.
            dataThread.Bars.Add(new BarData {   OpenPrice   =   args.open,
                                                HighPrice   =   args.high,
                                                LowPrice    =   args.low,
                                                ClosePrice  =   args.close,
                                                Volume      =   args.volume, 
                                                TradeDate   =   CvrtIBDate2NewDate(args.date)});
        }
        private void DataFeedOnNextValidID(object sender, _DTwsEvents_nextValidIdEvent args)
        {
            // Ignores ids that arrive before any client-id request has created the event.
            if (_nextClientIdEvent == null) return;

            _nextClientId = args.id;
            _nextClientIdEvent.Set();
        }
        private void DataFeedOnErrMsg(object sender, _DTwsEvents_errMsgEvent args)
        {
            // Errors for ids that are not pending history requests are ignored; otherwise the
            // waiter is released and delivers whatever bars arrived, possibly none.
            if (!_historicalRequests.ContainsKey(args.id)) return;

            _historicalRequests[args.id].Event.Set();
            _historicalRequests.Remove(args.id);
        }
    }
}
