/*
 * Turns tab-separated text records into immutable objects and wraps them in EventArgs types for
 * delivery. Each Parse method splits its input on tabs and rejects a wrong column count with a
 * bare InvalidCastException. It then reads the columns by position and wraps any parse failure in
 * an InvalidCastException that carries the cause. Decimals are read with Connection.USCulture,
 * times as four-digit HHmm strings that take the current date, and several count columns drop any
 * fractional part first. Tick, Trade and Volume hold the shared fields; TickAcao, TickMercadoria,
 * TradeAcao and VolumeAcao each add their own parser.
 */
using System;
using System.Globalization;

namespace TalveRex
{
    /// <summary>
    /// Base record for one tick: every field is readonly and set once by the internal constructor,
    /// so instances can only be created inside this assembly, for example by the subclasses' Parse
    /// methods.
    /// </summary>
    public class Tick
    {
        public readonly string Ativo;
        public readonly decimal UltimaCotacao;
        public readonly DateTime UltimaHora;
        public readonly decimal Variacao;
        public readonly decimal Maxima;
        public readonly decimal Minima;
        public readonly decimal FechamentoAnterior;
        public readonly decimal Abertura;
        public readonly decimal OfertaDeCompra;
        public readonly decimal OfertaDeVenda;
        public readonly int NumeroDeNegocios;
        public readonly int QuantidadeUltimoNegocio;
        public readonly decimal Media;
        public readonly long VolumeCompra;
        public readonly long VolumeVenda;

        /// <summary>
        /// Assigns each argument to the field of the same name; VolumeCompra comes before
        /// VolumeVenda here, the reverse of TickAcao's constructor, which matches them by name when
        /// it calls this one.
        /// </summary>
        internal Tick(string ativo, decimal ultimaCotacao, DateTime ultimaHora, decimal variacao, decimal maxima, decimal minima, decimal fechamentoAnterior, decimal abertura, decimal ofertaDeCompra, decimal ofertaDeVenda, int NumeroDeNegocios, int QuantidadeUltimoNegocio, decimal Media, long VolumeCompra, long VolumeVenda)
        {
            this.Ativo = ativo;
            this.UltimaCotacao = ultimaCotacao;
            this.UltimaHora = ultimaHora;
            this.Variacao = variacao;
            this.Maxima = maxima;
            this.Minima = minima;
            this.FechamentoAnterior = fechamentoAnterior;
            this.Abertura = abertura;
            this.OfertaDeCompra = ofertaDeCompra;
            this.OfertaDeVenda = ofertaDeVenda;
            this.NumeroDeNegocios = NumeroDeNegocios;
            this.QuantidadeUltimoNegocio = QuantidadeUltimoNegocio;
            this.Media = Media;
            this.VolumeCompra = VolumeCompra;
            this.VolumeVenda = VolumeVenda;
        }
    }

    public class TickAcao : Tick
    {
        public readonly ulong QuantidadeTotalTitulos;

        /// <summary>
        /// Takes volumeVenda in the 14th position and volumeCompra in the 15th, the reverse of the
        /// base constructor, and forwards them by name, so a caller must keep that order.
        /// </summary>
        internal TickAcao(string ativo, decimal ultimaCotacao, DateTime ultimaHora, decimal variacao, decimal maxima, decimal minima, decimal fechamentoAnterior, decimal abertura, decimal ofertaDeCompra, decimal ofertaDeVenda, int numeroDeNegocios, int quantidadeUltimoNegocio, decimal media, long volumeVenda, long volumeCompra, ulong quantidadeTotalTitulos)
            : base(ativo, ultimaCotacao, ultimaHora, variacao, maxima, minima, fechamentoAnterior, abertura, ofertaDeCompra, ofertaDeVenda, numeroDeNegocios, quantidadeUltimoNegocio, media, volumeCompra, volumeVenda)
        {
            this.QuantidadeTotalTitulos = quantidadeTotalTitulos;
        }

        /// <summary>
        /// Expects exactly 16 tab-separated columns, read by position in the constructor's order,
        /// with column 13 going to VolumeVenda, 14 to VolumeCompra and 15 to
        /// QuantidadeTotalTitulos.
        /// </summary>
        public static TickAcao Parse(string TickAcao)
        {
            string[] values;
            string Ativo;
            decimal UltimaCotacao;
            DateTime UltimaHora;
            decimal Variacao;
            decimal Maxima;
            decimal Minima;
            decimal FechamentoAnterior;
            decimal Abertura;
            decimal OfertaDeCompra;
            decimal OfertaDeVenda;
            int NumeroDeNegocios;
            int QuantidadeUltimoNegocio;
            decimal Media;
            long VolumeCompra;
            long VolumeVenda;
            ulong QuantidadeTotalTitulos;

            values = TickAcao.Split('\t');
            // A wrong column count throws before the try block, so this InvalidCastException has
            // no message or inner exception, unlike the one raised below.
            if (values.Length != 16)
                throw new InvalidCastException();
            try
            {
                Ativo = values[0].Trim();
                // Decimal columns are parsed with Connection.USCulture rather than the current
                // culture; an empty or malformed value throws and is rewrapped below.
                UltimaCotacao = decimal.Parse(values[1].Trim(), Connection.USCulture);
                // Default for the literal value "0": ParseExact with only HHmm yields midnight on
                // the current date. Only the exact string "0" skips parsing; "0.0" or " 0" enter
                // the branch, reduce to "0" and fail the HHmm match.
                UltimaHora = DateTime.ParseExact("0000", "HHmm", CultureInfo.CurrentCulture);
                if (values[2] != "0")
                {
                    values[2] = values[2].Split('.')[0].Trim();
                    // Only a three-digit time is padded; one- or two-digit values such as "45"
                    // fail HHmm, which needs two hour and two minute digits.
                    if (values[2].Length == 3)
                    {
                        values[2] = "0" + values[2];
                    }
                    // Anything after a dot is dropped, so "1415.0" reads as 14:15; the fraction is
                    // removed before the padding check, so "930.0" reads as 09:30.
                    UltimaHora = DateTime.ParseExact(values[2].Split('.')[0].Trim(), "HHmm", CultureInfo.CurrentCulture);
                }
                Variacao = decimal.Parse(values[3].Trim(), Connection.USCulture);
                Maxima = decimal.Parse(values[4].Trim(), Connection.USCulture);
                Minima = decimal.Parse(values[5].Trim(), Connection.USCulture);
                FechamentoAnterior = decimal.Parse(values[6].Trim(), Connection.USCulture);
                Abertura = decimal.Parse(values[7].Trim(), Connection.USCulture);
                OfertaDeCompra = decimal.Parse(values[8].Trim(), Connection.USCulture);
                OfertaDeVenda = decimal.Parse(values[9].Trim(), Connection.USCulture);
                // Count columns drop any fractional part before parsing, so "12.0" gives 12;
                // int.Parse here uses the current culture, and a value beyond int range throws
                // OverflowException, which is rewrapped below.
                NumeroDeNegocios = int.Parse(values[10].Trim().Split('.')[0]);
                QuantidadeUltimoNegocio = int.Parse(values[11].Trim().Split('.')[0]);
                Media = decimal.Parse(values[12].Trim(), Connection.USCulture);
                VolumeVenda = long.Parse(values[13].Trim().Split('.')[0]);
                VolumeCompra = long.Parse(values[14].Trim().Split('.')[0]);
                // ulong rejects negatives, so "-1" ends in the wrapped InvalidCastException.
                QuantidadeTotalTitulos = ulong.Parse(values[15].Trim().Split('.')[0]);

                // VolumeVenda is passed before VolumeCompra to match this constructor's parameter
                // order.
                return new TickAcao(Ativo, UltimaCotacao, UltimaHora, Variacao, Maxima, Minima, FechamentoAnterior, Abertura, OfertaDeCompra, OfertaDeVenda, NumeroDeNegocios, QuantidadeUltimoNegocio, Media, VolumeVenda, VolumeCompra, QuantidadeTotalTitulos);
            }
            catch (Exception ex)
            {
                // Every failure inside the try becomes an InvalidCastException with the original
                // exception as InnerException, so callers catch one type for both bad counts and
                // bad values.
                throw new InvalidCastException("Erro de formatação", ex);
            }
        }
    }

    /// <summary>
    /// Tick variant that adds ContratosNegociados, ContratosEmAberto, PrecoDeAjuste and two offer
    /// times parsed from its own 16-column record.
    /// </summary>
    public class TickMercadoria : Tick
    {
        public readonly int ContratosNegociados;
        public readonly int ContratosEmAberto;
        public readonly decimal PrecoDeAjuste;
        public readonly DateTime HoraOfertaDeCompra;
        public readonly DateTime HoraOfertaDeVenda;

        /// <summary>
        /// Base fields with no column in this record are zeroed (QuantidadeUltimoNegocio, Media,
        /// VolumeCompra, VolumeVenda), while contratosNegociados is also passed as
        /// NumeroDeNegocios, so that value appears in both fields.
        /// </summary>
        internal TickMercadoria(string ativo, decimal ultimaCotacao, DateTime ultimaHora, decimal variacao, decimal maxima, decimal minima, decimal fechamentoAnterior, decimal abertura, decimal ofertaDeCompra, decimal ofertaDeVenda, int contratosNegociados, int contratosEmAberto, decimal precoDeAjuste, DateTime horaOfertaDeCompra, DateTime horaOfertaDeVenda)
            : base(ativo, ultimaCotacao, ultimaHora, variacao, maxima, minima, fechamentoAnterior, abertura, ofertaDeCompra, ofertaDeVenda, contratosNegociados, 0, 0m, 0, 0)
        {
            this.ContratosNegociados = contratosNegociados;
            this.ContratosEmAberto = contratosEmAberto;
            this.PrecoDeAjuste = precoDeAjuste;
            this.HoraOfertaDeCompra = horaOfertaDeCompra;
            this.HoraOfertaDeVenda = horaOfertaDeVenda;
        }

        public static TickMercadoria Parse(string tickMercadoria)
        {
            string[] values;
            string Ativo;
            decimal UltimaCotacao;
            DateTime UltimaHora;
            decimal Variacao;
            decimal Maxima;
            decimal Minima;
            decimal FechamentoAnterior;
            decimal Abertura;
            decimal OfertaDeCompra;
            decimal OfertaDeVenda;
            int ContratosNegociados;
            int ContratosEmAberto;
            decimal PrecoDeAjuste;
            DateTime HoraOfertaDeCompra;
            DateTime HoraOfertaDeVenda;

            values = tickMercadoria.Split('\t');
            // Sixteen columns are required, but only the first 15 are read; the last can hold
            // anything, including an empty string.
            if (values.Length != 16)
                throw new InvalidCastException();
            try
            {
                Ativo = values[0].Trim();
                UltimaCotacao = decimal.Parse(values[1].Trim(), Connection.USCulture);
                // Here "0" gets no special case and three-digit times are not padded: after any
                // fraction is dropped the value must be exactly four digits, so "1415.0" gives
                // 14:15 on the current date while "930" or "0" throw.
                UltimaHora = DateTime.ParseExact(values[2].Split('.')[0].Trim(), "HHmm", CultureInfo.CurrentCulture);
                Variacao = decimal.Parse(values[3].Trim(), Connection.USCulture);
                Maxima = decimal.Parse(values[4].Trim(), Connection.USCulture);
                Minima = decimal.Parse(values[5].Trim(), Connection.USCulture);
                FechamentoAnterior = decimal.Parse(values[6].Trim(), Connection.USCulture);
                Abertura = decimal.Parse(values[7].Trim(), Connection.USCulture);
                OfertaDeCompra = decimal.Parse(values[8].Trim(), Connection.USCulture);
                OfertaDeVenda = decimal.Parse(values[9].Trim(), Connection.USCulture);
                ContratosNegociados = int.Parse(values[10].Trim().Split('.')[0]);
                ContratosEmAberto = int.Parse(values[11].Trim().Split('.')[0]);
                PrecoDeAjuste = decimal.Parse(values[12].Trim(), Connection.USCulture);
                // Both offer times follow the same strict four-digit HHmm rule as the time in
                // column 2.
                HoraOfertaDeCompra = DateTime.ParseExact(values[13].Split('.')[0].Trim(), "HHmm", CultureInfo.CurrentCulture);
                HoraOfertaDeVenda = DateTime.ParseExact(values[14].Split('.')[0].Trim(), "HHmm", CultureInfo.CurrentCulture);

                return new TickMercadoria(Ativo, UltimaCotacao, UltimaHora, Variacao, Maxima, Minima, FechamentoAnterior, Abertura, OfertaDeCompra, OfertaDeVenda, ContratosNegociados, ContratosEmAberto, PrecoDeAjuste, HoraOfertaDeCompra, HoraOfertaDeVenda);
            }
            catch (Exception ex)
            {
                throw new InvalidCastException("Erro de formatação", ex);
            }
        }
    }

    /// <summary>
    /// The payload is typed as the base Tick, so a handler may receive any Tick subclass and must
    /// cast to reach subclass fields.
    /// </summary>
    public class TickEventArgs : EventArgs
    {
        public readonly Tick Tick;

        public TickEventArgs(Tick tick)
        {
            this.Tick = tick;
        }
    }

    public class Trade
    {
        public readonly string Ativo;
        public readonly decimal UltimaCotacao;
        public readonly DateTime UltimaHora;
        public readonly long Quantidade;
        public readonly int Comprador;
        public readonly int Vendedor;

        /// <summary>
        /// Quantidade comes before ultimaHora in the parameters, although the fields are declared
        /// the other way round.
        /// </summary>
        internal Trade(string ativo, decimal ultimaCotacao, long quantidade, DateTime ultimaHora, int comprador, int vendedor)
        {
            this.Ativo = ativo;
            this.UltimaCotacao = ultimaCotacao;
            this.UltimaHora = ultimaHora;
            this.Quantidade = quantidade;
            this.Comprador = comprador;
            this.Vendedor = vendedor;
        }
    }

    public class TradeAcao : Trade
    {
        internal TradeAcao(string ativo, decimal ultimaCotacao, long quantidade, DateTime ultimaHora, int comprador, int vendedor)
            : base(ativo, ultimaCotacao, quantidade, ultimaHora, comprador, vendedor)
        {
        }

        /// <summary>
        /// Expects exactly 7 tab-separated columns: 0 Ativo, 1 UltimaHora, 2 UltimaCotacao, 3
        /// Quantidade, 5 Comprador and 6 Vendedor; column 4 must be present but is never read.
        /// </summary>
        public static TradeAcao Parse(string TradeAcao)
        {
            string[] values;
            string Ativo;
            DateTime UltimaHora;
            decimal UltimaCotacao;
            long Quantidade;
            int Comprador;
            int Vendedor;
            values = TradeAcao.Split('\t');
            if (values.Length != 7)
                throw new InvalidCastException();
            try
            {
                Ativo = values[0].Trim();
                UltimaHora = DateTime.ParseExact("0000", "HHmm", CultureInfo.CurrentCulture);
                // Same time handling as TickAcao.Parse: the exact string "0" gives midnight today,
                // a three-digit value like "930" becomes "0930", and anything else must be four
                // digits after the fraction is dropped.
                if (values[1] != "0")
                {
                    values[1] = values[1].Split('.')[0].Trim();
                    if (values[1].Length == 3)
                    {
                        values[1] = "0" + values[1];
                    }
                    UltimaHora = DateTime.ParseExact(values[1].Split('.')[0].Trim(), "HHmm", CultureInfo.CurrentCulture);
                }
                UltimaCotacao = decimal.Parse(values[2].Trim(), Connection.USCulture);
                // Unlike the tick count columns, quantity and the two integer codes are parsed
                // without removing a fraction, so "100.0" fails and comes out as the wrapped
                // InvalidCastException.
                Quantidade = long.Parse(values[3].Trim(), Connection.USCulture);
                Comprador = int.Parse(values[5].Trim(), Connection.USCulture);
                Vendedor = int.Parse(values[6].Trim(), Connection.USCulture);

                return new TradeAcao(Ativo, UltimaCotacao, Quantidade, UltimaHora, Comprador, Vendedor);
            }
            catch (Exception ex)
            {
                throw new InvalidCastException("Erro de formatação", ex);
            }
        }
    }

    public class TradeEventArgs : EventArgs
    {
        public readonly Trade Trade;

        public TradeEventArgs(Trade Trade)
        {
            this.Trade = Trade;
        }
    }

    /// <summary>
    /// Readonly aggregate record for one Ativo, set once by the internal constructor;
    /// ContratosAberto is a decimal, NumeroNegocios an int and Quantidade a long.
    /// </summary>
    public class Volume
    {
        public readonly string Ativo;
        public readonly decimal VolumeFinanceiro;
        public readonly int NumeroNegocios;
        public readonly long Quantidade;
        public readonly decimal ContratosAberto;

        internal Volume(string ativo, decimal volumefinanceiro, int numeronegocios, long quantidade, decimal contratosaberto)
        {
            this.Ativo = ativo;
            this.VolumeFinanceiro = volumefinanceiro;
            this.NumeroNegocios = numeronegocios;
            this.Quantidade = quantidade;
            this.ContratosAberto = contratosaberto;
        }
    }
    public class VolumeAcao : Volume
    {
        internal VolumeAcao(string ativo, decimal volumefinanceiro, int numeronegocios, long quantidade, decimal contratosaberto)
            : base(ativo, volumefinanceiro, numeronegocios, quantidade, contratosaberto)
        {
        }

        /// <summary>
        /// Expects exactly 5 tab-separated columns, read in order as Ativo, VolumeFinanceiro,
        /// NumeroNegocios, Quantidade and ContratosAberto; no fraction is removed, so "10.0" in the
        /// NumeroNegocios or Quantidade column fails.
        /// </summary>
        public static VolumeAcao Parse(string VolumeAcao)
        {
            string[] values;
            string Ativo;
            decimal VolumeFinanceiro;
            int NumeroNegocios;
            long Quantidade;
            decimal ContratosAberto;

            values = VolumeAcao.Split('\t');
            if (values.Length != 5)
                throw new InvalidCastException();
            try
            {
                Ativo = values[0].Trim();
                VolumeFinanceiro = decimal.Parse(values[1].Trim(), Connection.USCulture);
                NumeroNegocios = int.Parse(values[2].Trim(), Connection.USCulture);
                Quantidade = long.Parse(values[3].Trim(), Connection.USCulture);
                ContratosAberto = decimal.Parse(values[4].Trim(), Connection.USCulture);

                return new VolumeAcao(Ativo, VolumeFinanceiro, NumeroNegocios, Quantidade, ContratosAberto);
            }
            catch (Exception ex)
            {
                throw new InvalidCastException("Erro de formatação", ex);
            }
        }
    }
    /// <summary>
    /// Carries the base Volume type, so handlers cast to VolumeAcao when they need the subclass.
    /// </summary>
    public class VolumeEventArgs : EventArgs
    {
        public readonly Volume Volume;

        public VolumeEventArgs(Volume Volume)
        {
            this.Volume = Volume;
        }
    }
}
