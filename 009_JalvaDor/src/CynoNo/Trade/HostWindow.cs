/*
 * Wraps one form object so the data feed can host its ActiveX control on it; the constructor casts
 * the same object to both Form and Control, so anything that is not a Form throws
 * InvalidCastException.
 */
using System.Windows.Forms;
using JalvaDor.OMS.Interface;
// ReSharper disable CheckNamespace
namespace CynoNo.Trade
// ReSharper restore CheckNamespace
{
    public class HostWindow : IWinFormAble
    {
        private readonly Form       form;
        private readonly Control    control;
        public HostWindow(object frm)
        {
            form    = (Form) frm;
            control = (Control) frm;
        }
        #region IWinFormAble Members
        public Form HostForm
        {
            get { return form; }
        }
        public Control HostControl
        {
            get { return control; }
        }
        #endregion
    }
}
