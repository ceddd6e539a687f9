using System;
using System.Runtime.InteropServices;

namespace RUISDK_5_3_0
{
	/// <summary>
	/// Status the SDK's exports return; zero is success.
	/// </summary>
	public enum RUIResult
	{
		RUI_RESULT_OK = 0,
		RUI_RESULT_ERROR = 1,
		RUI_RESULT_INVALID_PARAMETER = 2,
		RUI_RESULT_INVALID_STATE = 3,
		RUI_RESULT_NO_CONFIG = 4,
		RUI_RESULT_NOT_STARTED = 5,
		RUI_RESULT_LICENSE_INVALID = 6,
	}

	/// <summary>
	/// The SDK instance's life cycle as GetState reports it.
	/// </summary>
	public enum RUIState
	{
		RUI_STATE_CREATED = 0,
		RUI_STATE_CONFIG_CREATED = 1,
		RUI_STATE_STARTED = 2,
		RUI_STATE_STOPPED = 3,
		RUI_STATE_OPTED_OUT = 4,
	}

	/// <summary>
	/// The reach-out callbacks the native SDK calls (set by SetReachOutHandler).
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void RUIReachOutHandlerDelegate(IntPtr arg, IntPtr width, IntPtr height, int position, IntPtr message);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void RUIReachOutCloserDelegate(IntPtr arg);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int RUIReachOutGetReadyForNextDelegate(IntPtr arg);
}
