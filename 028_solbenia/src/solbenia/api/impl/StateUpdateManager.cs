/*
 * A single RMI call that returns a StateUpdates object and may throw RemoteException.
 */
namespace solbenia.api.impl
{
	public interface StateUpdateManager
	{
		
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        StateUpdates getStateUpdates();
	}
}
