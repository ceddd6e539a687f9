using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for basic Accounts collection with IEnumerable
	[ComImport()]
	[Guid("09E78339-1410-4CBA-BEE2-345A4927534B")]
	[TypeLibType(4160)]
	public interface IMiroliaAccounts : IEnumerable
	{
		// Retrieve specific account
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaAccount Find([MarshalAs(UnmanagedType.BStr), In]string bstrBank, [MarshalAs(UnmanagedType.BStr)]string bstrBranch, [MarshalAs(UnmanagedType.BStr)]string bstrCustomer, [MarshalAs(UnmanagedType.BStr)]string bstrAccount);
		// Retrieve specific account
		// bstrSemiDelimited - ":" delimited;  bank + ":" + branch + ":" + customer + ":" + account"
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaAccount FindBySemiDelimited([MarshalAs(UnmanagedType.BStr), In]string bstrSemiDelimited);
		// Trigger the Show Select Account dialog, returns the new  account once one has been selected by user
		[DispId(6)]
		bool ShowSelectAcctDlg([MarshalAs(UnmanagedType.Interface), In]MiroliaAccount pInitial, bool bInsertAllItem, [MarshalAs(UnmanagedType.Interface), Out]out MiroliaAccount pNewSel);
		//  Retrieve the IEnumerator interface pointer for Accounts collection
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		IEnumerator GetEnumerator();
		// Lock multithreaded list until next unlock
		[DispId(208)]
		void LockItems();
		// Unlock multithreaded list
		[DispId(209)]
		void UnlockItems();
		// Load all the accounts who have busydocs.
		[DispId(7)]
		void LoadAll();
		// Clear cache - reset state.
		[DispId(8)]
		void ClearCache();
	}
}
