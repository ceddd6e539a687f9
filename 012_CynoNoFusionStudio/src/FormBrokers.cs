/*
 * Dialog that hosts the broker connection list; its Done button closes it with an OK dialog
 * result.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CynoNo.Core;

namespace CynoNo.Fusion.Studio
{
    public partial class FormBrokers : DevExpress.XtraEditors.XtraForm
    {
		public FormBrokers()
        {
            InitializeComponent();
		}

		private void buttonDone_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
    }
}
