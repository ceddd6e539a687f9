/*
 * The "iphs://" session: a polling session whose requests and responses are encrypted with the key the
 * secure requester negotiates with the gateway.
 */
namespace solbenia.api.impl.iphs
{
	public class SessionImpl : global::solbenia.api.impl.SyncSession
	{
		public SessionImpl(string url, global::common.util.rif.http.HttpTransportFactory transport_factory)
			: base(new global::common.util.rif.http.SecureHttpRequester(url, transport_factory, global::solbenia.api.impl.PublicApiStorables.getInstance()))
		{
		}
	}
}
