/*
 * Checks four Ax wrappers against their Mirolia controls. Each test creates a wrapper and a
 * control, passes the control to the wrapper's AttachControl and gives the result to the control's
 * Advise, so that events the control raises reach handlers on the wrapper. Handlers then store
 * event arguments in locals. The test drives the wrapper's properties and methods, or the
 * control's own actions, and asserts both the stored values and what the wrapper reports back.
 */
using AxValreTra;
using MiroliaControls;
using Xunit;

namespace Tests.AxValreTra
{
    public class GridTests
    {
        [Fact]
        public void BasketIsRenamedAndFilledThroughTheWrapper()
        {
            var basket = new AxMiroliaBasket();
            var control = new MiroliaBasketControl();
            // Advise takes what AttachControl returns before any handler is added or property set,
            // so the events asserted below can come through that link.
            control.Advise(basket.AttachControl(control));
            string renamed = null, dropped = null;
            basket.OnBasketChanged += (s, e) => renamed = e.newBasket;
            basket.OnSymbolItemChanged += (s, e) => dropped = e.symbol;

            basket.Title = "Tech";
            // Rename follows the Title set just above and is expected to replace it, both in the
            // event's newBasket and in Title.
            basket.Rename("Chips");
            control.Drop("NVDA");

            Assert.Equal("Chips", renamed);
            Assert.Equal("Chips", basket.Title);
            Assert.Equal("NVDA", dropped);
            // After one drop, the basket's export data is that symbol alone.
            Assert.Equal("NVDA", basket.GetExportData());
        }

        [Fact]
        public void LevelTwoReportsItsSymbolAndLayout()
        {
            var l2 = new AxMiroliaL2();
            var control = new MiroliaL2Control();
            control.Advise(l2.AttachControl(control));
            string symbol = null;
            int qq = 0, oe = 0;
            l2.OnSymbolChanged += (s, e) => symbol = e.symbol;
            l2.OnQQHeightChanged += (s, e) => qq = e.newHeight;
            l2.OnOEHeightChanged += (s, e) => oe = e.newHeight;

            l2.Symbol = "IBM";
            // Each height setter is expected to raise its own event, carrying the value set as
            // newHeight.
            l2.QQHeight = 40;
            l2.OEHeight = 120;

            Assert.Equal("IBM", symbol);
            Assert.Equal(40, qq);
            Assert.Equal(120, oe);
            Assert.Equal("IBM", l2.Symbol);
        }

        [Fact]
        public void OptionChainSelectsTheShownOption()
        {
            var chain = new AxMiroliaOptChain();
            var control = new MiroliaOptChainControl();
            control.Advise(chain.AttachControl(control));
            // Both options share strike 150 and differ only in the fourth argument, 0 here and 1
            // on the next line.
            control.AddOption("IBM", "IBM 240621C150", 150, 0, 6, 2024);
            control.AddOption("IBM", "IBM 240621P150", 150, 1, 6, 2024);
            _DMiroliaOptChainEvents_OnOptionSelectedEvent selected = null;
            chain.OnOptionSelected += (s, e) => selected = e;

            chain.Underlier = "IBM";
            chain.PutCall = 1;

            // With PutCall set to 1, Select(150) picks the option added with 1, the P symbol, and
            // returns true; at 160 no option exists, so it returns false.
            Assert.True(control.Select(150));
            Assert.Equal("IBM 240621P150", selected.symbol);
            Assert.Equal(1, selected.putCall);
            Assert.False(control.Select(160));
        }

        [Fact]
        public void OpenOrdersMenuOffersTheHostsItemsAndRunsTheChosenOne()
        {
            var orders = new AxMiroliaOpenOrdersCtrl();
            var control = new MiroliaOpenOrdersControl();
            control.Advise(orders.AttachControl(control));
            control.AddOrder("1", "IBM", "BUY", 100, 150.5);
            control.AddOrder("2", "MSFT", "SELL", 50, 410);
            string command = null;
            // The host writes the menu as a semicolon list, and ChooseFromMenu returns it split,
            // here Cancel and Replace.
            orders.OnInitMenu += (s, e) => e.pbstrMenuItemList = "Cancel;Replace";
            orders.OnMenuCommand += (s, e) => command = e.menuItem + " " + ((OpenOrder)e.pSelOpenOrder).Number;

            // With Symbol set to MSFT, the export holds only order 2 as number, symbol, side,
            // quantity and price, with 410 written without decimals.
            orders.Symbol = "MSFT";

            Assert.Equal("2,MSFT,SELL,50,410", orders.GetExportData());
            Assert.Equal(new[] { "Cancel", "Replace" }, control.ChooseFromMenu("2", "Cancel"));
            Assert.Equal("Cancel 2", command);
            // Running a menu command also sets OrderNumber to the number of the chosen order.
            Assert.Equal("2", orders.OrderNumber);
        }
    }
}
