/*
 * Turns tab-separated offer lines into immutable Oferta records, formats them for display, and
 * holds them in a read-only collection. Parse reads the type, price, size, broker code and
 * day/month, and yields null when the price is zero. OfertaCollection is filled only through its
 * internal Add overloads, and the OfertaEnumerator it returns walks the collection's indexer by
 * position.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;

namespace TalveRex
{
  public class Oferta
  {
    public readonly uint Action;
    public readonly TipoDeOferta Tipo;
    public readonly string Ativo;
    public readonly ulong Quantidade;
    public readonly Decimal Preco;
    public readonly uint CodigoCorretora;
    public readonly DateTime Data;

    internal Oferta(TipoDeOferta tipo, string ativo, ulong quantidade, Decimal preco, uint codigoCorretora, DateTime data)
    {
      Tipo = tipo;
      Ativo = ativo;
      Quantidade = quantidade;
      Preco = preco;
      CodigoCorretora = codigoCorretora;
      Data = data;
    }

    internal static Oferta Parse(string dadosDaOferta, String ativo)
    {
      //  0-> tipo: C ou V
      //  1-> preco: decimal;    048.39
      //  2-> quantidade
      //  3-> codigo da corretora
      //  4-> Data - dd/MM
      string linha = dadosDaOferta;
      String[] dados = linha.Split('\t');
      // A wrong field count throws here, outside the try, so this exception has no message or
      // inner exception.
      if (dados.Length != 5) throw new InvalidCastException();
      try
      {
        Decimal preco = Decimal.Parse(dados[1].Trim(), Connection.USCulture);
        // Callers must handle a null offer for a zero price. Any type text other than "C" is read
        // as Venda.
        if (preco == 0.0M)
          return null;
        // quantidade: 8167 -> unidades
        //             8k   -> milhares
        TipoDeOferta tipo = dados[0].Trim() == "C" ? TipoDeOferta.Compra : TipoDeOferta.Venda;
        // The suffix is trimmed before parsing and then applied as a multiplier, so "8k" becomes 8
        // and then 8000.
        ulong quantidade = ulong.Parse(dados[2].Trim().TrimEnd("kMG".ToCharArray()));
        if (dados[2].EndsWith("k"))
          quantidade *= 1000;
        if (dados[2].EndsWith("M"))
          quantidade *= 1000000;
        if (dados[2].EndsWith("G"))
          quantidade *= 1000000000;
        uint codigoCorretora = UInt32.Parse(dados[3]);
        // Only day and month are read, so ParseExact fills in the current year, and "29/02" fails
        // outside leap years.
        DateTime data = DateTime.ParseExact(dados[4], "dd/MM", CultureInfo.CurrentCulture);
        return new Oferta(tipo, ativo, quantidade, preco, codigoCorretora, data);
      }
      catch (Exception ex)
      {
        // Every parse failure inside the try comes out as this one exception type, with the cause
        // kept as the inner exception.
        throw new InvalidCastException("Erro de formatação", ex);
      }
    }
    public override string ToString()
    {
      // 01/01/2010: Corretora 12345, Compra #100 ABCD3 @ 1.23
      return String.Format(
        "{5:dd/MM/yyyy}: {0}, {1} #{2} {3} @ {4:0.00}",
        "Corretora " + CodigoCorretora,
        Tipo,
        Quantidade,
        Ativo,
        Preco,
        Data);
    }
  }

  public class OfertaCollection : ReadOnlyCollectionBase
  {
    private OfertaEnumerator enumerator;

    internal OfertaCollection() { }

    internal void Add(Oferta oferta) { this.InnerList.Add(oferta); }

    internal void Add(TipoDeOferta tipo, string ativo, ulong quantidade, decimal preco, uint codigoCorretora, DateTime data)
    {
      var o = new Oferta(tipo, ativo, quantidade, preco, codigoCorretora, data);
      this.Add(o);
    }

    public Oferta this[int index] { get { return this.InnerList[index] as Oferta; } }

    public OfertaEnumerator GetEnumerator()
    {
      // Every call returns a new enumerator, so each loop keeps its own position.
      this.enumerator = new OfertaEnumerator(this);
      return this.enumerator;
    }
  }

  public class OfertaEnumerator : IEnumerator
  {
    OfertaCollection collection;
    /// <summary>
    /// A value of -1 means the enumerator is positioned before the first offer.
    /// </summary>
    Int32 pointer = -1;

    internal OfertaEnumerator(OfertaCollection col) { this.collection = col; }

    public void Reset() { this.pointer = -1; }

    public Oferta Current { get { return ((IEnumerator)this).Current as Oferta; } }

    /// <summary>
    /// Before the first MoveNext this returns a boxed -1, so the typed Current gives null.
    /// </summary>
    object IEnumerator.Current { get { return this.pointer == -1 ? (object)(-1) : collection[pointer]; } }

    [DebuggerStepThrough]
    public bool MoveNext()
    {
      pointer++;
      if (pointer < collection.Count)
        return true;
      // Resetting at the end means a further MoveNext starts again from the first offer.
      this.Reset();
      return false;
    }
  }
}
