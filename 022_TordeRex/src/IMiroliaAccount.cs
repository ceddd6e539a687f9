using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface transactional object for account
	[GuidAttribute("2A3CFC55-EA4E-4E72-97E6-A8B02723608D")]
	[ComImport()]
	[TypeLibType(4160)]
	public interface IMiroliaAccount
	{
		// Cancels submitted today.  
		// lIndex - 0 to retrieve count of all cancels submitted today, 1 to N to retrieve each individual amount.
		[DispId(11)]
		int get_CancelsToday([In]int lIndex);
		// Shares submitted today.  
		// lIndex - 0 to retrieve count of all shares submitted today, 1 to N to retrieve each individual amount.
		[DispId(12)]
		int get_SharesToday([In]int lIndex);
		// Determine whether this account is an omnibus account.
		[DispId(25)]
		bool IsOmnibusAccount();
		// Load anything that needs to be loaded.
		[DispId(26)]
		void Load();
		// Determine whether permed quantity is positive for symbol (Applicable only to certain accounts/markets).
		[DispId(35)]
		bool IsPermedForSymbol([MarshalAs(UnmanagedType.BStr), In]string bstrSymbol);
		// Check if account is "DEMO"
		[DispId(38)]
		bool IsDemoAccount();
		// Retrieves current buying power in terms of money
		[DispId(42)]
		double GetSymbolBuyingPower([MarshalAs(UnmanagedType.BStr), In]string bstrSymbol);
		// Retrieve buying power in terms of quantity based on symbol and price
		[DispId(43)]
		int GetSymbolBuyingPowerQuantity([MarshalAs(UnmanagedType.BStr), In]string bstrSymbol, double dPrice);
	}
}
