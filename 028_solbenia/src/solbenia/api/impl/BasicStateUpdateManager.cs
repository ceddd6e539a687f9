/*
 * Fetches account state updates from the trading server through the shared Requester, gives the
 * quotes inside them their symbols, and turns error responses and I/O or interrupt failures into
 * exceptions from the base class helpers. One log category is shared by the whole class and is
 * created once in the static constructor. That constructor resolves the class object through
 * forName, which uses a caller identity that is created lazily and then reused. Each instance owns
 * its own QuoteSymbolProcessor.
 */
using IKVM.Attributes;
using ikvm.@internal;
using Quote = solbenia.api.Quote;
using StateUpdates = solbenia.api.impl.StateUpdates;
using Requester = common.util.rif.Requester;
using Request=common.util.rif.Request;
using Response=common.util.rif.Response;
using Category = org.apache.log4j.Category;
namespace solbenia.api.impl
{
	
	
	[Implements(new System.String[]{"solbenia.api.impl.StateUpdateManager"})]
	[Modifiers(Modifiers.Synchronized)]
	internal sealed class BasicStateUpdateManager:BusinessApiBase, StateUpdateManager
	{
		[LineNumberTable(new byte[]{159, 168, 105, 107})]
		internal BasicStateUpdateManager(Requester requester):base(requester)
		{
			quote_symbol_processor = new QuoteSymbolProcessor();
		}
		
		[LineNumberTable(21)]
		internal static java.lang.Class forName(System.String className)
		{
			java.lang.Class result;
			try
			{
				result = java.lang.Class.forName(className, CallerID_create());
			}
			catch (java.lang.ClassNotFoundException e)
			{
				System.String msg = e.getMessage();
				// A missing class is rethrown as NoClassDefFoundError with the same message, so a
				// lookup failure in the static constructor surfaces as an error.
				throw new java.lang.NoClassDefFoundError(msg);
			}

			return result;
		}
		
		[LineNumberTable(new byte[]{159, 173, 143, 150, 103, 109, 103, 103, 102, 114, 105, 110, 127, 47, 103, 151, 159, 26, 98, 110, 98})]
		[Throws(new System.String[]{"java.rmi.RemoteException"})]
		public StateUpdates getStateUpdates()
		{
			log.debug("getStateUpdates()");
			try
			{
				// GET_STATE_UPDATES takes no arguments, so the shared NO_ARGS array is passed.
				Request request = rfactory.createRequest(ServerAPI.GET_STATE_UPDATES, NO_ARGS);
				BlockingResponseHandler listener = new BlockingResponseHandler(this);
				requestor.makeRequest(request, listener);
				Response response = listener.getResponse();
				int responseType = response.getResponseType();
				// Type 0 carries the StateUpdates as its data, -1 carries an exception that is
				// rethrown through serverError, and any other value goes to unknownResponseType.
				if (responseType == 0) {
					StateUpdates updates = (StateUpdates) response.getResponseData();
					Quote[] quotes = updates.quotes();
					// The value returned by setSymbolForQuotes is ignored here, unlike in
					// listQuotes, and the updates object itself is returned.
					quote_symbol_processor.setSymbolForQuotes(quotes);
					return updates;
				}
				else
				    if (responseType == -1)
				{
				    throw serverError((System.Exception) response.getResponseData());
				}
				else
				{
				    throw unknownResponseType(responseType);
				}
			}
			catch (java.io.IOException e)
			{
				throw ioException(e);
			}
			catch (java.lang.InterruptedException e)
			{
				throw threadInterrupted(e);
			}
		}
		
		[LineNumberTable(21)]
		static BasicStateUpdateManager()
		{
			// The class object is cached in @class on first use and then used to get the log
			// category, so log is set before any instance method runs.
			java.lang.Class tmp = (@class == null?(@class = forName("solbenia.api.impl.BasicStateUpdateManager")):@class);
			{
				log = org.apache.log4j.Category.getInstance(tmp);
			}
		}

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private QuoteSymbolProcessor quote_symbol_processor;
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Category log;
        private sealed class CallerIdentity : CallerID
        {
            internal CallerIdentity()
            {
            }
        }
		
        internal static java.lang.Class @class;
        private static CallerID __callerID;
		
		// The identity is created on the first call and reused on later calls.
		private static CallerID CallerID_create()
		{
			if (__callerID == null)
				__callerID = new CallerIdentity();
			return __callerID;
		}
	}
}
