using System;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.ServiceModel;

namespace TalveRex
{
	#region BestOffer
	/// <summary>
	/// Best buy and sell for one symbol; immutable once built.
	/// </summary>
	public class BestOffer
	{
		#region Fields
		/// <summary>
		/// Nome do Ativo.
		/// </summary>
		public readonly string Ativo;
		/// <summary>
		/// Melhor Oferta de Compra.
		/// </summary>
		public readonly decimal Ocp;
		/// <summary>
		/// Melhor Quantidade de Compra.
		/// </summary>
		public readonly int Voc;
		/// <summary>
		/// Melhor Número de Corretor de Compra.
		/// </summary>
		public readonly int NCorC;
		/// <summary>
		/// Melhor Oferta de Venda.
		/// </summary>
		public readonly decimal Ovd;
		/// <summary>
		/// Melhor Quantidade de Venda.
		/// </summary>
		public readonly int Vov;
		/// <summary>
		/// Melhor Número de Corretor de Venda.
		/// </summary>
		public readonly int NCorV;
		#endregion Fields
		#region Constructors
		internal BestOffer(string ativo, decimal ocp, int voc, int ncorc, decimal ovd, int vov, int ncorv)
		{
			Ativo = ativo;
			Ocp = ocp;
			Voc = voc;
			NCorC = ncorc;
			Ovd = ovd;
			Vov = vov;
			NCorV = ncorv;
		}
		#endregion Constructors
	} // BestOffer
	#endregion BestOffer

	#region BestOfferAcao
	public class BestOfferAcao : BestOffer
	{
		internal BestOfferAcao(string ativo, decimal ocp, int voc, int ncorc, decimal ovd, int vov, int ncorv) 
			:base(ativo, ocp, voc, ncorc, ovd, vov, ncorv)
		{
		}
		/// <summary>
		/// Splits one "O:" line on tabs and needs exactly 7 fields, else InvalidCastException.
		/// Fields 2 and 5 are read by nobody, and both broker numbers are always set to 0.
		/// </summary>
		public static BestOfferAcao Parse(string BestOfferAcao)
		{
			string[] partes = BestOfferAcao.Split('\t');
			if (partes.Length != 7) throw new InvalidCastException();
			try
			{
				string n = partes[0].Trim();
				int o = int.Parse(partes[1].Trim(), Connection.USCulture);
				decimal p = decimal.Parse(partes[3].Trim(), Connection.USCulture);
				decimal q = decimal.Parse(partes[4].Trim(), Connection.USCulture);
				int r = int.Parse(partes[6].Trim(), Connection.USCulture);
				// Argument order differs from field order: field 1 becomes the buy quantity, 3 the
				// buy price, 4 the sell price and 6 the sell quantity.
				return new BestOfferAcao(n, p, o, 0, q, r, 0);
			}
			catch (Exception e)
			{
				// Every number error is wrapped as InvalidCastException, so callers need to catch
				// only one type.
				throw new InvalidCastException("Erro de formatação", e);
			}
		}
	}
	#endregion BestOfferAcao
	#region BestOffer EventArgs 
	/// <summary>
	/// Carries the BestOffer passed to the BestOffer event.
	/// </summary>
	public class BestOfferEventArgs : EventArgs
	{
		#region Fields 
		/// <summary>
		/// Método BestOffer.
		/// </summary>
		public readonly BestOffer BestOffer;
		#endregion Fields 
		#region Constructors 
		public BestOfferEventArgs(BestOffer BestOffer)
		{
			this.BestOffer = BestOffer;
		}
		#endregion Constructors 
	} // BestOfferEventArgs
	#endregion BestOffer EventArgs 
}
