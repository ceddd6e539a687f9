/*
 * Turns one order-book text line into an immutable Book record, which BookEventArgs carries to
 * handlers of the Book event. Parse chooses the field layout from the action string: "insert"
 * expects six colon-separated fields, "delete" a delete kind plus, unless that kind is 3, a side
 * and an index, and "update" seven fields. After any action the broker code is swapped for a name
 * from the broker table, and a parsing error is rethrown as InvalidCastException with the original
 * error inside.
 */
using System;
using System.Net.Sockets;
using System.Globalization;
using System.Data;
using System.Xml.Serialization;
using System.ServiceModel;

namespace TalveRex
{
	#region Book
	public class Book
	{
		#region Fields
		/// <summary>
		/// Código de negociação do ativo.
		/// </summary>
		public readonly string CodAtivo;
		/// <summary>
		/// C compra V venda.
		/// </summary>
		public readonly string Sentido;
		/// <summary>
		/// Normal ou Melhor oferta.
		/// </summary>
		public readonly string Tipo;
		/// <summary>
		/// 1 item ofertado 0 oferta zerada.
		/// </summary>
		public readonly int TipoDelete;
		/// <summary>
		/// Indicador na posição da oferta.
		/// </summary>
		public readonly int Indice;
		/// <summary>
		/// Posição anterior do indicador na oferta.
		/// </summary>
		public readonly int IndiceAnterior;
		/// <summary>
		/// Preço da oferta.
		/// </summary>
		public readonly decimal Preco;
		/// <summary>
		/// Quantidade ofertada.
		/// </summary>
		public readonly int Quantidade;
		/// <summary>
		/// Nome da corretora.
		/// </summary>
		public readonly string IdCorretora;
		/// <summary>
		/// Horário.
		/// </summary>
		public readonly DateTime Data;
		#endregion Fields

		#region Constructors
		internal Book(string codativo, string sentido, string tipo, int tipodelete, int indice, int indiceanterior, decimal preco, int quantidade, string idcorretora, DateTime data)
		{
			CodAtivo = codativo;
			Sentido = sentido;
			Tipo = tipo;
			TipoDelete = tipodelete;
			Indice = indice;
			IndiceAnterior = indiceanterior;
			Preco = preco;
			Quantidade = quantidade;
			IdCorretora = idcorretora;
			Data = data;
		}
		/// <summary>
		/// indexInsert is read only by the insert branch, where it becomes Indice; delete and
		/// update take their index from the text.
		/// </summary>
		static internal Book Parse(string bookselecionado, int indexInsert, string tipoAcao, string texto, DataTable tbCorretora)
		{
			// These defaults stay for an action that matches none of the three branches: such a
			// Book has an empty side, zero index, price and quantity, broker "0" and today's date.
			string CodAtivo = "";
			string Sentido = "";
			string Tipo = "";
			int TipoDelete = 0;
			int Indice = 0;
			int IndiceAnterior = 0;
			decimal Preco = 0;
			int Quantidade = 0;
			string IdCorretora = "0";
			DateTime Data = System.DateTime.Today;
			CodAtivo = bookselecionado;
			Tipo = tipoAcao;
			if (tipoAcao == "insert")
			{
				Indice = indexInsert;
				string[] partesnormal = texto.Split(':');
				// Exactly six fields are required, though the sixth is never read; a wrong count
				// throws before the try block, so this exception has no inner exception.
				if (partesnormal.Length != 6) throw new InvalidCastException();
				try
				{
					Sentido = partesnormal[0].Trim();
					Preco = decimal.Parse(partesnormal[1].Trim(), Connection.USCulture);
					// Quantities use suffixes, so "2k" gives 2000 and "1m" gives 1000000. A
					// fractional part is scaled with the suffix, so "1.5k" becomes 1500.
					Quantidade = ParseQuantidade(partesnormal[2].Trim());
					// Broker and time fields may carry a decimal part, which is cut at the first
					// dot, so "72.0" gives the code "72".
					IdCorretora = partesnormal[3].Trim().Split('.')[0];
					// The time has no year, seconds or separators; "15031430" reads as 15 March,
					// 14:30.
					Data = DateTime.ParseExact(partesnormal[4].Trim().Split('.')[0], "ddMMHHmm", CultureInfo.CurrentCulture);
				}
				catch (Exception e)
				{
					throw new InvalidCastException("Erro de formatação", e);
				}
			}
			if(tipoAcao == "delete")
			{
				string[] partesnormal = texto.Split(':');
				try
				{
					// The delete kind is parsed with the current culture, not the US one; kind 3
					// carries no side or index, so those keep their defaults.
					TipoDelete = int.Parse(partesnormal[0].Trim().Split('.')[0]);
					if (TipoDelete != 3)
					{
						Sentido = partesnormal[1].Trim();
						Indice = int.Parse(partesnormal[2].Trim().Split('.')[0]);
					}
				}
				catch(Exception e)
				{
					throw new InvalidCastException("Erro de formatação", e);
				}
			}
			if (tipoAcao == "update")
			{
				// No field count is checked here; a line with fewer than seven fields fails with
				// IndexOutOfRangeException, which the catch rewraps like any other error.
				string[] partesnormal = texto.Split(':');
				try
				{
					Sentido = partesnormal[0].Trim();
					Indice = int.Parse(partesnormal[1].Trim().Split('.')[0]);
					IndiceAnterior = int.Parse(partesnormal[2].Trim().Split('.')[0]);
					Preco = decimal.Parse(partesnormal[3].Trim(), Connection.USCulture);
					Quantidade = ParseQuantidade(partesnormal[4].Trim());
					IdCorretora = partesnormal[5].Trim().Split('.')[0];
					Data = DateTime.ParseExact(partesnormal[6].Trim().Split('.')[0], "ddMMHHmm", CultureInfo.CurrentCulture);
				}
				catch (Exception e)
				{
					throw new InvalidCastException("Erro de formatação", e);
				}
			}
			// The table needs IDCorretora and NomeCorretora columns; a code with no matching row
			// stays as the numeric text.
			for (int i = 0; i < tbCorretora.Rows.Count; i++)
			{
				if (tbCorretora.Rows[i]["IDCorretora"].ToString() == IdCorretora)
				{
					IdCorretora = tbCorretora.Rows[i]["NomeCorretora"].ToString();					
				}
			}
			return new Book(CodAtivo, Sentido, Tipo, TipoDelete, Indice, IndiceAnterior, Preco, Quantidade, IdCorretora, Data);
		}
		/// <summary>
		/// Only lowercase k, m and g count as suffixes; text without one is parsed as a plain
		/// US-culture decimal.
		/// </summary>
		private static int ParseQuantidade(string texto)
		{
			decimal mult = 1;
			if (texto.EndsWith("k")) mult = 1000m;
			else if (texto.EndsWith("m")) mult = 1000000m;
			else if (texto.EndsWith("g")) mult = 1000000000m;
			if (mult != 1) texto = texto.Substring(0, texto.Length - 1);
			// The cast drops any fraction, so "1.2345k" gives 1234, and a product beyond the int
			// range, such as "3g", throws OverflowException, which Parse rewraps.
			return (int)(decimal.Parse(texto, Connection.USCulture) * mult);
		}
		#endregion
	} // Book
	#endregion Book

	#region BookEventArgs
	public class BookEventArgs : EventArgs
	{
		#region Fields
		/// <summary>
		/// Método Book.
		/// </summary>
		public readonly Book Book;
		#endregion Fields

		#region Constructors
		public BookEventArgs(Book col)
		{
			this.Book = col;
		}
		#endregion Constructors
	} // BookEventArgs
	#endregion OBook
}
