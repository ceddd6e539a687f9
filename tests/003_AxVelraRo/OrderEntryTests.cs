/*
 * Checks that the order entry wrapper reports a submitted order's token and lets its host refuse a
 * tab-out.
 */
using AxVelraRo;
using MiroliaControls;
using Xunit;

namespace Tests.AxVelraRo
{
    public class OrderEntryTests
    {
        [Fact]
        public void OrderEntrySubmitsTheTicketAndTheHostMayKeepTheFocus()
        {
            var entry = new AxMiroliaSmOE();
            var control = new MiroliaSmOEControl();
            control.Advise(entry.AttachControl(control));
            string token = null;
            entry.OnOrderSubmitted += (s, e) => token = e.token;
            // Because the host refuses, TabOut returns false and the control stays focused after
            // TabIn.
            entry.OnTabbingOut += (s, e) => e.pbAccept = false;

            bool allowed = false;
            entry.IsAllowableOrderType(2, ref allowed);
            entry.SetMultipleProperties("IBM", 101.5, "ARCA");
            entry.TabIn();

            Assert.True(allowed);
            // The token that Submit returns is the one the event carries; for the first submit it
            // is OE1.
            Assert.Equal(control.Submit(), token);
            Assert.Equal("OE1", token);
            Assert.False(control.TabOut());
            Assert.True(control.Focused);
        }
    }
}
