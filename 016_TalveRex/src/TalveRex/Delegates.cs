/*
 * Declares TipoDeOferta, an enum whose only values are Compra and Venda.
 */
namespace TalveRex
{
    public enum TipoDeOferta
    {
        Compra,
        Venda
    }
}
