/*
 * Checks a day-bar history request against an in-memory server, answered both through a notify
 * object and through the manager's event. Notify records each callback as its request id and enum
 * name. The server, used as its manager, creates the bar request, and its answers are checked as
 * soon as SendRequest returns.
 */
using System;
using BelbeLia;
using MiroliaControls;
using Xunit;

namespace Tests.BelbeLia
{
    public class HistoryTests
    {
        class Notify : IMiroliaHistNotify
        {
            public string Got = "";
            public void OnDataEvent(int lRequestId, object pHist, enumHistEventType evt) { Got += lRequestId + ":" + evt + " "; }
            public void OnError(int lRequestId, object pHist, enumHistErrorType err) { Got += lRequestId + ":" + err + " "; }
        }

        [Fact]
        public void DayBarRequestAnswersThroughTheNotifyInterfaceAndTheManagersEvents()
        {
            var server = new MiroliaHistServer();
            // Bars for days 1 to 5, each price offset by the day number and each volume 1000 times
            // it.
            for (int d = 1; d <= 5; d++) server.AddBar("IBM", new DateTime(2024, 3, d), 100 + d, 102 + d, 99 + d, 101 + d, 1000 * d);
            MiroliaHistMgr mgr = server;
            int events = 0;
            mgr.OnDataEvent += (id, hist, evt) => events++;
            MiroliaHistDayBar bars = mgr.CreateHistDayBar();
            var notify = new Notify();
            bars.SetNotifyInterface(notify);

            bars.SendRequest("IBM", 7, 1, new DateTime(2024, 3, 2), new DateTime(2024, 3, 4), 0, false);
            // An unknown symbol gets an error callback under its own request id, 8.
            bars.SendRequest("XYZ", 8, 1, DateTime.MinValue, DateTime.MaxValue, 0, false);

            Assert.Equal("7:hetInitial 8:errServerSideInvalidSymbol ", notify.Got);
            // The manager's event fires once, for request 7's data and not for the error.
            Assert.Equal(1, events);
        }
    }
}
