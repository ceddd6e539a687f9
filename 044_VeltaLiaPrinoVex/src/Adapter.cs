#region Using declarations
using System;
using System.Collections;
using System.IO;
using VeltaLia.Adapter;
using VeltaLia.Cbi;
using VeltaLia.Data;
#endregion

namespace VeltaLia.PrinoVex
{
	/// <summary>
	/// This adapter bridges the FIX API to VeltaLia
	/// </summary>
	public sealed class Adapter : IAdapter, IOrder, IOrderChange, IMarketData, IMarketDepth
	{
		#region Internal Delegates

		internal delegate void Process(object param);

		#endregion
		#region Private Fields

		internal Hashtable account2Executions = new Hashtable();

		/// <summary>
		/// Our logic API
		/// </summary>
		private FixApi api;

		/// <summary>
		/// Our parent VeltaLia.Cbi.Connection
		/// </summary>
		internal Connection connection;

		/// <summary>
		/// Relative path to order and session log files
		/// </summary>
		internal string fixFolder = "";

		#endregion

		#region Constructor

		/// <summary>
		/// Adapter constructor
		/// </summary>
		/// <param name="connection"></param>
		internal Adapter(Connection connection)
		{
			this.connection = connection;
			fixFolder = Path.Combine("PrinoVex", connection.Options.Name);
			api = new FixApi(this);
		}

		#endregion
		#region IOrder, IOrderChange, IMarketData, IMarketDepth implementation

		/// <summary>
		/// Cancels a submitted order
		/// </summary>
		/// <param name="order">VeltaLia.Cbi.Order instance to cancel</param>
		public void Cancel(Order order)
		{
			string error = api.Cancel(order);
			if (error != null)
				OnOrderStatus(order, ErrorCode.UnableToCancelOrder, error, order.OrderId, order.LimitPrice, order.StopPrice, order.Quantity, order.AvgFillPrice, order.Filled, OrderState.Working, DateTime.Now);
		}

		/// <summary>
		/// Changes an existing order
		/// </summary>
		/// <param name="order">VeltaLia.Cbi.Order instance to change</param>
		public void Change(Order order)
		{
			string error = api.CancelReplace(order);
			if (error != null)
				OnOrderStatus(order, ErrorCode.UnableToChangeOrder, error, order.OrderId, order.LimitPrice, order.StopPrice, order.Quantity, order.AvgFillPrice, order.Filled, OrderState.Working, DateTime.Now);
		}

		/// <summary>
		/// Main Adapter entry point. Called by the application after an instance of IAdapter has been created
		/// </summary>
		public void Connect()
		{
			string error = api.Connect((PrinoVexOptions)connection.Options);
			if (error != null)
				OnConnectionStatusChanged(ConnectionStatus.Disconnected, ConnectionStatus.Disconnected, ErrorCode.LogOnFailed, error);
		}

		/// <summary>
		/// Called by the application when a disconnect should take place (when the user closes Control Center for instance)
		/// </summary>
		public void Disconnect()
		{
			api.Disconnect(null);
		}

		/// <summary>
		/// Called by the application to sync symbol information with this adapter
		/// </summary>
		/// <param name="instrumentTemplate">VeltaLia.Cbi.Instrument instance to retrieve symbol information for</param>
		public void InstrumentLookup(Instrument instrumentTemplate)
		{
			api.SymbolLookup(instrumentTemplate.MasterInstrument.Name, instrumentTemplate.Exchange, instrumentTemplate.MasterInstrument.InstrumentType, instrumentTemplate.Expiry);
		}

		/// <summary>
		/// Called by FixApi when fix session status has changed
		/// </summary>
		internal void OnConnectionStatusChanged(ConnectionStatus status, ConnectionStatus priceStatus, ErrorCode err, string errMsg)
		{
			connection.ProcessConnectionStatus(status, priceStatus, err, errMsg);
		}

		/// <summary>
		/// Called by FixApi when execution data has been updated in the native API (and after VeltaLia pulls it)
		/// </summary>
		/// <param name="account">VeltaLia.Cbi.Account instance the execution relates to</param>
		/// <param name="instrument">VeltaLia.Cbi.Instrument instance the execution relates to</param>
		/// <param name="executionId">Native execution ID</param>
		/// <param name="exchange">VeltaLia.Cbi.Exchange the execution relates to</param>
		/// <param name="marketPosition">VeltaLia.Cbi.MarketPosition the execution resulted in</param>
		/// <param name="orderId">Native order ID that resulted in the execution</param>
		/// <param name="quantity">Filled quantity</param>
		/// <param name="price">Filled price</param>
		/// <param name="time">Time of execution</param>
		internal void OnExecutionUpdate(Account account, Instrument instrument, string executionId, Exchange exchange, MarketPosition marketPosition, string orderId, int quantity, double price, DateTime time)
		{
			lock (account2Executions)
			{
				ArrayList executions = (ArrayList)account2Executions[account];
				if (executions == null)
					account2Executions[account] = executions = new ArrayList();
				if (executions.Contains(executionId))
					return;
				executions.Add(executionId);
			}
			connection.ProcessExecution(account, instrument, executionId, exchange, marketPosition, orderId, quantity, price, time);
		}

		/// <summary>
		/// Called by FixApi when market data has been updated in the native API (and after VeltaLia pulls it)
		/// </summary>
		/// <param name="instrument">VeltaLia.Cbi.Instrument instance the market data update relates to</param>
		/// <param name="marketDataType">VeltaLia.Data.MarketData type</param>
		/// <param name="price">Price associated with the update</param>
		/// <param name="volume">Volume associated with the update</param>
		/// <param name="time">Time of the update</param>
		internal void OnMarketData(Instrument instrument, MarketDataType marketDataType, double price, int volume, DateTime time)
		{
			connection.ProcessMarketData(instrument, marketDataType, price, volume, time);
		}

		/// <summary>
		/// Called by FixApi when market depth has been updated in the native API (and after VeltaLia pulls it)
		/// </summary>
		/// <param name="instrument">VeltaLia.Cbi.Instrument instance the market data update relates to</param>
		/// <param name="marketDataType">VeltaLia.Data.MarketData type</param>
		/// <param name="position">Depth level the update took place against</param>
		/// <param name="operation">How did the update take place (insert, update, or delete)</param>
		/// <param name="price">Price associated with the update</param>
		/// <param name="volume">Volume associated with the update</param>
		/// <param name="time">Time of the update</param>
		internal void OnMarketDepth(Instrument instrument, MarketDataType marketDataType, int position, Operation operation, double price, int volume, DateTime time)
		{
			connection.ProcessMarketDepth(instrument, marketDataType, position, operation, price, volume, time);
		}

		/// <summary>
		/// Called by FixApi when order status has changed (and after VeltaLia pulls it)
		/// </summary>
		internal void OnOrderStatus(Order order, ErrorCode errorCode, string nativeError, string orderId, double limitPrice, double stopPrice, int quantity, double avgFillPrice, int filled, OrderState orderState, DateTime time)
		{
			connection.ProcessOrderStatus(order, errorCode, nativeError, orderId, limitPrice, stopPrice, quantity, avgFillPrice, filled, orderState, time);
		}

		/// <summary>
		/// Called by FixApi when position information has been updated in the native API (and after VeltaLia pulls it)
		/// </summary>
		/// <param name="account">VeltaLia.Cbi.Account instance the position update relates to</param>
		/// <param name="instrument">VeltaLia.Cbi.Instrument instance the position update relates to</param>
		/// <param name="marketPosition">The updated market position</param>
		/// <param name="quantity">The updated quantity</param>
		/// <param name="currency">The currency of the position</param>
		/// <param name="avgPrice">The updated average price</param>
		internal void OnPositionUpdate(Account account, Instrument instrument, MarketPosition marketPosition, int quantity, Currency currency, double avgPrice)
		{
			connection.ProcessPosition(account, instrument, marketPosition, quantity, currency, avgPrice);
		}

		/// <summary>
		/// Called on a fixed time interval according to the Adapter interval heartbeat specified in VeltaLia
		/// </summary>
		/// <param name="apiTime"></param>
		internal void OnTimerEvent(DateTime apiTime)
		{
		}

		/// <summary>
		/// Called by the application after a user manually remaps an order to a position. Applicable to multi-broker platforms with netting order management
		/// </summary>
		/// <param name="oldOrder">VeltaLia.Cbi.Order instance representing the old mapping</param>
		/// <param name="newOrder">VeltaLia.Cbi.Order instance representing the new mapping</param>
		public void Remap(Order oldOrder, Order newOrder)
		{
			newOrder.OrderId = oldOrder.OrderId;
			foreach (DictionaryEntry value in oldOrder.Values)
				newOrder.Values[value.Key] = value.Value;
		}

		/// <summary>
		/// Submits a new order
		/// </summary>
		/// <param name="order">VeltaLia.Cbi.Order instance to submit</param>
		public void Submit(Order order)
		{
			string error = api.Submit(order);
			if (error != null)
				OnOrderStatus(order, ErrorCode.UnableToSubmitOrder, error, "", order.LimitPrice, order.StopPrice, order.Quantity, 0, 0, OrderState.Rejected, DateTime.Now);
		}

		/// <summary>
		/// Called when the application has a request for market data
		/// </summary>
		/// <param name="marketData">VeltaLia.Data.MarketData instance representing the requested market data</param>
		public void Subscribe(MarketData marketData)
		{
			if (!api.SubscribeMarketData(marketData.Instrument))
				connection.ProcessMessage("Unable to subscribe to market data of " + marketData.Instrument.FullName);
		}

		/// <summary>
		/// Called when the application no longer needs a specified market data
		/// </summary>
		/// <param name="marketData">VeltaLia.Data.MarketData instance representing the market data which is no longer needed</param>
		public void Unsubscribe(MarketData marketData)
		{
			api.UnsubscribeMarketData(marketData.Instrument);
		}

		/// <summary>
		/// Called when the application has a request for market depth
		/// </summary>
		/// <param name="marketDepth">VeltaLia.Data.MarketDepth instance representing the requested market depth</param>
		public void Subscribe(MarketDepth marketDepth)
		{
			if (!api.SubscribeMarketDepth(marketDepth.Instrument))
				connection.ProcessMessage("Unable to subscribe to market depth of " + marketDepth.Instrument.FullName);
		}

		/// <summary>
		/// Called when the application no longer needs a specified market depth
		/// </summary>
		/// <param name="marketDepth">VeltaLia.Data.MarketDepth instance representing the market depth which is no longer needed</param>
		public void Unsubscribe(MarketDepth marketDepth)
		{
			api.UnsubscribeMarketDepth(marketDepth.Instrument);
		}

		#endregion
	}
}
