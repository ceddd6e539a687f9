/*
 * The instruments of the session, fetched once after login (initialize) and looked up by id, by FX
 * symbol or by currency pair.
 */
using System.Collections.Generic;

namespace solbenia.api.impl
{
	/// <summary>
	/// One shared instance; every access to byId locks on the dictionary itself.
	/// </summary>
	public class InstrumentCache : global::java.lang.Object
	{
		private static readonly InstrumentCache instance = new InstrumentCache();

		private readonly Dictionary<int, Instrument2> byId = new Dictionary<int, Instrument2>();

		public static InstrumentCache getInstance()
		{
			return instance;
		}

		public virtual void initialize(UserSupport support)
		{
			// The list is fetched before taking the lock, so lookups are not held up by the call;
			// clearing and refilling happen under one lock, so readers see the old set or the
			// complete new one. A repeated id keeps the last instrument.
			Instrument2[] instruments = support.listAvailableInstruments2();
			lock (this.byId)
			{
				this.byId.Clear();
				foreach (Instrument2 instrument in instruments)
				{
					this.byId[instrument.getInstrumentId()] = instrument;
				}
			}
		}

		public virtual Instrument2 getInstrumentById(int instrumentId)
		{
			lock (this.byId)
			{
				return this.byId.TryGetValue(instrumentId, out Instrument2 instrument) ? instrument : null;
			}
		}

		public virtual Instrument2 getFXInstrumentBySymbol(string symbol)
		{
			lock (this.byId)
			{
				// Linear scan; symbols compare with ordinal, case-sensitive string equality, and
				// non-FX instruments are skipped. Returns null when nothing matches.
				foreach (Instrument2 instrument in this.byId.Values)
				{
					if (instrument.getType() == Instrument.Type.FX && instrument.getSymbol() == symbol)
					{
						return instrument;
					}
				}
			}
			return null;
		}

		public virtual Instrument2 getFXInstrumentByCurrencyPair(Currency first, Currency second)
		{
			return this.getFXInstrumentBySymbol(Instrument.composeSymbol(first, second));
		}
	}
}
