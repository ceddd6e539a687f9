/*
 * Keeps one TCP session to a text quote server and turns the lines it sends into events. Connect
 * opens the socket, posts an asynchronous read and sends the login line, and a timer then writes a
 * bare newline every five seconds, reconnecting when that write fails. Each read appends ASCII
 * text to a shared StringBuilder, ProcessReceivedData cuts out complete lines, and ProcessCommand
 * routes each, by its two-character prefix, to a parser and an On method that raises the event.
 * Book lines depend on state set by an earlier "D:C:" line and on dsCorretoras being filled before
 * they arrive.
 */
using System;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Globalization;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ServiceModel;

namespace TalveRex
{
	#region Event Handlers
	public delegate void HourEventHandler(object sender, HourEventArgs e);
	#region Tick
	public delegate void TickEventHandler(object sender, TickEventArgs e);
	#endregion Tick
	#region Trade
	public delegate void TradeEventHandler(object sender, TradeEventArgs e);
	#endregion Trade
	#region Leilao
	public delegate void LeilaoEventHandler(object sender, LeilaoEventArgs e);
	#endregion Leilao
	#region BestOffer
	public delegate void BestOfferEventHandler(object sender, BestOfferEventArgs e);
	#endregion BestOffer
	public delegate void VolumeEventHandler(object sender, VolumeEventArgs e);
	public delegate void MessageEventHandler(object sender, MessageEventArgs e);
	public delegate void LivroDeOfertasEventHandler(object sender, LivroDeOfertasEventArgs e);
	public delegate void BookEventHandler(object sender, BookEventArgs e);
	#endregion Event Handlers

	#region IXRENEX.SocketSrv Connection/Client
	#region Connection
	public class Connection : IDisposable
	{
		#region Events
		#region Hour
		public event HourEventHandler Hour;
		#endregion Hour
		#region Erro
		public event MessageEventHandler Error;
		#endregion Erro
		#region LivroDeOfertas
		public event LivroDeOfertasEventHandler LivroDeOfertas;
		#endregion LivroDeOfertas
		#region Tick
		public event TickEventHandler Tick;
		#endregion Tick
		#region Trade
		public event TradeEventHandler Trade;
		#endregion Trade
		#region Leilao
		public event LeilaoEventHandler Leilao;
		#endregion Leilao
		#region BestOffer
		public event BestOfferEventHandler BestOffer;
		#endregion BestOffer
		#region Volume
		public event VolumeEventHandler Volume;
		#endregion Volume
		#region Message
		public event MessageEventHandler Message;
		#endregion Message
        #region LivroDeOfertas
        public event BookEventHandler Book;
        #endregion Book
		#endregion Events

		#region Fields
		private TcpClient tcpClient;
		private NetworkStream stream;
		private Timer keepAlive;
		private string username;
		private string password;
		private string server;
		private int port;
		/// <summary>
		/// Its first table is handed to Book.Parse for every book line, so it must be assigned
		/// before book lines arrive; if it is null the read callback fails and disconnects.
		/// </summary>
		public DataSet dsCorretoras;
		#endregion

		#region Properties
		/// <summary>
		/// All four setters reject changes while connected; the three string ones also reject null,
		/// empty or blank values, and the constructor goes through the setters, so it applies the
		/// same checks.
		/// </summary>
		public string Username
		{
			get { return username; }
			set
			{
				if (value == null || value.Trim().Length == 0) throw new ArgumentNullException("Usuário não pode ser um valor null.");
				if (IsConnected) throw new InvalidOperationException("É necessário desconectar, antes de mudar o nome do usuário.");
				username = value;
			}
		}

		public string Password
		{
			get { return password; }
			set
			{
				if (value == null || value.Trim().Length == 0) throw new ArgumentNullException("Password não pode ser um valor null.");
				if (IsConnected) throw new InvalidOperationException("É necessário desconectar, antes de mudar a senha do usuário.");
				password = value;
			}
		}

		public string Server
		{
			get { return server; }
			set
			{
				if (value == null || value.Trim().Length == 0) throw new ArgumentNullException("Servidor não pode ser um valor null.");
				if (IsConnected) throw new InvalidOperationException("É necessário desconectar, antes de mudar a senha do usuário.");
				server = value;
			}
		}

		public int Port
		{
			get { return port; }
			set
			{
				if (IsConnected) throw new InvalidOperationException("É necessário desconectar, antes de mudar a senha do usuário.");
				port = value;
			}
		}
		/// <summary>
		/// Connect sets tcpClient before it tries to connect, so this reads true during the attempt
		/// and false again once the attempt fails.
		/// </summary>
		public bool IsConnected { get { return tcpClient != null; } }
		#endregion Properties

		/// <summary>
		/// Asset named by the last "D:C:" line and the position the next "D:A:" insert gets;
		/// Disconnect does not reset them, so they carry over a reconnect.
		/// </summary>
		private string bookselecionado = "";
		private int bookindex = 0;
		/// <summary>
		/// Receive buffer reused by every BeginRead; only one read is outstanding at a time,
		/// because the next is posted after the previous one's bytes have been copied out.
		/// </summary>
		private byte[] buffer = new byte[8 * 1024];
		/// <summary>
		/// Holds text received but not yet ended by a newline, so a line split across two reads is
		/// joined before dispatch.
		/// </summary>
		private StringBuilder sbBuffer = new StringBuilder();
		
		#region Constructors
		public Connection(string username, string password, string server, int port)
		{
			Username = username;
			Password = password;
			Server = server;
			Port = port;
		}
		#endregion Constructors
		#region Methods
		/// <summary>
		/// Synchronized locks on this instance, the same lock Disconnect and ReadCallBack take, so
		/// a connect cannot interleave with a teardown or with processing of received data.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Connect()
		{
			if (!IsConnected)
			{				
				tcpClient = new TcpClient();
				try
				{
					tcpClient.Connect(Server, Port);
				}
				catch
				{
					// On failure the client is closed and cleared, leaving IsConnected false so
					// Connect can be called again.
					tcpClient.Close();
					tcpClient = null;
					throw;
				}
				stream = tcpClient.GetStream();
				stream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(ReadCallBack), stream);
				string loginParameters = "L:" + Username + ':' + Password + ":NMB+TRD " + Environment.NewLine;
				this.SendCommand(loginParameters);
				// The first keep-alive fires five seconds after connecting, then every five
				// seconds on a thread-pool thread.
				keepAlive = new Timer(new TimerCallback(this.KeepAlive), null, TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(5));
			}
		}
		private void KeepAlive(object state)
		{
			try
			{
				// An IOException here is taken as a dropped link and triggers a reconnect; a failed
				// reconnect is reported through Error.
				SendCommand(Environment.NewLine);
			}
			catch (InvalidOperationException)
			{
				// Disconnected meanwhile; nothing to keep alive.
			}
			catch (System.IO.IOException)
			{
				this.Disconnect();
				try
				{
					this.Connect();
				}
				catch (Exception ex)
				{
					this.OnError(ex.Message);
				}
			}
		}
		/// <summary>
		/// Each subscribe or clear method writes one newline-ended command and, when disconnected,
		/// throws InvalidOperationException from SendCommand.
		/// </summary>
		public void AssinaAtivo(string ativo)
		{
			SendCommand("S:" + ativo + Environment.NewLine);
		}

		public void AssinaBook(string ativo)
		{
			SendCommand("D:" + ativo + Environment.NewLine);	
		}

		public void ClearAtivo(string ativo)
		{
			SendCommand("U:" + ativo + Environment.NewLine);	
		}

		public void ClearBook(string ativo)
		{
			SendCommand("D:U:" + ativo + Environment.NewLine);
		}

		public void ClearAll()
		{
			SendCommand("C:" + Environment.NewLine);
		}

		/// <summary>
		/// Serializes writes from caller threads and the keep-alive timer so the bytes of two
		/// commands never interleave on the stream.
		/// </summary>
		private readonly object sendLock = new object();
		private void SendCommand(string command)
		{
			// The stream is copied to a local so a Disconnect on another thread cannot null it
			// between the check and the write; a stream closed in that gap throws
			// ObjectDisposedException, a subclass of InvalidOperationException, which KeepAlive
			// ignores.
			NetworkStream s = stream;
			if (!IsConnected || s == null) throw new InvalidOperationException("Objeto está desconectado.");
			// Characters outside ASCII are sent as '?'.
			byte[] comm = Encoding.ASCII.GetBytes(command);
			lock (sendLock) s.Write(comm, 0, comm.Length);
		}
		/// <summary>
		/// Stops the timer first so no keep-alive write races the close, then closes stream and
		/// client; nulling each makes IsConnected false, makes pending read callbacks return early,
		/// and makes a second call do nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Disconnect()
		{
			if (keepAlive != null)
			{
				keepAlive.Dispose();
				keepAlive = null;
			}
			if (stream != null)
			{
				stream.Close();
				stream = null;
			}
			if (tcpClient != null)
			{
				tcpClient.Close();
				tcpClient = null;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void ReadCallBack(IAsyncResult result)
		{
			NetworkStream current = (NetworkStream)result.AsyncState;
			// A callback for a stream that Disconnect or a reconnect has since replaced is ignored
			// without calling EndRead.
			if (current != stream) return;
			try
			{
				// A zero byte read means the peer closed, and no new read is posted. An exception,
				// including one from an event handler, disconnects and is reported through Error.
				int bytesRead = stream.EndRead(result);
				if (bytesRead != 0)
				{
					char[] buf = new char[bytesRead];
					Encoding.ASCII.GetChars(buffer, 0, bytesRead, buf, 0);
					sbBuffer.Append(buf);
					this.ProcessReceivedData();
					// A new read is posted only if no handler disconnected or reconnected while
					// the lines were processed.
					if (stream == current) stream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(this.ReadCallBack), current);
				}
			}
			catch (Exception ex)
			{
				// Disconnect runs only if the failure belongs to the current stream, so a newer
				// connection is left alone.
				if (stream == current) this.Disconnect();
				this.OnError(ex.Message);
			}
		}
		/// <summary>
		/// With a Windows newline, a buffer of "T:a\r\nT:b" dispatches "T:a", then finds no further
		/// newline and removes the first five characters, leaving "T:b" for the next read.
		/// </summary>
		private void ProcessReceivedData()
		{
			string buffer = sbBuffer.ToString();
			int nextIndex = 0;
			do
			{
				int index = buffer.IndexOf(Environment.NewLine, nextIndex);
				if (index != -1)
				{
					string command = buffer.Substring(nextIndex, index - nextIndex);
					this.ProcessCommand(command);
					nextIndex = index + Environment.NewLine.Length;
				}
				else
				{
					sbBuffer.Remove(0, nextIndex);
					nextIndex = -1;
				}
			} while (nextIndex != -1);
		}
		private void ProcessCommand(string command)
		{
			// Lines shorter than two characters are dropped, and so are lines with an unknown
			// prefix, since the switch has no default.
			if (command.Length > 1)
			{
				string texto = command.Substring(2);
				switch (command.Substring(0, 2))
				{
					case "T:":
						TickAcao Tick = TickAcao.Parse(texto);
						this.OnTick(Tick);
						break;
					case "N:":
						TradeAcao Trade = TradeAcao.Parse(texto);
						this.OnTrade(Trade);
						break;
					case "L:":
						LeilaoAcao Leilao = TalveRex.LeilaoAcao.Parse(texto);
						this.OnLeilao(Leilao);
						break;
					case "O:":
						BestOfferAcao BestOffer = TalveRex.BestOfferAcao.Parse(texto);
						this.OnBestOffer(BestOffer);
						break;
					case "V:":
						VolumeAcao Volume = TalveRex.VolumeAcao.Parse(texto);
						this.OnVolume(Volume);
						break;
					case "B:":
						LivroDeOfertas ofertas = TalveRex.LivroDeOfertas.Parse(texto);
						if (ofertas != null) this.OnLivroDeOfertas(ofertas);
						break;
					case "D:":
						// Book lines carry a second two-character prefix: "C:" selects the asset
						// and restarts the insert index, "A:" inserts at the next index, "D:"
						// deletes and "U:" updates; any other sub-prefix is ignored.
						switch (texto.Substring(0, 2))
						{
							case "C:":
								{
									bookselecionado = texto.Substring(2);
									bookindex = 0;
                                    break;
								}
							case "A:":
								{
									texto = texto.Substring(2);
									Book book = TalveRex.Book.Parse(bookselecionado, bookindex, "insert", texto, dsCorretoras.Tables[0]);
									bookindex++;
									this.OnBook(book);
									break;
								}
							case "D:":
								{
									texto = texto.Substring(2);
									Book book = TalveRex.Book.Parse(bookselecionado, 0, "delete", texto, dsCorretoras.Tables[0]);
									this.OnBook(book);
									break;
								}
							case "U:":
								{
									texto = texto.Substring(2);
									Book book = TalveRex.Book.Parse(bookselecionado, 0, "update", texto, dsCorretoras.Tables[0]);
									this.OnBook(book);
									break;
								}
						}
                        break;
					case "M:":
						{
							// Raised only when the user name occurs past the first character of
							// the text; a name at position 0, or no name, drops the line.
							if (texto.IndexOf(Username) > 0)
							{
								this.OnMessage(texto);
							}
							break;
						}
					case "E:":
						{
							this.OnError(texto);
							break;
						}
					case "H:":
						{
							// The text must be exactly HH:mm:ss; the date part is the day of
							// parsing.
							DateTime dateTime = DateTime.ParseExact(texto, "HH:mm:ss", CultureInfo.InvariantCulture);
							this.OnHour(dateTime);
						}
						break;
				}
			}
		}
		/// <summary>
		/// Each On method raises its event synchronously; for received lines that happens on the
		/// read callback thread while the instance lock is held, so slow handlers delay the next
		/// read.
		/// </summary>
		protected void OnHour(DateTime dateTime)
		{
			if (this.Hour != null) Hour(this, new HourEventArgs(dateTime));
		}
		protected void OnError(string message)
		{
			if (this.Error != null) Error(this, new MessageEventArgs(message));
		}
		protected void OnMessage(string message)
		{
			if (this.Message != null) Message(this, new MessageEventArgs(message));
		}
		protected void OnTick(Tick tick)
		{
			if (this.Tick != null) Tick(this, new TickEventArgs(tick));
		}
		protected void OnTrade(Trade trade)
		{
			if (this.Trade != null) Trade(this, new TradeEventArgs(trade));
		}
		protected void OnLeilao(Leilao leilao)
		{
			if (this.Leilao != null) Leilao(this, new LeilaoEventArgs(leilao));
		}
		protected void OnBestOffer(BestOffer best)
		{
			if (this.BestOffer != null) BestOffer(this, new BestOfferEventArgs(best));
		}
		protected void OnVolume(Volume trade)
		{
			if (this.Volume != null) Volume(this, new VolumeEventArgs(trade));
		}
		protected void OnLivroDeOfertas(LivroDeOfertas ofertas)
		{
			if (this.LivroDeOfertas != null) LivroDeOfertas(this, new LivroDeOfertasEventArgs(ofertas));
		}
		protected void OnBook(Book book)
		{
			if (this.Book != null) Book(this, new BookEventArgs(book));
		}
		#endregion Methods
		#region Static Methods and Properties
		static CultureInfo usCulture;
		/// <summary>
		/// Created on first use; the Parse methods use it so prices with a dot as decimal separator
		/// parse the same under any current culture.
		/// </summary>
		internal static CultureInfo USCulture
		{
			[DebuggerStepThrough]
			get
			{
				if (usCulture == null) usCulture = new CultureInfo("en-US");
				return usCulture;
			}
		}
		#endregion Static Methods and Properties
		#region IDisposable
		private bool _disposed = false;
		[DebuggerStepThrough]
		public void Dispose()
		{
			this.Cleanup(true);
		}
		[DebuggerStepThrough]
		~Connection()
		{
			this.Cleanup(false);
		}
		[DebuggerStepThrough]
		private void Cleanup(bool calledByUser)
		{
			// _disposed limits Disconnect to one run per instance, whether reached from Dispose or
			// the finalizer; SuppressFinalize is called only on the Dispose path.
			if (!_disposed)
			{
				_disposed = true;
				DisposeInternalMembers();
			}
			if (calledByUser)
				GC.SuppressFinalize(this);
		}
		[DebuggerStepThrough]
		private void DisposeInternalMembers()
		{
			this.Disconnect();
		}
		#endregion IDisposable
	} // Connection
	#endregion Connection
	#endregion IXRENEX.SocketSrv Connection/Client
}
