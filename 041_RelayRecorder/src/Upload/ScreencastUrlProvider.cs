/*
 * Supplies a fixed API address, converting the stored string into a Uri on each request.
 */
using System;
using System.Net.Http;
using TechSmith.Net.Rest;

namespace RelayRecorder.Upload
{
	public class ScreencastUrlProvider : IRestApiUrlProvider
	{
		private string _url;

		public ScreencastUrlProvider(string url)
		{
			_url = url;
		}

		public Uri ProvideUrl()
		{
			return new Uri(_url);
		}
	}
}
