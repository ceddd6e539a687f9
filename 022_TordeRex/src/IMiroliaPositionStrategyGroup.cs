using System;
using System.Runtime.InteropServices;
namespace TordeRex
{
	//  Dual interface for position strategy group.
	[TypeLibType(4160)]
	[Guid("F0C57064-A8D5-4B46-BA18-D010E582A767")]
	[ComImport()]
	public interface IMiroliaPositionStrategyGroup
	{
		// Lock multithreaded list until next unlock
		[DispId(208)]
		void LockItems();
		// Unlock multithreaded list
		[DispId(209)]
		void UnlockItems();
		// Retrieve specified section object based on specified symbol
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MiroliaPositionStrategyLeg FindByLegSymbol([MarshalAs(UnmanagedType.BStr), In]string bstrSymbol);
	}
}
