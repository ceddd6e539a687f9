/*
 * Lists the codes that VideoPlayerErrorEventArgs carries to Error handlers.
 */
namespace VideoPlayerInterfaces
{
	public enum VideoPlayerError
	{
		None,
		InvalidDimensions,
		InvalidMediaType,
		Unknown
	}
}
