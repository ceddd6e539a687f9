/*
 * Plugs the TDAmeritrade order manager into the Fusion trade module, exported through MEF as a
 * Module, and asks for a single Source ID string at logon.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using JalvaDor.OMS.TDAmeritrade;

namespace CynoNo.Trade
{
    [Export(typeof(Module))]
    public class FusionTDAmeritrade : Fusion
    {
        public override bool Init()
        {
            oms_module = new OmsTDAmeritrade();
            return true;
        }

        public override IEnumerable<LogonParameter> LogonParameters
        {
            get { yield return new LogonParameter("Source ID", typeof(string), ""); }
        }
    }
}
