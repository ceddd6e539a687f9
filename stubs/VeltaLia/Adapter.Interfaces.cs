// Stand-in for the "VeltaLia" host SDK: the adapter contract. The host creates an adapter through the
// add-on's ILoader, connects it, and calls the interfaces the adapter implements.
using VeltaLia.Cbi;
using VeltaLia.Data;

namespace VeltaLia.Adapter
{
    public interface ILoader { IAdapter Create(Connection connection); }

    public interface IAdapter
    {
        void Connect();
        void Disconnect();
        void InstrumentLookup(Instrument instrumentTemplate);
        void Remap(Order oldOrder, Order newOrder);
    }

    public interface IOrder
    {
        void Submit(Order order);
        void Cancel(Order order);
    }

    public interface IOrderChange { void Change(Order order); }

    public interface IMarketData
    {
        void Subscribe(MarketData marketData);
        void Unsubscribe(MarketData marketData);
    }

    public interface IMarketDepth
    {
        void Subscribe(MarketDepth marketDepth);
        void Unsubscribe(MarketDepth marketDepth);
    }

    public interface IBars { void Request(Bars bars); }
}
