/*
 * Value record pairing a name string with a value string, plus a copy constructor.
 */
namespace RUISDK_5_3_0
{
	public struct RUINameValuePair
	{
		public string name;
		public string value;

		public RUINameValuePair(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public RUINameValuePair(RUINameValuePair o)
		{
			name = o.name;
			value = o.value;
		}
	}
}
