/*
 * Empty form window with no controls; it only sets its size and caption.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CynoNo.Fusion.Studio
{
	public partial class FormCorrelation : DevExpress.XtraEditors.XtraForm
	{
		public FormCorrelation()
		{
			InitializeComponent();
		}
	}
}
