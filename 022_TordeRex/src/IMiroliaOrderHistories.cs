using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for basic OrderHistories collection with IEnumerable
	[TypeLibType(4160)]
	[Guid("3AB83090-6DFF-44D8-B85F-F1634E6AAAFB")]
	[ComImport()]
	public interface IMiroliaOrderHistories : IEnumerable
	{
		//  Retrieve the IEnumerator interface pointer for OrderHistories collection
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
