using System;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface transactional object for open order
	[TypeLibType(4160)]
	[Guid("B0A7492B-98C1-4A1C-BC62-F611EAFF97C6")]
	[ComImport()]
	public interface IMiroliaOpenOrder
	{
		// Change order.  Displays the order change dialog that uses the standard order profile business rules.
		[DispId(1)]
		void ShowChangeOrderDlg();
	}
}
