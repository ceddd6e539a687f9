using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for order positions collection.
	[Guid("AD195892-60DE-4206-BFDF-C8020512EC19")]
	[ComImport()]
	[TypeLibType(4160)]
	public interface IMiroliaPositions : IEnumerable
	{
		// Retrieve specified section object based on specified account & symbol
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaPosition Find([MarshalAs(UnmanagedType.Interface), In]MiroliaAccount pAcct, [MarshalAs(UnmanagedType.BStr), In]string bstrSymbol);
		// Method CloseAll - immediately close all positions for specified account
		[DispId(5)]
		void CloseAll([MarshalAs(UnmanagedType.Interface), In]MiroliaAccount pAcct);
		//  Retrieve the IEnumerator interface pointer 
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
		// Lock multithreaded list until next unlock
		[DispId(208)]
		void LockItems();
		// Unlock multithreaded list
		[DispId(209)]
		void UnlockItems();
		// Method CancelAndClose - immediately cancel any open orders, then close all positions for specified account
		[DispId(6)]
		void CancelAndClose([MarshalAs(UnmanagedType.Interface), In]MiroliaAccount pAcct);
	}
}
