/*
 * log4j appender contract: the appender is named, given a Layout, fed one LoggingEvent per
 * doAppend call, then closed.
 */
namespace org.apache.log4j
{
	public interface Appender
	{
		
		void close();

		void doAppend(org.apache.log4j.spi.LoggingEvent le);

		string getName();

		void setLayout(Layout l);

		Layout getLayout();

		void setName(string str);
	}
}
