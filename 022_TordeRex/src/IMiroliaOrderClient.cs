using System;
using System.Runtime.InteropServices;
namespace TordeRex
{
	// OrderClient interface
	[TypeLibType(4160)]
	[Guid("7B62962A-5706-438E-8D61-CF0E257E1C3E")]
	[ComImport()]
	public interface IMiroliaOrderClient
	{
		//  Connect() method
		[DispId(1)]
		void Connect();
		//  Disconnect() method
		[DispId(2)]
		void Disconnect();
		//  Submit() method
		[DispId(3)]
		bool Submit([In]int lBuySell, int lVolume, [MarshalAs(UnmanagedType.BStr), In]string bstrSymbol, double dPrice, double dStopPrice, int lTif, int lCapacity, int lOrdType, int lVolType, int lDisplayQty, [MarshalAs(UnmanagedType.Interface), In]MiroliaAccount pAcct, [MarshalAs(UnmanagedType.BStr), In]string bstrMarket, [MarshalAs(UnmanagedType.BStr), In]string bstrPrefMMID, double dPriceOther, double dPriceOther2, System.DateTime timeActivate, System.DateTime timeExpire, int lExpMonth, int lExpYear, double dStrikePrice, [MarshalAs(UnmanagedType.BStr), In]string bstrCondSymbol, int lCondType, double dCondPrice, int lGroupType, [MarshalAs(UnmanagedType.BStr), In]string bstrGroupID, bool bManuallyPlaced, [MarshalAs(UnmanagedType.BStr), In, Out]ref string pbstrRetMsg);
		//  Cancel() method
		[DispId(4)]
		bool Cancel([MarshalAs(UnmanagedType.BStr), In]string bstrOrdNum, [MarshalAs(UnmanagedType.BStr), In, Out]ref string pbstrRetMsg);
		//  Replace() method
		[DispId(5)]
		bool Replace([MarshalAs(UnmanagedType.BStr), In]string bstrOrdNum, int lQuantity, int lDisplayQty, int lOrdType, int lTif, double dPrice, double dStopPrice, double dPriceOther, double dPriceOther2, int lCondType, double dCondPrice, bool bManuallyPlaced, [MarshalAs(UnmanagedType.BStr), In, Out]ref string pbstrRetMsg);
		//  IsConnected() method.
		[DispId(6)]
		bool IsConnected();
		//   GotInitialLogonSucceed() method.
		[DispId(17)]
		bool GotInitialLogonSucceed();
		// SubmitStrategy() method.  A valid substrategy has at least two legs.
		[DispId(21)]
		bool SubmitStrategy([In]int lOpenClose, int lVolume, [MarshalAs(UnmanagedType.BStr), In]string bstrUnderlier, double dPrice, int lTif, int lCapacity, int lOrdType, int lVolType, [MarshalAs(UnmanagedType.Interface), In]MiroliaAccount pAcct, [MarshalAs(UnmanagedType.BStr), In]string bstrMarket, [MarshalAs(UnmanagedType.BStr), In]string bstrCondSymbol, int lCondType, double dCondPrice, System.DateTime timeActivate, [MarshalAs(UnmanagedType.Interface), In]MiroliaSubmitStrategyLegs pLegs, [MarshalAs(UnmanagedType.BStr), In, Out]ref string pbstrRetMsg);
	}
}
