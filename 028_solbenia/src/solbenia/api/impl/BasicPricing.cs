/*
 * Gets pricing data from the trading server through the shared Requester: live quotes, recent
 * ticks per instrument, candle history, rendered charts and fundamentals. Quote results, including
 * each tick array in the tick map, pass through this instance's QuoteSymbolProcessor before they
 * are returned, while candles, charts and fundamentals do not. listQuotes, listLastTicks and
 * listCandleHistory follow one pattern: build a request, pass it to makeRequest, and read the
 * response. They return its data on type 0, rethrow the exception it carries on -1, and report any
 * other type. Quote update listeners are not kept here but forwarded to the QuoteEventsProvider
 * given to the constructor.
 */
using IKVM.Attributes;
using ikvm.@internal;
using Candle = solbenia.api.Candle;
using Fundamental = solbenia.api.Fundamental;
using Indicator = solbenia.api.Indicator;
using Pricing = solbenia.api.Pricing;
using Quote = solbenia.api.Quote;
using QuoteUpdateListener = solbenia.api.QuoteUpdateListener;
using Requester = common.util.rif.Requester;
using Request=common.util.rif.Request;
using Response=common.util.rif.Response;
using Arrays = com.talviren.util.Arrays;
using Validate = com.talviren.util.Validate;
using Category = org.apache.log4j.Category;
using Hashtable = java.util.Hashtable;
namespace solbenia.api.impl
{
	
	
	
	
	[Implements(new System.String[]{"solbenia.api.Pricing"})]
	[Modifiers(Modifiers.Synchronized)]
	internal sealed class BasicPricing:BusinessApiBase, QuoteEventsProvider, Pricing
	{
		[    LineNumberTable(new byte[]{    159, 173, 105, 103, 
107})]
		internal BasicPricing(Requester requester, QuoteEventsProvider quote_events_provider):    base(requester)
		{
			// The provider is stored as given, and every listener add or remove call is forwarded
			// to it.
			this.quote_events_provider = quote_events_provider;

			quote_symbol_processor = new QuoteSymbolProcessor();
		}
		
		[LineNumberTable(25)]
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

				// A missing class is rethrown as NoClassDefFoundError carrying the same message.
				throw new java.lang.NoClassDefFoundError(msg);
			}

			return result;
		}
		
		[LineNumberTable(new byte[]{159, 179, 143, 118, 103, 109, 103, 103, 102, 178, 127, 58, 103, 151, 159, 26, 98, 110, 98})]
		[Throws(new System.String[]{"java.rmi.RemoteException"})]
		public Quote[] listQuotes()
		{
			log.debug("listQuotes()");
			try
			{
				Request request = rfactory.createRequest(ServerAPI.LIST_QUOTES, NO_ARGS);
				BlockingResponseHandler listener = new BlockingResponseHandler(this);
				requestor.makeRequest(request, listener);
				Response response = listener.getResponse();
				int responseType = response.getResponseType();
				if (responseType == 0) {
					// The data is cast straight to Quote[], and the caller receives the array that
					// setSymbolForQuotes returns.
					Quote[] quotes = (Quote[])response.getResponseData();
					return quote_symbol_processor.setSymbolForQuotes(quotes);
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
		
		[LineNumberTable(new byte[]{12, 111, 191, 41, 107, 152, 159, 10, 103, 109, 103, 103, 102, 178, 117, 
115, 110, 98, 127, 47, 103, 151, 159, 26, 98, 110, 98})]
		[Throws(new System.String[]{"java.rmi.RemoteException"})]
		public Hashtable listLastTicks(int[] instrument_ids, int max_count)
		{
			// The message is built only when debug logging is on, because it formats the whole id
			// array.
			if (log.isDebugEnabled())
			{
				log.debug(new java.lang.StringBuffer().append("listLastTicks(").append(Arrays.toString(instrument_ids)).append(", ").append(max_count).append(")").toString());
			}
			// Both checks run before any request is sent, and a max_count of 0 passes while a
			// negative one is rejected.
			Validate.notNull(instrument_ids, "instrument_ids is null");
			Validate.isTrue(max_count >= 0, "max_count is negative");
			try
			{
				// max_count is boxed as java.lang.Integer so the argument array holds only
				// objects, and the id array is sent as is.
				Request request = rfactory.createRequest(ServerAPI.LIST_LAST_TICKS, new System.Object[]{instrument_ids, new java.lang.Integer(max_count)});
				
				BlockingResponseHandler listener = new BlockingResponseHandler(this);
				requestor.makeRequest(request, listener);
				Response response = listener.getResponse();
				int responseType = response.getResponseType();
				if (responseType == 0) {
					// Every value in the map gets its symbols set before the map itself is
					// returned, and the processor's return value is not used.
					Hashtable result_map = (Hashtable)response.getResponseData();
					{
						java.util.Enumeration enumeration = result_map.elements();
						while (enumeration.hasMoreElements())
						{
							// A value of any other type makes this cast throw
							// InvalidCastException, which neither catch block below handles.
							Quote[] quote_array = (Quote[])enumeration.nextElement();
							quote_symbol_processor.setSymbolForQuotes(quote_array);
						}
					}
					return result_map;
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
		
		[LineNumberTable(new byte[]{48, 111, 191, 106, 171, 191, 69, 103, 109, 103, 103, 134, 114, 127, 65, 103, 151, 159, 26, 98, 110, 98})]
		[Throws(new System.String[]{"java.rmi.RemoteException"})]
		public Candle[] listCandleHistory(int instrument_id, Candle.Type candle_type, long from, long to, int candle_count)
		{
			if (log.isDebugEnabled())
			{
				// from and to are logged as java.util.Date, which reads them as milliseconds since
				// the epoch.
				log.debug(new java.lang.StringBuffer().append("listCandleHistory(").append(instrument_id).append(", ").append((object)candle_type).append(", ").append((object)new java.util.Date(from)).append(", ").append((object)new java.util.Date(to)).append(", ").append(candle_count).append(")").toString());
			}
			// Only candle_type is checked, because the request sends its code() and would fail on
			// null.
			Validate.notNull(candle_type, "candle type is null");
			try
			{
				// The arguments go out in this order: instrument, type code, from, to, count, each
				// boxed in a Java wrapper.
				Request request = rfactory.createRequest(ServerAPI.LIST_CANDLE_HISTORY, new System.Object[]{new java.lang.Integer(instrument_id), new java.lang.Integer(candle_type.code()), new java.lang.Long(from), new java.lang.Long(to), new java.lang.Integer(candle_count)});
				BlockingResponseHandler listener = new BlockingResponseHandler(this);
				requestor.makeRequest(request, listener);
				Response response = listener.getResponse();
				int responseType = response.getResponseType();
				if (responseType == 0) {
					Candle[] candles = (Candle[]) response.getResponseData();
					// Null data on a successful response becomes an empty array, so a type 0 reply
					// never yields null here.
					return candles ?? new Candle[0];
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
		
		[LineNumberTable(131)]
		[Throws(new System.String[]{"java.rmi.RemoteException"})]
		public byte[] requestChart(int frame_width, int frame_height, int min_bar_width, int shift_from_right, int scale, Indicator indicator)
		{
			// The five chart settings are boxed in this order, followed by the indicator object,
			// and the reply is cast to byte[] with no symbol processing.
			return (byte[]) processRequest(ServerAPI.REQUEST_CHART, new System.Object[]{new java.lang.Integer(frame_width), new java.lang.Integer(frame_height), new java.lang.Integer(min_bar_width), new java.lang.Integer(shift_from_right), new java.lang.Integer(scale), indicator});
		}
		
		[LineNumberTable(143)]
		[Throws(new System.String[]{"java.rmi.RemoteException"})]
		public Fundamental[] listFundamentals()
		{
		    // The reply is cast to Fundamental[] and returned without symbol processing.
		    return (Fundamental[]) processRequest(ServerAPI.LIST_FUNDAMENTALS, NO_ARGS);
		}

		[LineNumberTable(new byte[]{97, 108})]
		public void  addQuoteUpdateListener(QuoteUpdateListener listener)
		{
			// Listeners are not held by this class, because the provider passed to the constructor
			// keeps them.
			quote_events_provider.addQuoteUpdateListener(listener);
		}
		
		[LineNumberTable(151)]
		public bool removeQuoteUpdateListener(QuoteUpdateListener listener)
		{
			// The provider's result is passed back unchanged.
			return quote_events_provider.removeQuoteUpdateListener(listener);
		}
		
		[LineNumberTable(25)]
		static BasicPricing()
		{
			// The class object is resolved once and cached in @class, then used to create the
			// shared log category before any instance exists.
			java.lang.Class tmp = (@class == null?(@class = forName("solbenia.api.impl.BasicPricing")):@class);
			{
				log = org.apache.log4j.Category.getInstance(tmp);
			}
		}

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private QuoteEventsProvider quote_events_provider;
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
		
		// The identity is created on the first call and reused afterwards, so every forName call
		// passes the same CallerID.
		private static CallerID CallerID_create()
		{
			if (__callerID == null)
				__callerID = new CallerIdentity();
			return __callerID;
		}
	}
}
