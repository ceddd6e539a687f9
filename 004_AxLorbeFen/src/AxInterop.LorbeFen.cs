/*
 * Wraps three COM controls from the LorbeFen library, AxMiroliaQQ, AxMiroliaBalances and
 * AxMiroliaFX, as Windows Forms AxHost controls that all follow one pattern. AxHost creates the
 * COM object from the class id. AttachInterfaces casts that object to the typed interface held in
 * ocx. Every property and method then forwards to ocx, and throws InvalidActiveXStateException
 * while ocx is null. CreateSink connects an event multicaster to the control's event interface
 * through a ConnectionPointCookie, DetachSink breaks that connection, and the internal Raise
 * methods pass each event to the delegates kept in private fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace AxLorbeFen
{
	/// <summary>
	/// The ClsidAttribute value and the string given to the base constructor below are the same
	/// class id, so a change to one needs the same change to the other.
	/// </summary>
	[DesignTimeVisible(true), AxHost.ClsidAttribute("{6acc92a8-b209-43e7-a416-295086eaf899}")]
	public class AxMiroliaQQ : AxHost
	{
		/// <summary>
		/// Typed interface to the live control. It is null until AttachInterfaces or AttachControl
		/// sets it, and every forwarding member tests it before use.
		/// </summary>
		private LorbeFen._DMiroliaQQ ocx;
		/// <summary>
		/// Event sink made by CreateSink or AttachControl. Each of those calls replaces the
		/// instance held here.
		/// </summary>
		private AxMiroliaQQEventMulticaster eventMulticaster;
		/// <summary>
		/// Connection made in CreateSink and broken in DetachSink. It stays null if CreateSink
		/// failed, or if the control came in only through AttachControl.
		/// </summary>
		private ConnectionPointCookie cookie;
		/// <summary>
		/// Synchronized accessors lock on this instance, so a concurrent subscribe and unsubscribe
		/// cannot lose a delegate during the read-modify-write that += and -= perform.
		/// </summary>
		public event _DMiroliaQQEvents_OnSymbolChangedEventHandler OnSymbolChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnSymbolChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnSymbolChangedEvent -= value;
			}
		}
		public event _DMiroliaQQEvents_OnSuggestedClientHeightChangedEventHandler OnSuggestedClientHeightChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnSuggestedClientHeightChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnSuggestedClientHeightChangedEvent -= value;
			}
		}
		public event _DMiroliaQQEvents_OnTabbingOutEventHandler OnTabbingOut
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnTabbingOutEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnTabbingOutEvent -= value;
			}
		}
		/// <summary>
		/// AxHost uses this class id string to create the COM object when the control is created.
		/// </summary>
		public AxMiroliaQQ() : base("6acc92a8-b209-43e7-a416-295086eaf899")
		{
		}
		/// <summary>
		/// Backing delegates for the three events. Each is null while no handler is attached, and
		/// the Raise methods test for that before invoking.
		/// </summary>
		private _DMiroliaQQEvents_OnSymbolChangedEventHandler onOnSymbolChangedEvent;
		private _DMiroliaQQEvents_OnSuggestedClientHeightChangedEventHandler onOnSuggestedClientHeightChangedEvent;
		private _DMiroliaQQEvents_OnTabbingOutEventHandler onOnTabbingOutEvent;
		/// <summary>
		/// Hidden keeps the Windows Forms designer from writing this property into generated
		/// initialization code, so values are set at run time once the control exists. DispId
		/// records the COM dispatch id of the member.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(102)]
		public virtual string Symbol
		{
			get
			{
				// ocx is null before the control has been created, or when the cast in
				// AttachInterfaces failed. The exception names the member and whether a get or a
				// set was attempted.
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Symbol", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Symbol;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Symbol", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Symbol = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(109)]
		public virtual int SuggestedClientHeight
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SuggestedClientHeight", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SuggestedClientHeight;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SuggestedClientHeight", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.SuggestedClientHeight = value;
			}
		}
		/// <summary>
		/// Caption, CaptionBarVisible and CaptionFormat carry the same dispatch ids, -518, 111 and
		/// 112, in all three wrappers in this file.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-518)]
		public virtual string Caption
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Caption;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Caption = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(111)]
		public virtual bool CaptionBarVisible
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CaptionBarVisible;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.CaptionBarVisible = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(112)]
		public virtual string CaptionFormat
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionFormat", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CaptionFormat;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionFormat", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.CaptionFormat = value;
			}
		}
		/// <summary>
		/// Account is typed object, so this wrapper passes any value through without conversion,
		/// and the control decides what it accepts.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(100)]
		public virtual object Account
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Account", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Account;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Account", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Account = value;
			}
		}
		/// <summary>
		/// TabIn forwards with no arguments. Like the properties, it fails with
		/// InvalidActiveXStateException rather than NullReferenceException when ocx is null.
		/// </summary>
		public virtual void TabIn()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("TabIn", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.TabIn();
		}
		/// <summary>
		/// CreateSink needs ocx to be set. If ocx is null, or the control offers no connection
		/// point for _DMiroliaQQEvents, the cookie constructor throws. The empty catch absorbs
		/// that, and no events then arrive through a cookie.
		/// </summary>
		protected override void CreateSink()
		{
			// Create a new instance of our event multicaster.
			try
			{
				// The multicaster is built first so that it exists to be passed as the sink. If
				// only the cookie step fails, eventMulticaster is still assigned.
				eventMulticaster = new AxMiroliaQQEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(LorbeFen._DMiroliaQQEvents));
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// cookie is null when CreateSink never connected, and Disconnect then throws. The catch
		/// lets AxHost's teardown continue either way.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Seam for a stand-in control where no COM activation can be had: the wrapper forwards to
		/// the control given, and the multicaster returned takes the control's events.
		/// </summary>
		public AxMiroliaQQEventMulticaster AttachControl(LorbeFen._DMiroliaQQ control)
		{
			// Sets ocx with no class id check and no cookie, so the forwarding members work
			// against the given object at once. A later AttachInterfaces call would overwrite it.
			this.ocx = control;
			// Returns the same instance now stored in eventMulticaster, replacing any one
			// CreateSink made. No ConnectionPointCookie is made here, so cookie keeps whatever
			// value it had.
			return this.eventMulticaster = new AxMiroliaQQEventMulticaster(this);
		}

		/// <summary>
		/// AxHost calls this once the COM object exists. GetOcx returns that object, and the cast
		/// throws if the object does not implement _DMiroliaQQ.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				// On a failed cast the catch leaves ocx unchanged, and every forwarding member
				// then throws InvalidActiveXStateException.
				ocx = (LorbeFen._DMiroliaQQ)GetOcx();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Internal, so only code in this assembly can raise the event. The sender and argument
		/// object go to each subscribed handler in subscription order.
		/// </summary>
		internal void RaiseOnOnSymbolChanged(object sender, _DMiroliaQQEvents_OnSymbolChangedEvent e)
		{
			// Invoke any handlers that have been registered for this event.
			if (onOnSymbolChangedEvent != null)
			{
				onOnSymbolChangedEvent(sender, e);
			}
		}
		/// <summary>
		/// Handlers receive e.lHeight exactly as it was set when the argument object was built.
		/// </summary>
		internal void RaiseOnOnSuggestedClientHeightChanged(object sender, _DMiroliaQQEvents_OnSuggestedClientHeightChangedEvent e)
		{
			// Invoke any handlers that have been registered for this event.
			if (onOnSuggestedClientHeightChangedEvent != null)
			{
				onOnSuggestedClientHeightChangedEvent(sender, e);
			}
		}
		/// <summary>
		/// All handlers share one argument object, so a value one handler writes to e.pbAllow is
		/// seen by later handlers and by the caller once this returns.
		/// </summary>
		internal void RaiseOnOnTabbingOut(object sender, _DMiroliaQQEvents_OnTabbingOutEvent e)
		{
			// Invoke any handlers that have been registered for this event.
			if (onOnTabbingOutEvent != null)
			{
				onOnTabbingOutEvent(sender, e);
			}
		}
	}
	/// <summary>
	/// Event arguments for the OnSymbolChanged event.
	/// </summary>
	public class _DMiroliaQQEvents_OnSymbolChangedEvent
	{
		/// <summary>
		/// A public field rather than a property, so handlers read or assign it directly.
		/// </summary>
		public string symbol;
		public _DMiroliaQQEvents_OnSymbolChangedEvent(string symbol)
		{
			this.symbol = symbol;
		}
	}
	/// <summary>
	/// Event arguments for the OnSuggestedClientHeightChanged event.
	/// </summary>
	public class _DMiroliaQQEvents_OnSuggestedClientHeightChangedEvent
	{
		/// <summary>
		/// Set once by the constructor; nothing here checks its range or sign.
		/// </summary>
		public int lHeight;
		public _DMiroliaQQEvents_OnSuggestedClientHeightChangedEvent(int lHeight)
		{
			this.lHeight = lHeight;
		}
	}
	/// <summary>
	/// Event arguments for the OnTabbingOut event.
	/// </summary>
	public class _DMiroliaQQEvents_OnTabbingOutEvent
	{
		/// <summary>
		/// Handlers can write this flag. What happens with it afterwards is up to the code that
		/// raised OnTabbingOut.
		/// </summary>
		public bool pbAllow;
		public _DMiroliaQQEvents_OnTabbingOutEvent(bool pbAllow)
		{
			this.pbAllow = pbAllow;
		}
	}
}
namespace AxLorbeFen
{
	/// <summary>
	/// Same pattern as AxMiroliaQQ, with one event, OnAccountChanged, and account and caption
	/// properties, but no forwarded methods.
	/// </summary>
	[DesignTimeVisible(true), AxHost.ClsidAttribute("{8f81f1d1-ba95-4027-b5b7-a80b06c3b922}")]
	public class AxMiroliaBalances : AxHost
	{
		/// <summary>
		/// Typed to _DMiroliaBalances. It is null until AttachInterfaces or AttachControl sets it.
		/// </summary>
		private LorbeFen._DMiroliaBalances ocx;
		private AxMiroliaBalancesEventMulticaster eventMulticaster;
		private ConnectionPointCookie cookie;
		/// <summary>
		/// Locks on this instance around the delegate combine, as the other wrappers do.
		/// </summary>
		public event _DMiroliaBalancesEvents_OnAccountChangedEventHandler OnAccountChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnAccountChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnAccountChangedEvent -= value;
			}
		}
		/// <summary>
		/// Null while no handler is subscribed; RaiseOnOnAccountChanged tests it before invoking.
		/// </summary>
		private _DMiroliaBalancesEvents_OnAccountChangedEventHandler onOnAccountChangedEvent;
		/// <summary>
		/// The class id string must stay equal to the ClsidAttribute value on this class.
		/// </summary>
		public AxMiroliaBalances() : base("8f81f1d1-ba95-4027-b5b7-a80b06c3b922")
		{
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(100)]
		public virtual object Account
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Account", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Account;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Account", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Account = value;
			}
		}
		/// <summary>
		/// Forwards the string as is, under dispatch id 101, next to Account at 100. The wrapper
		/// neither splits nor joins it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(101)]
		public virtual string AccountSemiDelimited
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AccountSemiDelimited", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AccountSemiDelimited;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AccountSemiDelimited", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AccountSemiDelimited = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-518)]
		public virtual string Caption
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Caption;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Caption = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(111)]
		public virtual bool CaptionBarVisible
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CaptionBarVisible;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.CaptionBarVisible = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(112)]
		public virtual string CaptionFormat
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionFormat", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CaptionFormat;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionFormat", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.CaptionFormat = value;
			}
		}
		/// <summary>
		/// Connects the sink to _DMiroliaBalancesEvents. A failure is absorbed, cookie stays
		/// unassigned, and no control events arrive through a cookie.
		/// </summary>
		protected override void CreateSink()
		{
			// Create a new instance of our event multicaster.
			try
			{
				eventMulticaster = new AxMiroliaBalancesEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(LorbeFen._DMiroliaBalancesEvents));
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Absorbs the exception thrown when cookie was never assigned, so teardown continues.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Seam for a stand-in control where no COM activation can be had: the wrapper forwards to
		/// the control given, and the multicaster returned takes the control's events.
		/// </summary>
		public AxMiroliaBalancesEventMulticaster AttachControl(LorbeFen._DMiroliaBalances control)
		{
			// Replaces ocx directly. Members then forward to the given object, even though no
			// connection point was made.
			this.ocx = control;
			return this.eventMulticaster = new AxMiroliaBalancesEventMulticaster(this);
		}

		/// <summary>
		/// Cast to _DMiroliaBalances. On failure the catch leaves ocx unchanged and the members
		/// keep throwing InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (LorbeFen._DMiroliaBalances)GetOcx();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Passes the argument object unchanged to each handler, in subscription order.
		/// </summary>
		internal void RaiseOnOnAccountChanged(object sender, _DMiroliaBalancesEvents_OnAccountChangedEvent e)
		{
			// Invoke any handlers that have been registered for this event.
			if (onOnAccountChangedEvent != null)
			{
				onOnAccountChangedEvent(sender, e);
			}
		}
	}
	/// <summary>
	/// Event arguments for the OnAccountChanged event.
	/// </summary>
	public class _DMiroliaBalancesEvents_OnAccountChangedEvent
	{
		/// <summary>
		/// Typed object, so handlers must cast it to whatever type the raising code stored.
		/// </summary>
		public object pNewAcct;
		public _DMiroliaBalancesEvents_OnAccountChangedEvent(object pNewAcct)
		{
			this.pNewAcct = pNewAcct;
		}
	}
}
namespace AxLorbeFen
{
	/// <summary>
	/// Same pattern again, with four events and forwarded methods that take or return symbol
	/// strings. Symbol shares dispatch id 102 with AxMiroliaQQ, and AccountSemiDelimited shares 101
	/// with AxMiroliaBalances.
	/// </summary>
	[DesignTimeVisible(true), AxHost.ClsidAttribute("{e606a1c9-7b8b-4d56-b408-95f04f2fd3f6}")]
	public class AxMiroliaFX : AxHost
	{
		private LorbeFen._DMiroliaFX ocx;
		private AxMiroliaFXEventMulticaster eventMulticaster;
		private ConnectionPointCookie cookie;
		/// <summary>
		/// Each of the four events below uses synchronized add and remove accessors over its own
		/// backing field.
		/// </summary>
		public event _DMiroliaFXEvents_OnFXBoardChangedEventHandler OnFXBoardChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnFXBoardChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnFXBoardChangedEvent -= value;
			}
		}
		public event _DMiroliaFXEvents_OnManualSymbolFocusChangedEventHandler OnManualSymbolFocusChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnManualSymbolFocusChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnManualSymbolFocusChangedEvent -= value;
			}
		}
		public event _DMiroliaFXEvents_OnAccountChangedEventHandler OnAccountChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnAccountChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnAccountChangedEvent -= value;
			}
		}
		public event _DMiroliaFXEvents_OnOETemplateChangedEventHandler OnOETemplateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnOETemplateChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnOETemplateChangedEvent -= value;
			}
		}
		/// <summary>
		/// AxHost creates the COM object from this class id; it matches the ClsidAttribute on this
		/// class.
		/// </summary>
		public AxMiroliaFX() : base("e606a1c9-7b8b-4d56-b408-95f04f2fd3f6")
		{
		}
		/// <summary>
		/// Four backing fields, one per event. Each stays null until a handler subscribes.
		/// </summary>
		private _DMiroliaFXEvents_OnFXBoardChangedEventHandler onOnFXBoardChangedEvent;
		private _DMiroliaFXEvents_OnManualSymbolFocusChangedEventHandler onOnManualSymbolFocusChangedEvent;
		private _DMiroliaFXEvents_OnAccountChangedEventHandler onOnAccountChangedEvent;
		private _DMiroliaFXEvents_OnOETemplateChangedEventHandler onOnOETemplateChangedEvent;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(100)]
		public virtual object Account
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Account", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Account;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Account", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Account = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(101)]
		public virtual string AccountSemiDelimited
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AccountSemiDelimited", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AccountSemiDelimited;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AccountSemiDelimited", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AccountSemiDelimited = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-518)]
		public virtual string Caption
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Caption;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Caption = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(111)]
		public virtual bool CaptionBarVisible
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CaptionBarVisible;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.CaptionBarVisible = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(112)]
		public virtual string CaptionFormat
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionFormat", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.CaptionFormat;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionFormat", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.CaptionFormat = value;
			}
		}
		/// <summary>
		/// Forwards the string unchanged in both directions; no validation happens in the wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(120)]
		public virtual string FXBoard
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FXBoard", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.FXBoard;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FXBoard", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.FXBoard = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(102)]
		public virtual string Symbol
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Symbol", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Symbol;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Symbol", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Symbol = value;
			}
		}
		/// <summary>
		/// OETemplate and OEOrderType are plain ints passed through, and this code checks no range
		/// for them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(104)]
		public virtual int OETemplate
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OETemplate", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.OETemplate;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OETemplate", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.OETemplate = value;
			}
		}
		/// <summary>
		/// Typed object, so no type check happens here. A value the control rejects surfaces as an
		/// exception from the forwarded call.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(123)]
		public virtual object EmbeddedOE
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EmbeddedOE", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.EmbeddedOE;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EmbeddedOE", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.EmbeddedOE = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(144)]
		public virtual int OEOrderType
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OEOrderType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.OEOrderType;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OEOrderType", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.OEOrderType = value;
			}
		}
		/// <summary>
		/// AddSymbol and RemoveSymbol pass the string unchanged. Duplicate, empty or unknown
		/// symbols are left entirely to the control.
		/// </summary>
		public virtual void AddSymbol(string symbol)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AddSymbol", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AddSymbol(symbol);
		}
		public virtual void RemoveSymbol(string symbol)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RemoveSymbol", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.RemoveSymbol(symbol);
		}
		/// <summary>
		/// Takes no arguments and returns nothing; any effect on the FXBoard value comes from the
		/// control itself.
		/// </summary>
		public virtual void SetDefaultFXBoard()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDefaultFXBoard", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetDefaultFXBoard();
		}
		public virtual void RenameFXBoard(string newName)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RenameFXBoard", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.RenameFXBoard(newName);
		}
		/// <summary>
		/// Returns the control's string as is, after the same null check on ocx as every other
		/// member.
		/// </summary>
		public virtual string GetLoadedSymbols()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetLoadedSymbols", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string ret = ocx.GetLoadedSymbols();
			return ret;
		}
		/// <summary>
		/// Connects the sink to _DMiroliaFXEvents. If ocx is null or the connection point is
		/// missing, the catch absorbs the failure and cookie stays null.
		/// </summary>
		protected override void CreateSink()
		{
			// Create a new instance of our event multicaster.
			try
			{
				eventMulticaster = new AxMiroliaFXEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(LorbeFen._DMiroliaFXEvents));
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Absorbs the exception raised when cookie was never assigned, so AxHost teardown
		/// proceeds.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Seam for a stand-in control where no COM activation can be had: the wrapper forwards to
		/// the control given, and the multicaster returned takes the control's events.
		/// </summary>
		public AxMiroliaFXEventMulticaster AttachControl(LorbeFen._DMiroliaFX control)
		{
			// Sets ocx without a class id check; a later AttachInterfaces call would replace it.
			this.ocx = control;
			return this.eventMulticaster = new AxMiroliaFXEventMulticaster(this);
		}

		/// <summary>
		/// The cast to _DMiroliaFX is the only check that the created object has the expected
		/// interface.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (LorbeFen._DMiroliaFX)GetOcx();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Each Raise method tests its own backing field, so raising an event that has no
		/// subscribers does nothing.
		/// </summary>
		internal void RaiseOnOnFXBoardChanged(object sender, _DMiroliaFXEvents_OnFXBoardChangedEvent e)
		{
			// Invoke any handlers that have been registered for this event.
			if (onOnFXBoardChangedEvent != null)
			{
				onOnFXBoardChangedEvent(sender, e);
			}
		}
		internal void RaiseOnOnManualSymbolFocusChanged(object sender, _DMiroliaFXEvents_OnManualSymbolFocusChangedEvent e)
		{
			// Invoke any handlers that have been registered for this event.
			if (onOnManualSymbolFocusChangedEvent != null)
			{
				onOnManualSymbolFocusChangedEvent(sender, e);
			}
		}
		/// <summary>
		/// Separate from AxMiroliaBalances' OnAccountChanged: the delegate and argument types
		/// differ, although both argument classes carry pNewAcct.
		/// </summary>
		internal void RaiseOnOnAccountChanged(object sender, _DMiroliaFXEvents_OnAccountChangedEvent e)
		{
			// Invoke any handlers that have been registered for this event.
			if (onOnAccountChangedEvent != null)
			{
				onOnAccountChangedEvent(sender, e);
			}
		}
		/// <summary>
		/// e.newTemplate reaches handlers as the int it was built with.
		/// </summary>
		internal void RaiseOnOnOETemplateChanged(object sender, _DMiroliaFXEvents_OnOETemplateChangedEvent e)
		{
			// Invoke any handlers that have been registered for this event.
			if (onOnOETemplateChangedEvent != null)
			{
				onOnOETemplateChangedEvent(sender, e);
			}
		}
	}
	/// <summary>
	/// Event arguments for the OnFXBoardChanged event.
	/// </summary>
	public class _DMiroliaFXEvents_OnFXBoardChangedEvent
	{
		/// <summary>
		/// The string is kept exactly as given; this class neither splits nor checks it.
		/// </summary>
		public string newList;
		public _DMiroliaFXEvents_OnFXBoardChangedEvent(string newList)
		{
			this.newList = newList;
		}
	}
	/// <summary>
	/// Event arguments for the OnManualSymbolFocusChanged event.
	/// </summary>
	public class _DMiroliaFXEvents_OnManualSymbolFocusChangedEvent
	{
		public string symbol;
		public _DMiroliaFXEvents_OnManualSymbolFocusChangedEvent(string symbol)
		{
			this.symbol = symbol;
		}
	}
	/// <summary>
	/// Event arguments for the OnAccountChanged event.
	/// </summary>
	public class _DMiroliaFXEvents_OnAccountChangedEvent
	{
		/// <summary>
		/// Typed object, so handlers must cast it to whatever type the raising code put there.
		/// </summary>
		public object pNewAcct;
		public _DMiroliaFXEvents_OnAccountChangedEvent(object pNewAcct)
		{
			this.pNewAcct = pNewAcct;
		}
	}
	/// <summary>
	/// Event arguments for the OnOETemplateChanged event.
	/// </summary>
	public class _DMiroliaFXEvents_OnOETemplateChangedEvent
	{
		/// <summary>
		/// Set once by the constructor and never range-checked here.
		/// </summary>
		public int newTemplate;
		public _DMiroliaFXEvents_OnOETemplateChangedEvent(int newTemplate)
		{
			this.newTemplate = newTemplate;
		}
	}
}
