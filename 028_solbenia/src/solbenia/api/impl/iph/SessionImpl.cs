/*
 * The "iph://" session: a polling session whose requests go in clear over HTTP.
 */
namespace solbenia.api.impl.iph
{
	public class SessionImpl : global::solbenia.api.impl.SyncSession
	{
		public SessionImpl(string url, global::common.util.rif.http.HttpTransportFactory transport_factory)
			: base(new global::common.util.rif.http.HttpRequester(url, transport_factory, global::solbenia.api.impl.PublicApiStorables.getInstance()))
		{
		}
	}
}
