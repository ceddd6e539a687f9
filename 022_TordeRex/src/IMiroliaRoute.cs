using System;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for route object.
	[TypeLibType(4160)]
	[Guid("F3EB0BF8-D235-42B5-BBFD-85E6444A615C")]
	[ComImport()]
	public interface IMiroliaRoute
	{
		//  IsExchangeSupported
		[DispId(23)]
		bool IsExchangeSupported([MarshalAs(UnmanagedType.BStr), In]string bstrExchange);
		//  IsAllowableOrderType
		[DispId(24)]
		bool IsAllowableOrderType([In]int lOrdType);
		//  IsAllowableVolType
		[DispId(25)]
		bool IsAllowableVolType([In]int lVolType);
		//  IsAllowableTif
		[DispId(26)]
		bool IsAllowableTif([In]int lTif);
	}
}
