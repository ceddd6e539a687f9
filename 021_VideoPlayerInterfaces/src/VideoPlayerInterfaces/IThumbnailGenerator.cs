/*
 * Declares a loader that turns a file path into an IntPtr thumbnail handle.
 */
using System;

namespace VideoPlayerInterfaces
{
	public interface IThumbnailGenerator
	{
		IntPtr LoadThumbnail(string filePath);
	}
}
