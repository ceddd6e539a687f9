using System;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for position object.
	[TypeLibType(4160)]
	[Guid("B12209AA-62AB-4D7B-95AF-80622717E4F3")]
	[ComImport()]
	public interface IMiroliaPosition
	{
		//  Action method - close position
		[DispId(13)]
		bool Close();
		//  Action method - close partial position quantity
		[DispId(14)]
		bool ClosePartial(int lQuantity);
		//  TypeLibFunc_NonBrowsable method - Retrieve closing confirmation dialog message.  Used internally by the UI.
		[DispId(15)]
		[TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
		bool GetClosingConfirmMsg([MarshalAs(UnmanagedType.BStr), Out]out string bstrConfirmMsg);
		// Triggers the close partial position dialog.
		[DispId(16)]
		void ShowClosePartDlg();
		//  Action method - cancel any open orders and close position
		[DispId(20)]
		bool CancelAndClose();
	}
}
