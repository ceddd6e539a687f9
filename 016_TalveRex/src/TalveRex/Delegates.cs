namespace TalveRex
{
    /// <summary>
    /// Side of an offer: Compra for buy, Venda for sell.
    /// </summary>
    public enum TipoDeOferta
    {
        Compra,
        Venda
    }
    /// <summary>
    /// Every feed event uses the sender plus a typed argument object; the argument classes carry
    /// read-only fields.
    /// </summary>
    public delegate void TickEventHandler(object sender, TickEventArgs e);
    public delegate void MessageEventHandler(object sender, MessageEventArgs e);
    public delegate void BookEventHandler(object sender, BookEventArgs e);
    public delegate void BestOfferEventHandler(object sender, BestOfferEventArgs e);
    public delegate void TradeEventHandler(object sender, TradeEventArgs e);
    public delegate void HourEventHandler(object sender, HourEventArgs e);
    public delegate void VolumeEventHandler(object sender, VolumeEventArgs e);
    public delegate void LeilaoEventHandler(object sender, LeilaoEventArgs e);
    public delegate void LivroDeOfertasEventHandler(object sender, LivroDeOfertasEventArgs e);
}
