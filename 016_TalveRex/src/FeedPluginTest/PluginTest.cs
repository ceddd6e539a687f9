/*
 * Connects a host application to a market-data feed and translates the feed's events into the
 * plugin types the host expects. `start` fetches broker and server lists from a web service as XML
 * DataSets and opens a `Connection` to the first server row. It then wires the connection's events
 * to the `Trata*` handlers, which repackage ticks, trades, volumes, best offers, auction states
 * and book changes and pass them to the callbacks the host supplied. Symbol lookup, search and
 * candle history query the same service on each call, using the stored user and pass. Static lists
 * shared by every instance record which symbols are BMF, which are subscribed and which have had
 * their first tick, and `start` must run before anything that touches `conn`.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Net.Sockets;
using System.Threading;
using System.Runtime.Remoting;
using System.Timers;
using System.Collections;

using DataFeedContract;
using DataFeedContract.DataFeedTypes;
using System.Data;
using System.Text.RegularExpressions;
using TalveRex;

namespace FeedPluginTest
{
    public class PluginTest : IDataFeedPlugin
    {
        /// <summary>
        /// Kept exactly as the host passed them. `start` uppercases them for the broker list, the
        /// server list and the `Connection`, but the later lookups and history requests send these
        /// stored values unchanged.
        /// </summary>
        public String user;
        public String pass;
        /// <summary>
        /// Null until `start` reaches the constructor call. The subscribe, unsubscribe and timer
        /// methods dereference it directly, so they need a prior successful `start`.
        /// </summary>
        public Connection conn;

        /// <summary>
        /// These host delegates are stored by `start` and invoked without a null check. The host
        /// must pass non-null callbacks before any connection event or server error can arrive.
        /// </summary>
        public LoginCallback loginCallback;
        public QuoteCallback quoteCallback;
        public BookOfferCallback bookOfferCallback;
        public ErrorCallback errorCallback;

        /// <summary>
        /// Symbols whose quotes are tagged `EExchangePlugin.BMF`. `getSymbolInfo` adds to it
        /// whenever AouM is not "1", and `subscribeQuote` adds only when AouM is "2". Nothing
        /// removes entries, and `getSymbolInfo` does not check for duplicates; a duplicate does not
        /// change the `IndexOf` tests the handlers use. The list is static, so every instance in
        /// the process shares it.
        /// </summary>
        public static ArrayList ListaAtivoBMF = new ArrayList();
        /// <summary>
        /// Symbols currently subscribed for quotes. `subscribeQuote` uses it to skip symbols
        /// already subscribed, and `unsubscribeQuote` removes them.
        /// </summary>
        public static ArrayList AtivoAssinado = new ArrayList();
        /// <summary>
        /// Last server time received through `TrataHora`. It starts at midnight of the current day,
        /// so before any time event it already lags the local clock.
        /// </summary>
        public static DateTime HoraServidor = DateTime.Today;
        /// <summary>
        /// Symbols that have already received their first tick. `TrataCotacao` checks it to choose
        /// between the first-tick and later-tick layouts. It is never cleared, so a symbol keeps
        /// its place even after an unsubscribe and resubscribe.
        /// </summary>
        public static ArrayList PrimeiraConsulta = new ArrayList();


        /// <summary>
        /// Created with a 20 000 ms interval but not enabled and with no handler. `start` attaches
        /// `OnTimedEvent` and enables it only after `Connect` succeeds.
        /// </summary>
        public System.Timers.Timer aTimer = new System.Timers.Timer(20000);

        private delegate void MensagemADMdelegate(String dados);

        /// <summary>
        /// Credentials and callbacks are stored before any network call, so handlers fired during
        /// `Connect` can already reach the host. Any exception from the HTTP reads, the port parse
        /// or `Connect` ends up as `loginCallback(false, message)`. Success is not reported here
        /// but later, by `TrataMensagem`.
        /// </summary>
        public void start(String user, String pass, LoginCallback loginCallback, QuoteCallback quoteCallback, BookOfferCallback bookOfferCallback, ErrorCallback errorCallback)
        {
            this.user = user;
            this.pass = pass;
            this.loginCallback = loginCallback;
            this.quoteCallback = quoteCallback;
            this.bookOfferCallback = bookOfferCallback;
            this.errorCallback = errorCallback;

            try
            {
                DataSet dsCorretoras = new DataSet();
                // The XML response is loaded into a DataSet, and only this DataSet is handed to
                // the connection at the `dsCorretoras` assignment. The server list below is read
                // the same way and consulted only for its first row.
                dsCorretoras.ReadXml("http://webservice.marketfeed.example/WsFeed/Feed.asmx/ListaCorretoras?login=" + user.ToUpper() + "&senha=" + pass.ToUpper());
                DataSet dsServidor = new DataSet();
                dsServidor.ReadXml("http://webservice.marketfeed.example/WsFeed/Feed.asmx/ListaServidores?login=" + user.ToUpper() + "&senha=" + pass.ToUpper());

                // If the server list has no rows, these defaults reach the `Connection` unchanged:
                // an empty host and port 0.
                String ws = "";
                int porta = 0;
                if (dsServidor.Tables[0].Rows.Count > 0)
                {
                    ws = dsServidor.Tables[0].Rows[0]["ip"].ToString();
                    // `int.Parse` throws on a non-numeric or empty port. The catch block then
                    // reports the failed login with that message.
                    porta = int.Parse(dsServidor.Tables[0].Rows[0]["porta"].ToString());
                }

                conn = new Connection(user.ToUpper(), pass.ToUpper(), ws, porta);
                conn.dsCorretoras = dsCorretoras;
                // The handlers are attached before `Connect`, so events raised while connecting
                // already reach them. A handler attached later would miss those events.
                conn.Message += new MessageEventHandler(TrataMensagem);
                conn.Error += new MessageEventHandler(TrataErro);
                conn.Tick += new TickEventHandler(TrataCotacao);
                conn.Book += new BookEventHandler(TrataBook);
                conn.Hour += new HourEventHandler(TrataHora);
                conn.Trade += new TradeEventHandler(TrataTrade);
                conn.Volume += new VolumeEventHandler(TrataVolume);
                conn.Leilao += new LeilaoEventHandler(TrataLeilao);
                conn.BestOffer += new BestOfferEventHandler(TrataBestOffer);

                conn.Connect();

                // Armed only after `Connect` returns without throwing. After that, `Elapsed` fires
                // every 20 seconds.
                aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                aTimer.Interval = 20000;
                aTimer.Enabled = true;
            }
            catch (Exception e)
            {
                loginCallback(false, e.Message);
            }
        }

        /// <summary>
        /// Any exception from `Disconnect` is discarded, including the null reference raised when
        /// `start` never created `conn`. The host gets no error callback from this path.
        /// </summary>
        public void stop()
        {
            try
            {
                conn.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// `System.Timers.Timer` raises `Elapsed` on a thread-pool thread. The checks run only
        /// while the connection reports it is connected, and compare the last server time plus 60
        /// seconds with the local clock. For example, if `HoraServidor` is 10:00:00 and the local
        /// time is 10:01:05, the inner condition holds.
        /// </summary>
        private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            if (conn.IsConnected)
            {
                if (HoraServidor.AddSeconds(60) < System.DateTime.Now)
                {
                }
            }
        }

        /// <summary>
        /// Any Message event from the connection counts as a login success, and its payload is not
        /// inspected. `loginCallback(true, "")` can therefore fire once for every message the
        /// connection raises.
        /// </summary>
        public void TrataMensagem(object sender, EventArgs e)
        {
            loginCallback(true, "");
        }

        public void TrataErro(object sender, EventArgs e)
        {
            // A direct cast, so it throws `InvalidCastException` if the connection ever raises
            // `Error` with another `EventArgs` type. The message text goes to `processMessage` to
            // be mapped to an error action.
            MessageEventArgs erro = (MessageEventArgs)e;
            processMessage(erro.Message);
        }

        /// <summary>
        /// Builds a quote carrying only the trade's last price, time, buyer broker, seller broker
        /// and quantity. Every other slot is null.
        /// </summary>
        public void TrataTrade(object sender, TradeEventArgs e)
        {
            // Every handler starts from Bovespa/Equity. Membership in `ListaAtivoBMF` changes only
            // the exchange, so BMF symbols are still sent with `EMarketPlugin.Equity`.
            EExchangePlugin exchange = EExchangePlugin.Bovespa;
            EMarketPlugin market = EMarketPlugin.Equity;

            //Verificar se o ativo é do BMF
            if (ListaAtivoBMF.IndexOf(e.Trade.Ativo) > -1)
                exchange = EExchangePlugin.BMF;

            // `QuotePluginQT` takes 26 positional arguments, and a value's meaning comes only from
            // its position. When editing, keep every null in place so later values do not shift
            // into the wrong slot.
            QuotePluginQT quotePluginQT = new QuotePluginQT(
                        exchange, //bolsa
                        market, //mercado
                        e.Trade.Ativo, //ativo
                        e.Trade.UltimaCotacao, //ultimo preco
                        null, //Open interest
                        e.Trade.UltimaHora, //time
                        null, //status
                        null, //OfferBidPrice
                        null, //OfferBidVolume
                        null, //OfferOfferPrice
                        null, //OfferOfferVolume
                        null, //PreviousClosingPrice
                        null, //OpenPrice
                        null, //LowPrice
                        null, //AveragePrice
                        null, //HighPrice
                        null, //VolumeQty
                        null, //VolumeFinancial
                        null, //VolumeTrade
                        null, //BestOfferBuyQty
                        null, //BestOfferSellQty
                        null, //ClosingPriceDay
                        null, //QtdNegociosParcial
                        e.Trade.Comprador, //CompradorCorretora
                        e.Trade.Vendedor, //VendedorCorretora
                        e.Trade.Quantidade //Quantidade do Neg-Comprador
                );

            quoteCallback(quotePluginQT);
        }

        /// <summary>
        /// Builds a quote carrying only volume-related fields. Which figure the host reads as which
        /// field depends entirely on the argument positions below.
        /// </summary>
        public void TrataVolume(object sender, VolumeEventArgs e)
        {
            EExchangePlugin exchange = EExchangePlugin.Bovespa;
            EMarketPlugin market = EMarketPlugin.Equity;

            //Verificar se o ativo é do BMF
            if (ListaAtivoBMF.IndexOf(e.Volume.Ativo) > -1)
                exchange = EExchangePlugin.BMF;

            // As passed: `Quantidade` fills the 17th slot, `NumeroNegocios` the 18th,
            // `VolumeFinanceiro` the 19th and `ContratosAberto` the 22nd, matched against the
            // constructor's order rather than the trailing comments.
            QuotePluginQT quotePluginQT = new QuotePluginQT(
                        exchange, //bolsa
                        market, //mercado
                        e.Volume.Ativo, //ativo
                        null, //ultimo preco
                        null, //Open interest
                        null, //time
                        null, //status
                        null, //OfferBidPrice
                        null, //OfferBidVolume
                        null, //OfferOfferPrice
                        null, //OfferOfferVolume
                        null, //PreviousClosingPrice
                        null, //OpenPrice
                        null, //LowPrice
                        null, //AveragePrice
                        null, //HighPrice
                        e.Volume.Quantidade, //VolumeQty
                        e.Volume.NumeroNegocios, //VolumeFinancial
                        e.Volume.VolumeFinanceiro, //VolumeTrade
                        null, //BestOfferBuyQty
                        null, //BestOfferSellQty
                        e.Volume.ContratosAberto, //ClosingPriceDay
                        null, //QtdNegociosParcial
                        null, //CompradorCorretora
                        null, //VendedorCorretora
                        null //Quantidade do Neg-Comprador
                );

            quoteCallback(quotePluginQT);
        }

        /// <summary>
        /// The first tick seen for a symbol carries its last price and time. Later ticks send those
        /// two as null and carry only the session statistics. For example, the first tick for a
        /// symbol takes the `else` branch and records the symbol. Its second tick finds the symbol
        /// in `PrimeiraConsulta` and takes the shorter branch.
        /// </summary>
        public void TrataCotacao(object sender, TickEventArgs e)
        {

            EExchangePlugin exchange = EExchangePlugin.Bovespa;
            EMarketPlugin market = EMarketPlugin.Equity;

            //Verificar se o ativo é do BMF
            if (ListaAtivoBMF.IndexOf(e.Tick.Ativo) > -1)
                exchange = EExchangePlugin.BMF;

            QuotePluginQT quotePluginQT;

            // Because `PrimeiraConsulta` is static and never cleared, this check is per process,
            // not per subscription or per connection.
            if (PrimeiraConsulta.IndexOf(e.Tick.Ativo) > -1)
            {
                quotePluginQT = new QuotePluginQT(
                        exchange, //bolsa
                        market, //mercado
                        e.Tick.Ativo, //ativo
                        null, //ultimo preco
                        e.Tick.Variacao, //Open interest
                        null, //time
                        null, //status
                        null, //OfferBidPrice
                        null, //OfferBidVolume
                        null, //OfferOfferPrice
                        null, //OfferOfferVolume
                        e.Tick.FechamentoAnterior, //PreviousClosingPrice
                        e.Tick.Abertura, //OpenPrice
                        e.Tick.Minima, //LowPrice
                        e.Tick.Media, //AveragePrice
                        e.Tick.Maxima, //HighPrice
                        null, //VolumeQty
                        e.Tick.NumeroDeNegocios, //VolumeFinancial
                        null, //VolumeTrade
                        null, //BestOfferBuyQty
                        null, //BestOfferSellQty
                        null, //ClosingPriceDay
                        e.Tick.Media, //QtdNegociosParcial
                        null, //CompradorCorretora
                        null, //VendedorCorretora
                        null //Quantidade do Neg-Comprador
                        );

                quoteCallback(quotePluginQT);
            }
            else
            {
                // On a first tick, BMF symbols place `QuantidadeUltimoNegocio` in the 22nd slot,
                // while other symbols place it in the 26th. The two branches are otherwise
                // identical.
                if (ListaAtivoBMF.IndexOf(e.Tick.Ativo) > -1)
                {

                    quotePluginQT = new QuotePluginQT(
                        exchange, //bolsa
                        market, //mercado
                        e.Tick.Ativo, //ativo
                        e.Tick.UltimaCotacao, //ultimo preco
                        e.Tick.Variacao, //Open interest
                        e.Tick.UltimaHora, //time
                        null, //status
                        null, //OfferBidPrice
                        null, //OfferBidVolume
                        null, //OfferOfferPrice
                        null, //OfferOfferVolume
                        e.Tick.FechamentoAnterior, //PreviousClosingPrice
                        e.Tick.Abertura, //OpenPrice
                        e.Tick.Minima, //LowPrice
                        e.Tick.Media, //AveragePrice
                        e.Tick.Maxima, //HighPrice
                        null, //VolumeQty
                        e.Tick.NumeroDeNegocios, //VolumeFinancial
                        null, //VolumeTrade
                        null, //BestOfferBuyQty
                        null, //BestOfferSellQty
                        e.Tick.QuantidadeUltimoNegocio, //ClosingPriceDay
                        e.Tick.Media, //QtdNegociosParcial
                        null, //CompradorCorretora
                        null, //VendedorCorretora
                        null //Quantidade do Neg-Comprador
                        );

                    quoteCallback(quotePluginQT);
                }
                else
                {
                    quotePluginQT = new QuotePluginQT(
                        exchange, //bolsa
                        market, //mercado
                        e.Tick.Ativo, //ativo
                        e.Tick.UltimaCotacao, //ultimo preco
                        e.Tick.Variacao, //Open interest
                        e.Tick.UltimaHora, //time
                        null, //status
                        null, //OfferBidPrice
                        null, //OfferBidVolume
                        null, //OfferOfferPrice
                        null, //OfferOfferVolume
                        e.Tick.FechamentoAnterior, //PreviousClosingPrice
                        e.Tick.Abertura, //OpenPrice
                        e.Tick.Minima, //LowPrice
                        e.Tick.Media, //AveragePrice
                        e.Tick.Maxima, //HighPrice
                        null, //VolumeQty
                        e.Tick.NumeroDeNegocios, //VolumeFinancial
                        null, //VolumeTrade
                        null, //BestOfferBuyQty
                        null, //BestOfferSellQty
                        null, //ClosingPriceDay
                        e.Tick.Media, //QtdNegociosParcial
                        null, //CompradorCorretora
                        null, //VendedorCorretora
                        e.Tick.QuantidadeUltimoNegocio //Quantidade do Neg-Comprador
                        );

                    quoteCallback(quotePluginQT);
                }
                // The symbol is recorded only after the callback returns. If `quoteCallback`
                // throws, the symbol is not added, and its next tick takes the first-tick branch
                // again.
                PrimeiraConsulta.Add(e.Tick.Ativo);
            }

        }

        /// <summary>
        /// The four best-offer values `Ocp`, `Ovd`, `Voc` and `Vov` fill slots 8 to 11 in that
        /// order, and every other field is null.
        /// </summary>
        public void TrataBestOffer(object sender, BestOfferEventArgs e)
        {
            EExchangePlugin exchange = EExchangePlugin.Bovespa;
            EMarketPlugin market = EMarketPlugin.Equity;

            //Verificar se o ativo é do BMF
            if (ListaAtivoBMF.IndexOf(e.BestOffer.Ativo) > -1)
                exchange = EExchangePlugin.BMF;

            QuotePluginQT quotePluginQT = new QuotePluginQT(
                        exchange, //bolsa
                        market, //mercado
                        e.BestOffer.Ativo, //ativo
                        null, //ultimo preco
                        null, //Open interest
                        null, //time
                        null, //status
                        e.BestOffer.Ocp, //OfferBidPrice
                        e.BestOffer.Ovd, //OfferBidVolume
                        e.BestOffer.Voc, //OfferOfferPrice
                        e.BestOffer.Vov, //OfferOfferVolume
                        null, //PreviousClosingPrice
                        null, //OpenPrice
                        null, //LowPrice
                        null, //AveragePrice
                        null, //HighPrice
                        null, //VolumeQty
                        null, //VolumeFinancial
                        null, //VolumeTrade
                        null, //BestOfferBuyQty
                        null, //BestOfferSellQty
                        null, //ClosingPriceDay
                        null, //QtdNegociosParcial
                        null, //CompradorCorretora
                        null, //VendedorCorretora
                        null //Quantidade do Neg-Comprador
                        );

            quoteCallback(quotePluginQT);
        }

        /// <summary>
        /// Maps the feed's numeric auction state to `EStatusPlugin` as the cases list. Codes 2, 3,
        /// 6 and 10 all become `Closed`, and 4 and 11 both become `SuspendedDueVolatility`. Any
        /// code outside 1 to 11, such as 0, keeps the initial `Continuous`, the same result as code
        /// 8.
        /// </summary>
        public void TrataLeilao(object sender, LeilaoEventArgs e)
        {
            EStatusPlugin estado = EStatusPlugin.Continuous;
            switch (e.Leilao.Estado)
            {
                case 1:
                    estado = EStatusPlugin.PreClosingOpening;
                    break;
                case 2:
                    estado = EStatusPlugin.Closed;
                    break;
                case 3:
                    estado = EStatusPlugin.Closed;
                    break;
                case 4:
                    estado = EStatusPlugin.SuspendedDueVolatility;
                    break;
                case 5:
                    estado = EStatusPlugin.Open;
                    break;
                case 6:
                    estado = EStatusPlugin.Closed;
                    break;
                case 7:
                    estado = EStatusPlugin.Oscillation;
                    break;
                case 8:
                    estado = EStatusPlugin.Continuous;
                    break;
                case 9:
                    estado = EStatusPlugin.PreNegotiation;
                    break;
                case 10:
                    estado = EStatusPlugin.Closed;
                    break;
                case 11:
                    estado = EStatusPlugin.SuspendedDueVolatility;
                    break;
            }

            EExchangePlugin exchange = EExchangePlugin.Bovespa;
            EMarketPlugin market = EMarketPlugin.Equity;
            QuotePluginQT quotePluginQT;

            //Verificar se o ativo é do BMF
            if (ListaAtivoBMF.IndexOf(e.Leilao.Ativo) > -1)
            {
                exchange = EExchangePlugin.BMF;
                quotePluginQT = new QuotePluginQT(
                        exchange, //bolsa
                        market, //mercado
                        e.Leilao.Ativo, //ativo
                        null, //ultimo preco
                        null, //Open interest
                        null, //time
                        estado, //status
                        null, //OfferBidPrice
                        null, //OfferBidVolume
                        null, //OfferOfferPrice
                        null, //OfferOfferVolume
                        null, //PreviousClosingPrice
                        null, //OpenPrice
                        null, //LowPrice
                        null, //AveragePrice
                        null, //HighPrice
                        null, //VolumeQty
                        null, //VolumeFinancial
                        null, //VolumeTrade
                        null, //BestOfferBuyQty
                        null, //BestOfferSellQty
                        null, //ClosingPriceDay
                        null, //QtdNegociosParcial
                        null, //CompradorCorretora
                        null, //VendedorCorretora
                        null //Quantidade do Neg-Comprador
                        );
                
            }
            else
            {
                quotePluginQT = new QuotePluginQT(
                        exchange, //bolsa
                        market, //mercado
                        e.Leilao.Ativo, //ativo
                        null, //ultimo preco
                        null, //Open interest
                        null, //time
                        estado, //status
                        null, //OfferBidPrice
                        null, //OfferBidVolume
                        null, //OfferOfferPrice
                        null, //OfferOfferVolume
                        null, //PreviousClosingPrice
                        null, //OpenPrice
                        null, //LowPrice
                        null, //AveragePrice
                        null, //HighPrice
                        null, //VolumeQty
                        null, //VolumeFinancial
                        null, //VolumeTrade
                        null, //BestOfferBuyQty
                        null, //BestOfferSellQty
                        null, //ClosingPriceDay
                        null, //QtdNegociosParcial
                        null, //CompradorCorretora
                        null, //VendedorCorretora
                        null //Quantidade do Neg-Comprador
                        );
                
            }

            quoteCallback(quotePluginQT);
        }

        /// <summary>
        /// `Tipo` is compared case-sensitively with "insert", "delete" and "update". Any other
        /// value produces no callback. `Sentido` "V" maps to `Bid`, and any other value, including
        /// null, maps to `Offer`.
        /// </summary>
        public void TrataBook(object sender, BookEventArgs e)
        {

            //Verifica se a postagem do book é de insercao
            if (e.Book.Tipo == "insert")
            {
                Book_InsertOfferPluginQT bookInsertOfferPluginQT = new Book_InsertOfferPluginQT(
                    e.Book.Indice.ToString(), //posicao
                    e.Book.Preco.ToString().Replace(",", "."), //preco
                    e.Book.Quantidade.ToString(), //quantidade
                    e.Book.IdCorretora.ToString(), //corretora
                    e.Book.Data.ToString() //data
                );

                EBookDirection sentido = EBookDirection.Offer;
                if (e.Book.Sentido == "V")
                    sentido = EBookDirection.Bid;

                Book_UpdateOfferPluginQT book_UpdateOfferPluginQT = new Book_UpdateOfferPluginQT(
                    e.Book.CodAtivo, //ativo
                    sentido,
                    bookInsertOfferPluginQT
                );

                bookOfferCallback(book_UpdateOfferPluginQT);
            }

            //Verifica se a postagem do book é de delecao
            if (e.Book.Tipo == "delete")
            {

                // `TipoDelete` 2 selects `Priority` and 3 selects `PriorityAndPositional`. Every
                // other value, including 1, stays `Positional`.
                EBookCancelType tipoCancelamento = EBookCancelType.Positional;
                if (e.Book.TipoDelete == 2) //CancelPriority
                    tipoCancelamento = EBookCancelType.Priority;

                if (e.Book.TipoDelete == 3) //CancelPositionalAndPriority
                    tipoCancelamento = EBookCancelType.PriorityAndPositional;

                EBookDirection sentido = EBookDirection.Offer;
                if (e.Book.Sentido == "V")
                    sentido = EBookDirection.Bid;

                Book_CancelOfferPluginQT bookCancelOfferPluginQT = new Book_CancelOfferPluginQT(
                    e.Book.Indice.ToString(), //Posicao
                    tipoCancelamento //Tipo cancelamento
                );

                Book_UpdateOfferPluginQT book_UpdateOfferPluginQT = new Book_UpdateOfferPluginQT(
                    e.Book.CodAtivo, //ativo
                    sentido,
                    bookCancelOfferPluginQT
                );

                bookOfferCallback(book_UpdateOfferPluginQT);
            }

            //Verifica se a postagem do book é de atualizacao
            if (e.Book.Tipo == "update")
            {

                // An update is delivered as two callbacks for the same symbol and side. First
                // comes a positional cancel at `IndiceAnterior`, then an insert at `Indice` with
                // the new price and quantity. This order means the cancel refers to the position
                // before the insert is applied.
                EBookCancelType tipoCancelamento = EBookCancelType.Positional;

                EBookDirection sentido = EBookDirection.Offer;
                if (e.Book.Sentido == "V")
                    sentido = EBookDirection.Bid;

                Book_CancelOfferPluginQT bookCancelOfferPluginQT = new Book_CancelOfferPluginQT(
                    e.Book.IndiceAnterior.ToString(), //Posicao
                    tipoCancelamento //Tipo cancelamento
                );

                Book_UpdateOfferPluginQT book_UpdateOfferPluginQT = new Book_UpdateOfferPluginQT(
                    e.Book.CodAtivo, //ativo
                    sentido,
                    bookCancelOfferPluginQT
                );

                bookOfferCallback(book_UpdateOfferPluginQT);

                Book_InsertOfferPluginQT bookInsertOfferPluginQT = new Book_InsertOfferPluginQT(
                    e.Book.Indice.ToString(), //posicao
                    e.Book.Preco.ToString().Replace(",", "."), //preco
                    e.Book.Quantidade.ToString(), //quantidade
                    e.Book.IdCorretora.ToString(), //corretora
                    e.Book.Data.ToString() //data
                );

                sentido = EBookDirection.Offer;
                if (e.Book.Sentido == "V")
                    sentido = EBookDirection.Bid;

                book_UpdateOfferPluginQT = new Book_UpdateOfferPluginQT(
                    e.Book.CodAtivo, //ativo
                    sentido,
                    bookInsertOfferPluginQT
                );

                bookOfferCallback(book_UpdateOfferPluginQT);
            }
        }

        /// <summary>
        /// This only records the time. `OnTimedEvent` reads it on the timer thread.
        /// </summary>
        public void TrataHora(object sender, HourEventArgs e)
        {
            HoraServidor = e.DateTime;
        }

        /// <summary>
        /// `timeScale` '1' requests one-minute intraday candles between both dates. Any other
        /// character requests daily candles from `dateFrom`, and `dateTo` is not sent for those.
        /// Any exception, whether network, missing table or parse, is swallowed, and the method
        /// returns the candles added so far, possibly none.
        /// </summary>
        public List<CandlePluginQT> getHistoricalData(String symbol, DateTime dateFrom, DateTime dateTo, char timeScale, Boolean all)
        {
            List<CandlePluginQT> ListaCandle = new List<CandlePluginQT>();

            try
            {
                String Timeframe = "LongoPrazo";
                if (timeScale == '1')
                    Timeframe = "Intraday";

                String FonteDados = "";

                if (Timeframe == "Intraday")
                    FonteDados = "http://webservice.marketfeed.example/WsFeed/Feed.asmx/JSON_SID2?minutos=1&login=" + user + "&senha=" + pass + "&CODigo=" + symbol + "&DATAINICIAL=" + dateFrom.ToString("yyyy-MM-dd") + "&datafinal=" + dateTo.ToString("yyyy-MM-dd");
                else
                    FonteDados = "http://webservice.marketfeed.example/WsFeed/Feed.asmx/JSON_LP?Periodo=D&login=" + user + "&senha=" + pass + "&CODigo=" + symbol + "&DATAINICIAL=" + dateFrom.ToString("yyyy-MM-dd");

                DataSet Cotacao = new DataSet();
                Cotacao.ReadXml(FonteDados);
                // The first cell of the first table holds the whole candle payload as text. If the
                // response has no rows, `Rows[0]` throws and the method returns an empty list.
                DataTable DadosConvertidos = JsonStringToDataTable(Cotacao.Tables[0].Rows[0][0].ToString(), Timeframe);

                for (int i = 0; i < DadosConvertidos.Rows.Count; i++)
                {
                    // Both bounds are strict, so a candle stamped exactly at `dateFrom` or
                    // `dateTo` is dropped unless `all` is true. The "data" lookup matches the
                    // "Data" column because `DataTable` column lookup ignores case when the name
                    // is unique.
                    if (((DateTime.Parse(DadosConvertidos.Rows[i]["data"].ToString()) > dateFrom) && (DateTime.Parse(DadosConvertidos.Rows[i]["data"].ToString()) < dateTo)) || all == true)
                    {
                        // Prices are parsed with the invariant culture, so the payload must use a
                        // dot as the decimal mark. Both volume arguments come from QTot, and the
                        // last three values are fixed at 0.
                        CandlePluginQT Candle = new CandlePluginQT(
                            symbol,
                            DateTime.Parse(DadosConvertidos.Rows[i]["data"].ToString()),
                            float.Parse(DadosConvertidos.Rows[i]["Abe"].ToString(), System.Globalization.CultureInfo.InvariantCulture), //open
                            float.Parse(DadosConvertidos.Rows[i]["Max"].ToString(), System.Globalization.CultureInfo.InvariantCulture), //high
                            float.Parse(DadosConvertidos.Rows[i]["Min"].ToString(), System.Globalization.CultureInfo.InvariantCulture), //low
                            float.Parse(DadosConvertidos.Rows[i]["Fec"].ToString(), System.Globalization.CultureInfo.InvariantCulture), //close
                            float.Parse(DadosConvertidos.Rows[i]["QTot"].ToString(), System.Globalization.CultureInfo.InvariantCulture), //volume
                            float.Parse(DadosConvertidos.Rows[i]["QTot"].ToString(), System.Globalization.CultureInfo.InvariantCulture), //volumeTotal
                            0, //longoPrazoAberto
                            0, //longoPrazoEncerrado
                            0 //longoPrazoNovo
                        );

                        ListaCandle.Add(Candle);
                    }
                }

            }
            catch (Exception e)
            {
                String msg = e.Message;
            }

            return ListaCandle;
        }

        /// <summary>
        /// An AouM of "1" gives a Bovespa result whose market follows tipopapel: 1 is Equity, 3 is
        /// Options, 4 is Index and 90 is Others. Any other tipopapel leaves the result null. Any
        /// other AouM gives BMF/Futures and also adds the symbol to `ListaAtivoBMF`. An empty
        /// response or any exception returns null.
        /// </summary>
        public SecIDPluginQT getSymbolInfo(String symbol)
        {
            SecIDPluginQT SecIDPlugin = null;

            try
            {
                DataSet AtivoConsultado = new DataSet();
                AtivoConsultado.ReadXml("http://webservice.marketfeed.example/WsFeed/Feed.asmx/BuscaPorAtivo?login=" + user + "&senha=" + pass + "&codativo=" + symbol);
                if (AtivoConsultado.Tables[0].Rows.Count > 0)
                {
                    if (AtivoConsultado.Tables[0].Rows[0]["AouM"].ToString() == "1")
                    {
                        if (AtivoConsultado.Tables[0].Rows[0]["tipopapel"].ToString() == "1")
                            SecIDPlugin = new SecIDPluginQT(EExchangePlugin.Bovespa, EMarketPlugin.Equity, symbol, AtivoConsultado.Tables[0].Rows[0]["Ativo"].ToString());

                        if (AtivoConsultado.Tables[0].Rows[0]["tipopapel"].ToString() == "3")
                            SecIDPlugin = new SecIDPluginQT(EExchangePlugin.Bovespa, EMarketPlugin.Options, symbol, AtivoConsultado.Tables[0].Rows[0]["Ativo"].ToString());

                        if (AtivoConsultado.Tables[0].Rows[0]["tipopapel"].ToString() == "4")
                            SecIDPlugin = new SecIDPluginQT(EExchangePlugin.Bovespa, EMarketPlugin.Index, symbol, AtivoConsultado.Tables[0].Rows[0]["Ativo"].ToString());

                        if (AtivoConsultado.Tables[0].Rows[0]["tipopapel"].ToString() == "90")
                            SecIDPlugin = new SecIDPluginQT(EExchangePlugin.Bovespa, EMarketPlugin.Others, symbol, AtivoConsultado.Tables[0].Rows[0]["Ativo"].ToString());
                    }
                    else
                    {
                        ListaAtivoBMF.Add(symbol);
                        SecIDPlugin = new SecIDPluginQT(EExchangePlugin.BMF, EMarketPlugin.Futures, symbol, AtivoConsultado.Tables[0].Rows[0]["Ativo"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                String msg = e.Message;
            }

            return SecIDPlugin;
        }

        /// <summary>
        /// One query by name returns candidates, which are filtered to the requested market.
        /// Futures accepts any row with AouM "2" regardless of TipoPapel. The other markets need
        /// AouM "1" and the matching TipoPapel, and a market value not tested here yields an empty
        /// list. Codes and names are trimmed, and errors return whatever was collected.
        /// </summary>
        public List<SecIDPluginQT> searchForSymbols(String symbol, EMarketPlugin market)
        {
            List<SecIDPluginQT> searchResults = new List<SecIDPluginQT>();

            try
            {
                DataSet dsBuscaSimbolo = new DataSet();
                dsBuscaSimbolo.ReadXml("http://webservice.marketfeed.example/WsFeed/Feed.asmx/BuscaAtivoEspecifico?login=" + user + "&senha=" + pass + "&nome=" + symbol);

                if (market == EMarketPlugin.Equity)
                {
                    for (int i = 0; i < dsBuscaSimbolo.Tables[0].Rows.Count; i++)
                    {
                        if (dsBuscaSimbolo.Tables[0].Rows[i]["AouM"].ToString() == "1" && dsBuscaSimbolo.Tables[0].Rows[i]["TipoPapel"].ToString() == "1")
                        {
                            SecIDPluginQT SecIDPlugin = new SecIDPluginQT(EExchangePlugin.Bovespa, EMarketPlugin.Equity, dsBuscaSimbolo.Tables[0].Rows[i]["codAtivo"].ToString().Trim(), dsBuscaSimbolo.Tables[0].Rows[i]["Ativo"].ToString().Trim());
                            searchResults.Add(SecIDPlugin);
                        }
                    }
                }

                if (market == EMarketPlugin.Options)
                {
                    for (int i = 0; i < dsBuscaSimbolo.Tables[0].Rows.Count; i++)
                    {
                        if (dsBuscaSimbolo.Tables[0].Rows[i]["AouM"].ToString() == "1" && dsBuscaSimbolo.Tables[0].Rows[i]["TipoPapel"].ToString() == "3")
                        {
                            SecIDPluginQT SecIDPlugin = new SecIDPluginQT(EExchangePlugin.Bovespa, EMarketPlugin.Options, dsBuscaSimbolo.Tables[0].Rows[i]["codAtivo"].ToString().Trim(), dsBuscaSimbolo.Tables[0].Rows[i]["Ativo"].ToString().Trim());
                            searchResults.Add(SecIDPlugin);
                        }
                    }
                }

                if (market == EMarketPlugin.Futures)
                {
                    for (int i = 0; i < dsBuscaSimbolo.Tables[0].Rows.Count; i++)
                    {
                        if (dsBuscaSimbolo.Tables[0].Rows[i]["AouM"].ToString() == "2")
                        {
                            SecIDPluginQT SecIDPlugin = new SecIDPluginQT(EExchangePlugin.BMF, EMarketPlugin.Futures, dsBuscaSimbolo.Tables[0].Rows[i]["codAtivo"].ToString().Trim(), dsBuscaSimbolo.Tables[0].Rows[i]["Ativo"].ToString().Trim());
                            searchResults.Add(SecIDPlugin);
                        }
                    }
                }

                if (market == EMarketPlugin.Others)
                {
                    for (int i = 0; i < dsBuscaSimbolo.Tables[0].Rows.Count; i++)
                    {
                        if (dsBuscaSimbolo.Tables[0].Rows[i]["AouM"].ToString() == "1" && dsBuscaSimbolo.Tables[0].Rows[i]["TipoPapel"].ToString() == "90")
                        {
                            SecIDPluginQT SecIDPlugin = new SecIDPluginQT(EExchangePlugin.Bovespa, EMarketPlugin.Others, dsBuscaSimbolo.Tables[0].Rows[i]["codAtivo"].ToString().Trim(), dsBuscaSimbolo.Tables[0].Rows[i]["Ativo"].ToString().Trim());
                            searchResults.Add(SecIDPlugin);
                        }
                    }
                }

                if (market == EMarketPlugin.Index)
                {
                    for (int i = 0; i < dsBuscaSimbolo.Tables[0].Rows.Count; i++)
                    {
                        if (dsBuscaSimbolo.Tables[0].Rows[i]["AouM"].ToString() == "1" && dsBuscaSimbolo.Tables[0].Rows[i]["TipoPapel"].ToString() == "4")
                        {
                            SecIDPluginQT SecIDPlugin = new SecIDPluginQT(EExchangePlugin.Bovespa, EMarketPlugin.Index, dsBuscaSimbolo.Tables[0].Rows[i]["codAtivo"].ToString().Trim(), dsBuscaSimbolo.Tables[0].Rows[i]["Ativo"].ToString().Trim());
                            searchResults.Add(SecIDPlugin);
                        }
                    }
                }


                
            }
            catch(Exception e)
            {
                String msg = e.Message;
            }

            return searchResults;
        }

        public void subscribeQuote(List<String> symbols)
        {
            foreach (String symbol in symbols)
            {
                // Already-subscribed symbols are skipped. A new symbol is subscribed and recorded
                // before its classification lookup. This method has no catch, so a failed lookup
                // throws to the caller and leaves that symbol subscribed with the remaining
                // symbols unprocessed.
                if (AtivoAssinado.IndexOf(symbol) == -1) 
                {
                    conn.AssinaAtivo(symbol);
                    AtivoAssinado.Add(symbol);

                    DataSet dsBuscaAtivo = new DataSet();
                    dsBuscaAtivo.ReadXml("http://webservice.marketfeed.example/WsFeed/Feed.asmx/BuscaPorAtivo?login=" + user + "&senha=" + pass + "&codativo=" + symbol);
                    if (dsBuscaAtivo.Tables[0].Rows.Count > 0)
                    {
                        // Only AouM "2" marks a symbol as BMF here, whereas `getSymbolInfo` marks
                        // any AouM other than "1".
                        if (dsBuscaAtivo.Tables[0].Rows[0]["AouM"].ToString() == "2")
                            ListaAtivoBMF.Add(symbol);
                    }
                }
            }
        }

        public void unsubscribeQuote(List<String> symbols)
        {
            // `ClearAtivo` is sent for every listed symbol, subscribed or not. `ArrayList.Remove`
            // does nothing for an absent symbol. `ListaAtivoBMF` and `PrimeiraConsulta` keep their
            // entries.
            foreach (String symbol in symbols)
            {
                conn.ClearAtivo(symbol);
                AtivoAssinado.Remove(symbol);
            }
        }

        public void subscribeBook(List<String> symbols)
        {
            // Book subscriptions are not tracked, so each call is forwarded even for a symbol
            // already subscribed.
            foreach (String symbol in symbols)
            {
                conn.AssinaBook(symbol);
            }
        }

        public void unsubscribeBook(List<String> symbols)
        {
            foreach (String symbol in symbols)
            {
                conn.ClearBook(symbol);
            }
        }

        //PROCESSA MENSAGEM DO SERVIDOR
        public void processMessage(String messageReceived)
        {
            // The text is split on ':'. "cotacao" and "oferta" are ignored. "erro:0" and "erro:1"
            // ask the host to shut down with a fixed message, and "erro:2" reports the service as
            // unavailable with no text. A bare "erro" with no colon makes `msg[1]` throw
            // `IndexOutOfRangeException` inside `TrataErro`.
            String[] msg = messageReceived.Split(':');
            switch (msg[0])
            {
                case "cotacao":
                    break;
                case "oferta":
                    break;
                case "erro":
                    switch (msg[1])
                    {
                        case "0":
                            errorCallback(EErrorAction.Shutdown, "SERVIDOR REAL TIME: Foi identificado outro acesso ao servidor real time utilizando esse mesmo login. Essa conexão será fechada.");
                            break;
                        case "1":
                            errorCallback(EErrorAction.Shutdown, "SERVIDOR REAL TIME: Sua autorização ao servidor real time expirou. Entre em contato com o suporte do feeder.");
                            break;
                        case "2":
                            errorCallback(EErrorAction.ServiceUnavailable, null);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }


        #region LoginHandlers

        /// <summary>
        /// Reports success with a null message, whereas `TrataMensagem` passes an empty string.
        /// </summary>
        private void onLogin()
        {
            loginCallback(true, null);
        }

        /// <summary>
        /// Only `desc` reaches the host; the stack trace and optional text are dropped.
        /// </summary>
        public void onLoginError(String desc, String stackTrace, String optional)
        {
            loginCallback(false, desc);
        }

        #endregion

        #region private utils

        /// <summary>
        /// Parses the candle payload by string splitting, not with a JSON parser. Every value must
        /// be free of commas, braces and brackets, and each object must supply exactly six values
        /// in the order date, open, high, low, close, volume.
        /// </summary>
        public DataTable JsonStringToDataTable(String jsonString, String tipo)
        {
            // Removes the first and last characters of the payload. A string shorter than two
            // characters throws, and the caller turns that into an empty candle list.
            jsonString = jsonString.Substring(1, jsonString.Length - 2);
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Data");
            dataTable.Columns.Add("Abe");
            dataTable.Columns.Add("Max");
            dataTable.Columns.Add("Min");
            dataTable.Columns.Add("Fec");
            dataTable.Columns.Add("QTOT");

            // After every bracket is removed, the objects are separated by the literal "},{". Each
            // piece is then stripped of braces and split on commas.
            string[] jsonStringArray = Regex.Split(jsonString.Replace("[", "").Replace("]", ""), "},{");

            foreach (var item in jsonStringArray)
            {
                string[] jsonStringData = Regex.Split(item.Replace("{", "").Replace("}", ""), ",");
                // Despite the name, this is the number of rows in the piece: fields divided by 6.
                // For example, 13 fields give 2 rows, and the 13th field is ignored.
                int NoOfColumn = jsonStringData.Length / 6;

                for (int rowCount = 0; rowCount < NoOfColumn; rowCount++)
                {
                    DataRow dr = dataTable.NewRow();

                    String data = jsonStringData[rowCount * 6 + 0];

                    DateTime dt = DateTime.Today;
                    // Intraday dates are text parsed with the current culture. Long-term dates are
                    // milliseconds since 1970-01-01 UTC, so 86400000 becomes 1970-01-02 00:00 UTC.
                    if (tipo == "Intraday")
                    {
                        dt = DateTime.Parse(data);
                    }
                    else
                    {
                        DateTime utc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                        double milli = Convert.ToDouble(data);
                        dt = utc.AddMilliseconds(milli);
                    }

                    // The columns are untyped and default to string, so every value is stored as
                    // text. `getHistoricalData` then re-parses each value with `DateTime.Parse` or
                    // `float.Parse`.
                    dr[0] = dt;
                    dr[1] = jsonStringData[rowCount * 6 + 1];
                    dr[2] = jsonStringData[rowCount * 6 + 2];
                    dr[3] = jsonStringData[rowCount * 6 + 3];
                    dr[4] = jsonStringData[rowCount * 6 + 4];
                    dr[5] = jsonStringData[rowCount * 6 + 5];
                    dataTable.Rows.Add(dr);
                }
            }
            return dataTable;
        }

        #endregion

    }
}
