/*
 * Exported through MEF as a Module, it creates the broker order-system module on Init. On Login it
 * wraps the single extra argument in a HostWindow and passes the login through; a wrong argument
 * count returns false, and any exception returns false with its message stored in error.
 */
using System;
using System.ComponentModel.Composition;
using JalvaDor.OMS.Interface;
using JalvaDor.OMS.IB;
// ReSharper disable CheckNamespace
namespace CynoNo.Trade
// ReSharper restore CheckNamespace
{
    [Export(typeof(Module))]
    public class FusionIB : Fusion
    {
        public override bool Init()
        {
            // Login uses the module created here, so Init must run first.
            oms_module = new OmsIB();
            return true;
        }
        public override bool Free()
        {
            return true;
        }
        public override bool Login(string username, string password, params object[] args)
        {
            try
            {
                if (args.Length != 1)
                {
                    return false;
                }
                HostWindow hostWindow = new HostWindow(args[0]);
                return oms_module.Login(username, password, hostWindow);
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }
    }
}
