using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for basic StrategyLegs collection with IEnumerable
	[GuidAttribute("F0C57064-A8D5-4B46-BA18-D010E582A772")]
	[ComImport()]
	[TypeLibType(4160)]
	public interface IMiroliaStrategyLegs : IEnumerable
	{
		// Return Enumerator object based on IEnumerable
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
		//  Lock the collection
		[DispId(208)]
		void LockItems();
		//  Unlock the collection
		[DispId(209)]
		void UnlockItems();
		// Find - locates record with given Symbol attribute value
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(4)]
		MiroliaStrategyLeg FindByLegSymbol([MarshalAs(UnmanagedType.BStr), In]string bstrSymbol);
		/// <summary>
		/// Find - locates the record with the given LegRefID attribute value, as FindByLegSymbol
		/// does for Symbol. DispId 5 must stay as it is, because late-bound callers dispatch by
		/// this number rather than by the method name.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaStrategyLeg FindByLegRefID([MarshalAs(UnmanagedType.BStr), In]string bstrLegRefID);
	}
}
