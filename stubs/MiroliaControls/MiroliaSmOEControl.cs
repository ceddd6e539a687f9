/*
 * Stand-in for the order-entry ActiveX control behind AxVelraRo.AxMiroliaSmOE (not the vendor's
 * control): an order ticket in memory; submitting it hands out an order token. The control's
 * events go to the sinks advised.
 */
using System.Collections.Generic;
using VelraRo;

namespace MiroliaControls
{
    public class MiroliaSmOEControl : _DMiroliaSmOE
    {
        private readonly List<_DMiroliaSmOEEvents> sinks = new List<_DMiroliaSmOEEvents>();
        private int orderType, template, nextToken = 1;

        /// <summary>The order types and times in force the account may use.</summary>
        public readonly List<int> AllowedOrderTypes = new List<int> { 1, 2 };
        public readonly List<int> AllowedTifs = new List<int> { 0, 1 };

        public string Symbol { get; private set; } = "";
        public double Price { get; private set; }
        public string Mmid { get; private set; } = "";
        public bool Focused { get; private set; }

        /// <summary>The control's connection point: the sink receives its events.</summary>
        public void Advise(_DMiroliaSmOEEvents sink) { sinks.Add(sink); }

        public void IsAllowableOrderType(int lOrdType, ref bool pbRet) { pbRet = AllowedOrderTypes.Contains(lOrdType); }

        public void IsAllowableTif(int lTif, ref bool pbRet) { pbRet = AllowedTifs.Contains(lTif); }

        public void SetNextTemplate()
        {
            template++;
            sinks.ForEach(s => s.OnTemplateChanged(template));
        }

        public void SetMultipleProperties(string Symbol, double Price, string Mmid)
        {
            this.Symbol = Symbol;
            this.Price = Price;
            this.Mmid = Mmid;
        }

        public void TabIn() { Focused = true; }

        /// <summary>The user picks an order type on the ticket.</summary>
        public void ChooseOrderType(int ordType)
        {
            orderType = ordType;
            sinks.ForEach(s => s.OnOrderTypeChanged(ordType));
        }

        /// <summary>The user sends the ticket: the order's token, or null with no symbol.</summary>
        public string Submit()
        {
            if (Symbol == "") return null;
            string token = "OE" + nextToken++;
            sinks.ForEach(s => s.OnOrderSubmitted(token));
            return token;
        }

        /// <summary>The user tabs out of the control: it leaves unless the host refuses.</summary>
        public bool TabOut()
        {
            bool accept = true;
            foreach (var s in sinks) s.OnTabbingOut(ref accept);
            if (accept) Focused = false;
            return accept;
        }
    }
}
