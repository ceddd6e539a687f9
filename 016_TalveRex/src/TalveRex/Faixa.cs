using System;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.ServiceModel;

namespace TalveRex
{
	/// <summary>
	/// Representa uma faixa de preço de ofertas de compra ou venda.
	/// </summary>
	public class Faixa 
	{
		#region Properties
		/// <summary>
		/// Obtém a <see cref="ulong">quantidade</see> de ofertas da faixa.
		/// </summary>
		public ulong Quantidade
		{
			get{ return quantidade; }
		}
		#endregion
		#region Fields
		private ulong quantidade;
		/// <summary>
		/// O <see cref="decimal">preço</see> de todas as ofertas da faixa.
		/// </summary>
		public readonly decimal Preco;
		#endregion Fields
		#region Methods
		/// <summary>
		/// Merges another offer at the same price into this band.
		/// </summary>
		internal void Add(ulong quantidade)
		{
			this.quantidade += quantidade;
		}
		#endregion
		#region Constructors
		internal Faixa(ulong quantidade, decimal preco)
		{
			this.quantidade = quantidade;
			this.Preco = preco;
		}
		#endregion Constructors

		/// <summary>
		/// Example: quantity 300 at 12.5 gives "300 @ 12.50".
		/// </summary>
		public override string ToString() { return String.Format("{0} @ {1:0.00}", Quantidade, Preco); }
	} // Faixa
}
