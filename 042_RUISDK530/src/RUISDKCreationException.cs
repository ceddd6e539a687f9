/*
 * Serializable exception for toolkit creation failure that carries only a message.
 */
using System;

namespace RUISDK_5_3_0
{
	[Serializable]
	public class RUISDKCreationException : Exception
	{
		public RUISDKCreationException(String message) : base(message) { }
	}
}
