/*
 * Module exported through MEF as CynoNo.Trade.Module. Init stores a new OmsTT in oms_module and
 * returns true, and Free does nothing but return true.
 */
using System;
using System.ComponentModel.Composition;

namespace CynoNo.Trade
{
    using JalvaDor.OMS;
    using JalvaDor.OMS.TT;

    [Export(typeof(CynoNo.Trade.Module))]
    public class FusionTT : Fusion
    {
        public override bool Init()
        {
            var appDomain = System.AppDomain.CurrentDomain;

            oms_module = new OmsTT();
            return true;
        }

        public override bool Free()
        {
            return true;
        }
    }
}
