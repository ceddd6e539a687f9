/*
 * Server-side login entry points that return a LoginContext, the same type
 * Session.start(LoginRequest) returns; logout takes no arguments. The two-string overload is
 * obsolete, while the LoginRequest and five-argument forms are not.
 */
using System;

namespace solbenia.api.impl
{
	public interface SessionManager
	{
		
		[IKVM.Attributes.Throws(new string[] { "solbenia.api.LoginException", "java.rmi.RemoteException" })]
        LoginContext login(LoginRequest p0);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        void logout();
		
		[Obsolete]
        [IKVM.Attributes.Throws(new string[] { "solbenia.api.LoginException", "java.rmi.RemoteException" })]
        LoginContext login(string p0, string p1);
		
		[IKVM.Attributes.Throws(new string[] { "solbenia.api.LoginException", "java.rmi.RemoteException" })]
        LoginContext login(string p0, string p1, int p2, string p3, string p4);
	}
}
