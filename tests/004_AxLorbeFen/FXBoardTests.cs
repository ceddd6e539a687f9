/*
 * Drives one board through AxMiroliaFX with a MiroliaFXControl attached and advised: it adds and
 * removes pairs, renames the board, makes it the default and sets the focus. The handlers are
 * hooked before any change because the asserts read only the last values the events passed to
 * them.
 */
using AxLorbeFen;
using MiroliaControls;
using Xunit;

namespace Tests.AxLorbeFen
{
    public class FXBoardTests
    {
        [Fact]
        public void FXBoardKeepsItsPairsAndReportsThroughTheMulticaster()
        {
            var fx = new AxMiroliaFX();
            var control = new MiroliaFXControl();
            control.Advise(fx.AttachControl(control));
            string board = null, focus = null;
            fx.OnFXBoardChanged += (s, e) => board = e.newList;
            fx.OnManualSymbolFocusChanged += (s, e) => focus = e.symbol;

            fx.FXBoard = "Majors";
            fx.AddSymbol("EUR/USD");
            fx.AddSymbol("USD/JPY");
            fx.RemoveSymbol("USD/JPY");
            fx.AddSymbol("GBP/USD");
            fx.RenameFXBoard("Main");
            fx.SetDefaultFXBoard();
            fx.Symbol = "GBP/USD";

            Assert.Equal("Main", board);
            Assert.Equal("GBP/USD", focus);
            Assert.Equal("EUR/USD;GBP/USD", fx.GetLoadedSymbols());
            Assert.Equal("Main", control.DefaultFXBoard);
        }
    }
}
