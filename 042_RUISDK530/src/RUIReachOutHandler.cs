/*
 * Abstract contract for displaying a sized, positioned message, closing it, and reporting
 * readiness for another.
 */
namespace RUISDK_5_3_0
{
	public abstract class RUIReachOutHandler
	{
		public RUIReachOutHandler()
		{
		}
		public abstract void Handle(string width, string height, int position, string message);
		public abstract void Close();
		public abstract int GetReadyForNext();
		~RUIReachOutHandler()
		{
		}
	}
}
