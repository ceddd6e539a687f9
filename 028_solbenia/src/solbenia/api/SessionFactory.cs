using System;
using common.util.rif.http;
using com.talviren.util;

namespace solbenia.api
{

	public class SessionFactory
{
    
    public const String CLSID = "$Id: SessionFactory.java 332 2009-03-17 15:54:39Z jdoe $";

	public static Session getSession(String url)
	{
		Validate.notNull(url, "url is null");

		if (url.StartsWith(SessionFactory.SECURE_PROTOCOL_PREFIX))
		{
			return new solbenia.api.impl.iphs.SessionImpl(CorrectUrl(url), HttpTransportManager.getTransportFactory());
		}
		else if (url.StartsWith(SessionFactory.INSECURE_PROTOCOL_PREFIX))
		{
			return new solbenia.api.impl.iph.SessionImpl(CorrectUrl(url), HttpTransportManager.getTransportFactory());
		}
		else
		{
			// Any other scheme is rejected here, before CorrectUrl runs.
			throw new java.lang.IllegalArgumentException("malformed url " + url);
		}
	}

	private static String CorrectUrl(String str)
	{
		int idx = str.IndexOf(':');
		if (idx > 0)
		{
			String protocol = str.Substring(0, idx);
			return SessionFactory.HTTP_PROTOCOL + str.Substring(protocol.Length) + SessionFactory.HTTP_URI;
		}
		throw new java.lang.IllegalArgumentException("malformed url " + str);
	}

	private const String INSECURE_PROTOCOL_PREFIX = "iph://";

	private const String SECURE_PROTOCOL_PREFIX = "iphs://";

	private const String HTTP_URI = "/gateway/servlet/solbenia.gateway.HttpGateway";

	private const String HTTP_PROTOCOL = "http";
}
}
