/*
 * Keeps the order book for FIX market data. MarketDepthRow holds one book entry: its price,
 * volume, entry id and side, plus a deleted flag. Its CompareTo lets List.Sort put the best price
 * first on each side. MarketDataStub ties one market data request id to its instrument and its ask
 * and bid ladders. FixApi fills these ladders from snapshot and incremental refreshes, and a row's
 * index in its ladder is the depth position reported to the platform.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using VeltaLia.Cbi;
using QuickFix;
#endregion

namespace VeltaLia.PrinoVex
{
	/// <summary>
	/// Represents a MarketDataIncrementalRefresh MDEntries and SecurityDefinition MarketDepthEntries Xpath [Repeating group]
	/// </summary>
	internal class MarketDepthRow : IComparable
	{
		#region Private Fields

		private bool deleted;
		private bool isAsk;
		private double price;
		private int volume;
		private string id;

		#endregion
		#region Constructor

		public MarketDepthRow(double price, int volume, bool deleted, bool isAsk, string id)
		{
			this.price = price;
			this.volume = volume;
			this.deleted = deleted;
			this.isAsk = isAsk;
			this.id = id;
		}

		#endregion
		#region Properties

		public bool Deleted
		{
			get { return deleted; }
			set { deleted = value; }
		}

		public double Price
		{
			get { return price; }
		}

		public int Volume
		{
			get { return volume; }
			set { volume = value; }
		}

		public string Id
		{
			get { return id; }
		}

		#endregion
		#region IComparable implementation

		/// <summary>
		/// The order depends only on this row's side flag, so both rows must come from the same
		/// ladder. For example, asks 101 and 100 sort to 100, 101, while bids 99 and 100 sort to
		/// 100, 99. An argument that is not a MarketDepthRow makes the cast throw.
		/// </summary>
		public int CompareTo(object obj)
		{
			// Asks best (lowest) first, bids best (highest) first
			MarketDepthRow other = (MarketDepthRow)obj;
			return isAsk ? price.CompareTo(other.price) : other.price.CompareTo(price);
		}

		#endregion
	}

	/// <summary>
	/// Represents a MarketDataIncrementalRefresh and SecurityDefinition message
	/// </summary>
	class MarketDataStub
	{
		#region Private Fields

		/// <summary>
		/// Kept sorted after each insert, so the index of a row is its depth level: index 0 is the
		/// best price.
		/// </summary>
		private List<MarketDepthRow> askLadder;
		private List<MarketDepthRow> bidLadder;
		private Instrument instrument;
		private MDReqID requestId;

		#endregion
		#region Constructor

		public MarketDataStub(Instrument instrument, MDReqID requestId)
		{
			this.instrument = instrument;
			this.requestId = requestId;
			askLadder = new List<MarketDepthRow>();
			bidLadder = new List<MarketDepthRow>();
		}

		#endregion
		#region Properties

		public Instrument Instrument
		{
			get { return instrument; }
		}

		public MDReqID MDReqID
		{
			get { return requestId; }
		}

		public List<MarketDepthRow> AskDepth
		{
			get { return askLadder; }
			set { askLadder = value; }
		}

		public List<MarketDepthRow> BidDepth
		{
			get { return bidLadder; }
			set { bidLadder = value; }
		}
		#endregion
	}
}
