/*
 * Builds a snapshot of one asset's order book from a tab-separated line: the first field names the
 * asset, and each following group of five fields is parsed by Oferta.Parse and filed by its Tipo
 * into buy or sell collections. Adjacent offers with equal price are then merged into Faixa price
 * levels, in collection order, and LivroDeOfertasEventArgs carries the result to LivroDeOfertas
 * handlers.
 */
using System;
using System.Net.Sockets;
using System.Collections;
using System.Xml.Serialization;
using System.ServiceModel;

namespace TalveRex
{
	#region LivroDeOfertas
	/// <summary>
	/// Descreve um livro de ofertas na bolsa.
	/// </summary>
	public class LivroDeOfertas
	{
		#region Ativo
		private readonly string ativo;
		public string Ativo
		{ get { return ativo; } }
		#endregion Ativo
		#region OfertasDeCompra
		private readonly OfertaCollection ofCompra;
		public OfertaCollection OfertasDeCompra
		{ get { return ofCompra; } }
		#endregion OfertasDeCompra
		#region OfertasDeVenda
		private readonly OfertaCollection ofVenda;
		public OfertaCollection OfertasDeVenda
		{ get { return ofVenda; } }
		#endregion OfertasDeVenda
		#region FaixasDeCompra
		private readonly Faixa[] faixasCompra;
		public Faixa[] FaixasDeCompra 
		{ get { return faixasCompra; } }
		#endregion FaixasDeCompra
		#region FaixasDeVenda
		private readonly Faixa[] faixasVenda;
		public Faixa[] FaixasDeVenda
		{ get { return faixasVenda; } }
		#endregion FaixasDeVenda
	
		#region Constructors
		/// <summary>
		/// Takes the sell levels before the buy levels; Parse passes them in that order.
		/// </summary>
		private LivroDeOfertas(string ativo, OfertaCollection ofCompra, OfertaCollection ofVenda, Faixa[] faixasVenda, Faixa[] faixasCompra)
		{
			this.ativo = ativo;
			this.ofCompra = ofCompra;
			this.ofVenda = ofVenda;
			this.faixasVenda = faixasVenda;
			this.faixasCompra = faixasCompra;
		}
		#endregion Constructors

		#region Overrides
		internal static LivroDeOfertas Parse(string texto)
		{
			String[] partes = texto.Split('\t');
			if (partes.Length == 0) return null;
			OfertaCollection ofCompra = new OfertaCollection();
			OfertaCollection ofVenda = new OfertaCollection();
			string ativo = partes[0];
			// Fields after the asset are read in groups of five, so a line with eleven fields
			// yields groups starting at index 1 and 6.
			for (int i = 1; i < partes.Length; i += 5)
			{
				Oferta oferta = Oferta.Parse(String.Join("\t", partes, i, 5), ativo);
				// Null results are skipped; any other offer goes to the buy collection if its Tipo
				// is Compra and to the sell collection otherwise.
				if (oferta != null) (oferta.Tipo == TipoDeOferta.Compra ? ofCompra : ofVenda).Add(oferta);
			}
			ArrayList fCompra = new ArrayList();
			ArrayList fVenda = new ArrayList();
			for (int i = 0; i < ofCompra.Count; i++)
			{
				// Only consecutive offers with equal price merge, so levels follow collection
				// order: prices 10, 10, 9.9 with quantities 100, 200, 300 give 300 @ 10.00 and 300
				// @ 9.90.
				if ((fCompra.Count > 0) && ((fCompra[fCompra.Count - 1] as Faixa).Preco == ofCompra[i].Preco))
				{
					(fCompra[fCompra.Count - 1] as Faixa).Add(ofCompra[i].Quantidade);
				}
				else
				{
					fCompra.Add(new Faixa(ofCompra[i].Quantidade, ofCompra[i].Preco));
				}
			}
			for (int i = 0; i < ofVenda.Count; i++)
			{
				if ((fVenda.Count > 0) && ((fVenda[fVenda.Count - 1] as Faixa).Preco == ofVenda[i].Preco))
				{
					(fVenda[fVenda.Count - 1] as Faixa).Add(ofVenda[i].Quantidade);
				}
				else
				{
					fVenda.Add(new Faixa(ofVenda[i].Quantidade, ofVenda[i].Preco));
				}
			}
            // The ArrayLists are copied into typed arrays, which the Faixas properties return
            // directly.
            Faixa[] faixasCompra = new Faixa[fCompra.Count];
            fCompra.CopyTo(faixasCompra, 0);
            Faixa[] faixasVenda = new Faixa[fVenda.Count];
            fVenda.CopyTo(faixasVenda, 0);
			return new LivroDeOfertas(ativo,ofCompra,ofVenda,faixasVenda,faixasCompra);
		}
		#endregion Overrides
	} // LivroDeOfertas
	#endregion LivroDeOfertas

	#region LivroDeOfertasEventArgs
	public class LivroDeOfertasEventArgs : EventArgs
	{
		#region Fields
		public readonly LivroDeOfertas Livro;
		#endregion Fields

		#region Constructors
		public LivroDeOfertasEventArgs(LivroDeOfertas col)
		{
			this.Livro = col;
		}
		#endregion Constructors
	} // LivroDeOfertasEventArgs
	#endregion LivroDeOfertasEventArgs
}
