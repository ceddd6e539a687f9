/*
 * A list box that shows the text of the item under the mouse as a tooltip. The tooltip text is
 * reset only when the pointer moves onto a different item.
 */
using System.Windows;
using System.Windows.Forms;

namespace QuickFix
{
	/// <summary>
	/// Summary description for ToolTipListBox.
	/// </summary>
	public class ToolTipListBox : System.Windows.Forms.ListBox
	{
		System.Windows.Forms.ToolTip tp = new System.Windows.Forms.ToolTip();
		/// <summary>
		/// Starts at -1 so the first item hovered always counts as a change.
		/// </summary>
		private int LastIndex = -1;

		public ToolTipListBox()
		{
			tp.InitialDelay = 500;
			tp.ReshowDelay = 500;
			tp.AutoPopDelay = 3000;
			tp.Active = true;
		}
		
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			int currIndex = this.IndexFromPoint(e.X, e.Y);
			
			// IndexFromPoint returns -1 over empty space. In that case the previous tip and index
			// are left as they are.
			if (currIndex != -1 && this.LastIndex != currIndex)
			{
				string tipMessage = this.Items[currIndex].ToString();
				tp.SetToolTip(this, tipMessage);
				LastIndex = currIndex;
			}
			base.OnMouseMove(e);
		}
		
	}
}
