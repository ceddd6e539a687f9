/*
 * Exported through MEF as a Module, this Fusion builds an OmsMBTrading on Init and declares two
 * logon parameters, a host id defaulting to 9 and an empty host version, which Login reads from
 * args in that order.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using JalvaDor.OMS.MBTrading;

namespace CynoNo.Trade
{
    [Export(typeof(Module))]
    public class FusionMBTrading : Fusion
    {
        public override bool Init()
        {
            oms_module = new OmsMBTrading();
            return true;
        }

        public override bool Free()
        {
            return true;
        }

        public override IEnumerable<LogonParameter> LogonParameters
        {
            get
            {
                yield return new LogonParameter("Host ID", typeof (int), 9);
                yield return new LogonParameter("Host Version", typeof (string), "");
            }
        }
    }
}
