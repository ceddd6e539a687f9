using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for basic OpenOrders collection with IEnumerable
	[TypeLibType(4160)]
	[Guid("2397E987-F7AC-4EF1-8959-93299079FEE9")]
	[ComImport()]
	public interface IMiroliaOpenOrders : IEnumerable
	{
		// Retrieve order by its token
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaOpenOrder FindByToken([MarshalAs(UnmanagedType.BStr), In]string bstrToken);
		// Retrieve specific order
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaOpenOrder FindByOrderNumber([MarshalAs(UnmanagedType.BStr), In]string bstrOrdNum);
		// Cancel all open orders given both account and symbol.
		[DispId(5)]
		void CancelAllByAcctSymbol([MarshalAs(UnmanagedType.Interface), In]MiroliaAccount pAcct, [MarshalAs(UnmanagedType.BStr), In]string bstrSymbol);
		// Cancel all open orders given account.
		[DispId(6)]
		void CancelAll([MarshalAs(UnmanagedType.Interface), In]MiroliaAccount pAcct);
		// Retrieve the most recent open order with the given account and symbol.
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaOpenOrder FindMostRecentByAcctSymbol([MarshalAs(UnmanagedType.Interface), In]MiroliaAccount pAcct, [MarshalAs(UnmanagedType.BStr), In]string bstrSymbol);
		//  Retrieve the IEnumerator interface pointer for OpenOrders collection
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		IEnumerator GetEnumerator();
		// Lock multithreaded list until next unlock
		[DispId(208)]
		void LockItems();
		// Unlock multithreaded list
		[DispId(209)]
		void UnlockItems();
	}
}
