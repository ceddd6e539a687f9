using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for position strategy groups collection.
	[TypeLibType(4160)]
	[Guid("F0C57064-A8D5-4B46-BA18-D010E582A764")]
	[ComImport()]
	public interface IMiroliaPositionStrategyGroups : IEnumerable
	{
		//  Retrieve the IEnumerator interface pointer 
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		IEnumerator GetEnumerator();
		// Lock multithreaded list until next unlock
		[DispId(208)]
		void LockItems();
		// Unlock multithreaded list
		[DispId(209)]
		void UnlockItems();
		// Retrieve specified section object based on specified symbol
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaPositionStrategyGroup FindBySymbol([MarshalAs(UnmanagedType.BStr), In]string bstrSymbol);
	}
}
