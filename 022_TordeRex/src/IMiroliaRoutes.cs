using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for basic Routes collection with IEnumerable
	[Guid("A6049C98-6E53-4911-8B99-5B10C34563B9")]
	[ComImport()]
	[TypeLibType(4160)]
	public interface IMiroliaRoutes : IEnumerable
	{
		//  Find 
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaRoute Find([MarshalAs(UnmanagedType.BStr), In]string bstrName);
		//  Retrieve the IEnumerator interface pointer for Routes collection
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
		// Lock multithreaded list until next unlock
		[DispId(208)]
		void LockItems();
		// Unlock multithreaded list
		[DispId(209)]
		void UnlockItems();
	}
}
