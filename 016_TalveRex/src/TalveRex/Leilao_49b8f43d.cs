using System;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.ServiceModel;

namespace TalveRex
{
	#region Leilao
	/// <summary>
	/// Immutable auction snapshot for one symbol.
	/// </summary>
	public class Leilao
	{
		#region Fields
		/// <summary>
		/// Nome do Ativo.
		/// </summary>
		public readonly string Ativo;
		/// <summary>
		/// Estado do Leilão.
		/// </summary>
		public readonly int Estado;
		/// <summary>
		/// Preço teórico do leilão.
		/// </summary>
		public readonly decimal PrTeorico;
		/// <summary>
		/// Quantidade teórica do leilão.
		/// </summary>
		public readonly int QtdTeorico;
		/// <summary>
		/// Variação teórica do leilão.
		/// </summary>
		public readonly decimal VarTeorico;
		/// <summary>
		/// Quantidade não atendida no leilão.
		/// </summary>
		public readonly int QtdNaoAtendida;
		/// <summary>
		/// Sentido compra ou venda da quantidade não atendida.
		/// </summary>
		public readonly string SentidoQNA;
		/// <summary>
		/// Horário de término do leilão.
		/// </summary>
		public readonly string HorarioFim;
		#endregion Fields
		#region Constructors
		internal Leilao(string ativo, int estado, decimal prteorico, int qtdteorico, decimal varteorico, int qtdnaoatendida, string sentidoqna, string horariofim)
		{
			Ativo = ativo;
			Estado = estado;
			PrTeorico = prteorico;
			QtdTeorico = qtdteorico;
			VarTeorico = varteorico;
			QtdNaoAtendida = qtdnaoatendida;
			SentidoQNA = sentidoqna;
			HorarioFim = horariofim;
		}
		#endregion Constructors
	} // Leilao
	#endregion Leilao

	#region LeilaoAcao
	public class LeilaoAcao : Leilao
	{
		internal LeilaoAcao(string ativo, int estado, decimal prteorico, int qtdteorico, decimal varteorico, int qtdnaoatendida, string sentidoqna, string horariofim) 
			:base(ativo, estado, prteorico, qtdteorico, varteorico, qtdnaoatendida, sentidoqna, horariofim)
		{
		}
		/// <summary>
		/// Splits an "L:" auction line on tabs and needs exactly 8 fields. The order is symbol,
		/// state, theoretical price, quantity, variation, unfilled quantity, side, end time.
		/// </summary>
		public static LeilaoAcao Parse(string LeilaoAcao)
		{
			string[] partes = LeilaoAcao.Split('\t');
			if (partes.Length != 8) throw new InvalidCastException();
			try
			{
				string n = partes[0].Trim();
				int o = int.Parse(partes[1].Trim(), Connection.USCulture);
				decimal p = decimal.Parse(partes[2].Trim(), Connection.USCulture);
				int q = int.Parse(partes[3].Trim(), Connection.USCulture);
				decimal r = decimal.Parse(partes[4].Trim(), Connection.USCulture);
				int s = int.Parse(partes[5].Trim(), Connection.USCulture);
				// Side and end time stay as raw text and are not parsed.
				string t = partes[6].Trim();
				string u = partes[7].Trim();

				return new LeilaoAcao(n, o, p, q, r, s, t, u);
			}
			catch (Exception e)
			{
				// Any number error is wrapped in InvalidCastException and the inner exception is
				// kept.
				throw new InvalidCastException("Erro de formatação", e);
			}
		}
	}
	#endregion LeilaoAcao
	#region Leilao EventArgs 
	/// <summary>
	/// Carries the Leilao passed to the Leilao event.
	/// </summary>
	public class LeilaoEventArgs : EventArgs
	{
		#region Fields 
		/// <summary>
		/// Método Leilão.
		/// </summary>
		public readonly Leilao Leilao;
		#endregion Fields 
		#region Constructors 
		public LeilaoEventArgs(Leilao Leilao)
		{
			this.Leilao = Leilao;
		}
		#endregion Constructors 
	} // LeilaoEventArgs
	#endregion Leilao EventArgs 
}
