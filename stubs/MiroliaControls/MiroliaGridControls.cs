/*
 * Stand-ins for the basket, level 2, option chain and open orders ActiveX controls behind the
 * AxValreTra wrappers (not the vendor's controls): their settings, rows and user actions in
 * memory; the controls' events go to the sinks advised.
 */
using System.Collections.Generic;
using System.Linq;
using ValreTra;

namespace MiroliaControls
{
    public class MiroliaBasketControl : ControlBase<_DMiroliaBasketEvents>, _DMiroliaBasket
    {
        private readonly List<string> symbols = new List<string>();
        private object account;

        public string Title { get; set; } = "Basket";

        public object Account
        {
            get { return account; }
            set { account = value; sinks.ForEach(s => s.OnAccountChanged(value)); }
        }

        public void Rename(string NewName)
        {
            Title = NewName;
            sinks.ForEach(s => s.OnBasketChanged(NewName));
        }

        /// <summary>Empties the basket.</summary>
        public void Remove() { symbols.Clear(); }

        public string GetExportData() { return string.Join("\n", symbols); }

        /// <summary>The user drops a symbol into the basket.</summary>
        public void Drop(string symbol)
        {
            symbols.Add(symbol);
            sinks.ForEach(s => s.OnSymbolItemChanged(symbol, true));
        }
    }

    public class MiroliaL2Control : ControlBase<_DMiroliaL2Events>, _DMiroliaL2
    {
        private object account;
        private string symbol = "";
        private int template, oeHeight, qqHeight, tickerWidth;
        private enumECNViewFlags view;

        public object Account
        {
            get { return account; }
            set { account = value; sinks.ForEach(s => s.OnAccountChanged(value)); }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; sinks.ForEach(s => s.OnSymbolChanged(value)); }
        }

        public int OETemplate
        {
            get { return template; }
            set { template = value; sinks.ForEach(s => s.OnOETemplateChanged(value)); }
        }

        public enumECNViewFlags ECNView
        {
            get { return view; }
            set { view = value; sinks.ForEach(s => s.OnECNViewChanged(value)); }
        }

        public int OEHeight
        {
            get { return oeHeight; }
            set { oeHeight = value; sinks.ForEach(s => s.OnOEHeightChanged(value)); }
        }

        public int QQHeight
        {
            get { return qqHeight; }
            set { qqHeight = value; sinks.ForEach(s => s.OnQQHeightChanged(value)); }
        }

        public int TickerWidth
        {
            get { return tickerWidth; }
            set { tickerWidth = value; sinks.ForEach(s => s.OnTickerWidthChanged(value)); }
        }
    }

    public class MiroliaOptChainControl : ControlBase<_DMiroliaOptChainEvents>, _DMiroliaOptChain
    {
        private readonly List<OptionRow> chain = new List<OptionRow>();
        private object account;
        private string underlier = "";
        private int putCall, template;

        public object Account
        {
            get { return account; }
            set { account = value; sinks.ForEach(s => s.OnAccountChanged(value)); }
        }

        public string Underlier
        {
            get { return underlier; }
            set { underlier = value; sinks.ForEach(s => s.OnUnderlierChanged(value)); }
        }

        /// <summary>0 shows calls, 1 puts.</summary>
        public int PutCall
        {
            get { return putCall; }
            set { putCall = value; sinks.ForEach(s => s.OnPutCallChanged(value)); }
        }

        public int OETemplate
        {
            get { return template; }
            set { template = value; sinks.ForEach(s => s.OnOETemplateChanged(value)); }
        }

        public void AddOption(string underlier, string symbol, double strike, int putCall, int month, int year)
        {
            chain.Add(new OptionRow { Underlier = underlier, Symbol = symbol, Strike = strike, PutCall = putCall, Month = month, Year = year });
        }

        /// <summary>The user picks the shown row at this strike: false when the chain has none.</summary>
        public bool Select(double strike)
        {
            var row = chain.FirstOrDefault(o => o.Underlier == underlier && o.PutCall == putCall && o.Strike == strike);
            if (row == null) return false;
            sinks.ForEach(s => s.OnOptionSelected(row.Symbol, row.Strike, row.PutCall, row.Month, row.Year, chain.IndexOf(row)));
            return true;
        }

        private class OptionRow
        {
            public string Underlier, Symbol;
            public double Strike;
            public int PutCall, Month, Year;
        }
    }

    public class MiroliaOpenOrdersControl : ControlBase<_DMiroliaOpenOrdersCtrlEvents>, _DMiroliaOpenOrdersCtrl
    {
        private readonly List<OpenOrder> orders = new List<OpenOrder>();
        private object account;

        public string Symbol { get; set; } = "";
        public string OrderNumber { get; set; } = "";

        public object Account
        {
            get { return account; }
            set { account = value; sinks.ForEach(s => s.OnAccountChanged(value)); }
        }

        public void AddOrder(string number, string symbol, string side, int quantity, double price)
        {
            orders.Add(new OpenOrder { Number = number, Symbol = symbol, Side = side, Quantity = quantity, Price = price });
        }

        /// <summary>The rows shown: the Symbol's orders, or all with no Symbol.</summary>
        public string GetExportData()
        {
            return string.Join("\n", orders.Where(o => Symbol == "" || o.Symbol == Symbol)
                .Select(o => o.Number + "," + o.Symbol + "," + o.Side + "," + o.Quantity + "," + o.Price));
        }

        /// <summary>The user right-clicks the order and picks a menu item: the items the host offered.</summary>
        public string[] ChooseFromMenu(string number, string item)
        {
            var order = orders.First(o => o.Number == number);
            OrderNumber = number;
            string list = "";
            foreach (var s in sinks) s.OnInitMenu(order.Symbol, order, out list);
            var items = (list ?? "").Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (items.Contains(item)) sinks.ForEach(s => s.OnMenuCommand(order.Symbol, order, item));
            return items;
        }
    }

    public class OpenOrder
    {
        public string Number, Symbol, Side;
        public int Quantity;
        public double Price;
    }
}
