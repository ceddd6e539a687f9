/*
 * log4j option contract: set the options first, then call activateOptions to apply them.
 */
namespace org.apache.log4j.spi
{
	public interface OptionHandler
	{
		
		void activateOptions();

		string[] getOptionStrings();

		void setOption(string str1, string str2);
	}
}
