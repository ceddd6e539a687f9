/*
 * Event arguments carrying a settable VideoPlayerError code to Error event handlers.
 */
using System;

namespace VideoPlayerInterfaces
{
	public class VideoPlayerErrorEventArgs : EventArgs
	{
		public VideoPlayerError Error { get; set; }
	}
}
