/*
 * Hosts a COM control in a Windows Forms AxHost and exposes its properties and events to .NET
 * code. The wrapper keeps one interface reference, ocx, and each property forwards straight to the
 * same-named member of it, throwing InvalidActiveXStateException while ocx is null.
 * AttachInterfaces fills ocx from GetOcx. CreateSink then connects an AxMiroliaL2EventMulticaster
 * to the control's _DMiroliaL2Events connection point, and DetachSink breaks that link.
 * AttachControl instead sets ocx and a new multicaster directly. The internal RaiseOn methods
 * invoke each event's subscribers with one of the argument classes declared after the wrapper, and
 * being internal, they can only be called from this assembly.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using AxHost = System.Windows.Forms.AxHost;

namespace AxValreTra
{


/// <summary>
/// Holds the same GUID that the constructor passes to AxHost as a plain string without braces.
/// </summary>
[System.Windows.Forms.AxHost.ClsidAttribute("{74f33168-e1cd-4bbb-a091-ae2515d896af}")]
[System.ComponentModel.DesignTimeVisible(true)]
public class AxMiroliaL2 : System.Windows.Forms.AxHost
{
	/// <summary>
	/// Interface to the hosted control, null until AttachInterfaces or AttachControl assigns it;
	/// every property getter and setter checks it before forwarding.
	/// </summary>
	private ValreTra._DMiroliaL2 ocx = null;
	
	/// <summary>
	/// Set by CreateSink or AttachControl, and each call replaces any earlier instance with a new
	/// one built around this wrapper.
	/// </summary>
	private AxMiroliaL2EventMulticaster eventMulticaster = null;
	/// <summary>
	/// Connection handle made by CreateSink and used by DetachSink; it stays null if CreateSink
	/// threw before assigning it or if only AttachControl was used.
	/// </summary>
	private AxHost.ConnectionPointCookie cookie = null;
	
	
	/// <summary>
	/// AxHost receives the control's CLSID through this base call; the body adds nothing, so ocx
	/// stays null until one of the attach methods runs.
	/// </summary>
	public AxMiroliaL2() : base("74f33168-e1cd-4bbb-a091-ae2515d896af")
	{
	}
	
	/// <summary>
	/// The unchecked cast lets a hexadecimal constant above int.MaxValue be stored as a negative
	/// dispatch ID. Hidden stops the forms designer from writing the value into generated code, so
	/// it is not saved with the form.
	/// </summary>
	[DispId(unchecked((int)0xfffffdfa)), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual string Caption
	{
		get
		{
			// Before the control is attached there is nothing to read from, so the getter throws,
			// reporting PropertyGet as the kind of access.
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
			}
			return ocx.Caption;
		}
		set
		{
			// Same guard for writes, reporting PropertySet; once ocx is set, the value goes to the
			// control without any check here.
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
			}
			ocx.Caption = value;
		}
		
	}
	
	/// <summary>
	/// Like every property below, this one keeps the Caption pattern: the same null guard on get
	/// and set, then a direct call to the matching member of ocx.
	/// </summary>
	[DispId(111), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	
	[DispId(112), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	/// Typed as object, so whatever the control returns or accepts passes through this wrapper with
	/// no conversion or check.
	/// </summary>
	[DispId(100), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	/// No splitting or joining on semicolons happens in the wrapper; the string goes to and from
	/// the control as is.
	/// </summary>
	[DispId(101), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	
	[DispId(102), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	
	[DispId(104), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	/// The enum value passes straight through, and no flag combination is checked here.
	/// </summary>
	[DispId(113), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual ValreTra.enumECNViewFlags ECNView
	{
		get
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ECNView", AxHost.ActiveXInvokeKind.PropertyGet);
			}
			return ocx.ECNView;
		}
		set
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ECNView", AxHost.ActiveXInvokeKind.PropertySet);
			}
			ocx.ECNView = value;
		}
		
	}
	
	[DispId(114), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual int OEHeight
	{
		get
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OEHeight", AxHost.ActiveXInvokeKind.PropertyGet);
			}
			return ocx.OEHeight;
		}
		set
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OEHeight", AxHost.ActiveXInvokeKind.PropertySet);
			}
			ocx.OEHeight = value;
		}
		
	}
	
	[DispId(115), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual int QQHeight
	{
		get
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("QQHeight", AxHost.ActiveXInvokeKind.PropertyGet);
			}
			return ocx.QQHeight;
		}
		set
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("QQHeight", AxHost.ActiveXInvokeKind.PropertySet);
			}
			ocx.QQHeight = value;
		}
		
	}
	
	[DispId(116), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual int TickerWidth
	{
		get
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("TickerWidth", AxHost.ActiveXInvokeKind.PropertyGet);
			}
			return ocx.TickerWidth;
		}
		set
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("TickerWidth", AxHost.ActiveXInvokeKind.PropertySet);
			}
			ocx.TickerWidth = value;
		}
		
	}
	
	[DispId(123), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	
	[DispId(144), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	/// Each delegate pairs the sender with one argument class declared after this class; there are
	/// seven delegates and seven matching events below.
	/// </summary>
	public delegate void _DMiroliaL2Events_OnAccountChangedEventHandler(object sender, _DMiroliaL2Events_OnAccountChangedEvent e);
	
	public delegate void _DMiroliaL2Events_OnSymbolChangedEventHandler(object sender, _DMiroliaL2Events_OnSymbolChangedEvent e);
	
	public delegate void _DMiroliaL2Events_OnOETemplateChangedEventHandler(object sender, _DMiroliaL2Events_OnOETemplateChangedEvent e);
	
	public delegate void _DMiroliaL2Events_OnECNViewChangedEventHandler(object sender, _DMiroliaL2Events_OnECNViewChangedEvent e);
	
	public delegate void _DMiroliaL2Events_OnQQHeightChangedEventHandler(object sender, _DMiroliaL2Events_OnQQHeightChangedEvent e);
	
	public delegate void _DMiroliaL2Events_OnOEHeightChangedEventHandler(object sender, _DMiroliaL2Events_OnOEHeightChangedEvent e);
	
	public delegate void _DMiroliaL2Events_OnTickerWidthChangedEventHandler(object sender, _DMiroliaL2Events_OnTickerWidthChangedEvent e);
	
	/// <summary>
	/// Backing field for OnAccountChanged; it is null while nobody is subscribed, which is what
	/// RaiseOnOnAccountChanged tests.
	/// </summary>
	private _DMiroliaL2Events_OnAccountChangedEventHandler _DMiroliaL2Events_OnAccountChangedEvent;
	public event _DMiroliaL2Events_OnAccountChangedEventHandler OnAccountChanged
	{
		// Synchronized takes a lock on this instance for the accessor, so concurrent add and
		// remove calls cannot lose a handler while the field is replaced. Delegate.Combine with a
		// null field yields just the new handler, and adding the same handler twice makes it run
		// twice.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaL2Events_OnAccountChangedEvent = (_DMiroliaL2Events_OnAccountChangedEventHandler) System.Delegate.Combine(_DMiroliaL2Events_OnAccountChangedEvent, value);
		}
		// Delegate.Remove drops the last matching entry and returns null once the list is empty,
		// so the raise method then skips the call; removing a handler that was never added leaves
		// the field unchanged.
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaL2Events_OnAccountChangedEvent = (_DMiroliaL2Events_OnAccountChangedEventHandler) System.Delegate.Remove(_DMiroliaL2Events_OnAccountChangedEvent, value);
		}
	}
	
	private _DMiroliaL2Events_OnSymbolChangedEventHandler _DMiroliaL2Events_OnSymbolChangedEvent;
	/// <summary>
	/// Same add and remove pattern as OnAccountChanged; each remaining event repeats it with its
	/// own backing field and delegate type.
	/// </summary>
	public event _DMiroliaL2Events_OnSymbolChangedEventHandler OnSymbolChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaL2Events_OnSymbolChangedEvent = (_DMiroliaL2Events_OnSymbolChangedEventHandler) System.Delegate.Combine(_DMiroliaL2Events_OnSymbolChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaL2Events_OnSymbolChangedEvent = (_DMiroliaL2Events_OnSymbolChangedEventHandler) System.Delegate.Remove(_DMiroliaL2Events_OnSymbolChangedEvent, value);
		}
	}
	
	private _DMiroliaL2Events_OnOETemplateChangedEventHandler _DMiroliaL2Events_OnOETemplateChangedEvent;
	public event _DMiroliaL2Events_OnOETemplateChangedEventHandler OnOETemplateChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaL2Events_OnOETemplateChangedEvent = (_DMiroliaL2Events_OnOETemplateChangedEventHandler) System.Delegate.Combine(_DMiroliaL2Events_OnOETemplateChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaL2Events_OnOETemplateChangedEvent = (_DMiroliaL2Events_OnOETemplateChangedEventHandler) System.Delegate.Remove(_DMiroliaL2Events_OnOETemplateChangedEvent, value);
		}
	}
	
	private _DMiroliaL2Events_OnECNViewChangedEventHandler _DMiroliaL2Events_OnECNViewChangedEvent;
	public event _DMiroliaL2Events_OnECNViewChangedEventHandler OnECNViewChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaL2Events_OnECNViewChangedEvent = (_DMiroliaL2Events_OnECNViewChangedEventHandler) System.Delegate.Combine(_DMiroliaL2Events_OnECNViewChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaL2Events_OnECNViewChangedEvent = (_DMiroliaL2Events_OnECNViewChangedEventHandler) System.Delegate.Remove(_DMiroliaL2Events_OnECNViewChangedEvent, value);
		}
	}
	
	private _DMiroliaL2Events_OnQQHeightChangedEventHandler _DMiroliaL2Events_OnQQHeightChangedEvent;
	public event _DMiroliaL2Events_OnQQHeightChangedEventHandler OnQQHeightChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaL2Events_OnQQHeightChangedEvent = (_DMiroliaL2Events_OnQQHeightChangedEventHandler) System.Delegate.Combine(_DMiroliaL2Events_OnQQHeightChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaL2Events_OnQQHeightChangedEvent = (_DMiroliaL2Events_OnQQHeightChangedEventHandler) System.Delegate.Remove(_DMiroliaL2Events_OnQQHeightChangedEvent, value);
		}
	}
	
	private _DMiroliaL2Events_OnOEHeightChangedEventHandler _DMiroliaL2Events_OnOEHeightChangedEvent;
	public event _DMiroliaL2Events_OnOEHeightChangedEventHandler OnOEHeightChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaL2Events_OnOEHeightChangedEvent = (_DMiroliaL2Events_OnOEHeightChangedEventHandler) System.Delegate.Combine(_DMiroliaL2Events_OnOEHeightChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaL2Events_OnOEHeightChangedEvent = (_DMiroliaL2Events_OnOEHeightChangedEventHandler) System.Delegate.Remove(_DMiroliaL2Events_OnOEHeightChangedEvent, value);
		}
	}
	
	private _DMiroliaL2Events_OnTickerWidthChangedEventHandler _DMiroliaL2Events_OnTickerWidthChangedEvent;
	public event _DMiroliaL2Events_OnTickerWidthChangedEventHandler OnTickerWidthChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaL2Events_OnTickerWidthChangedEvent = (_DMiroliaL2Events_OnTickerWidthChangedEventHandler) System.Delegate.Combine(_DMiroliaL2Events_OnTickerWidthChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaL2Events_OnTickerWidthChangedEvent = (_DMiroliaL2Events_OnTickerWidthChangedEventHandler) System.Delegate.Remove(_DMiroliaL2Events_OnTickerWidthChangedEvent, value);
		}
	}
	
	/// <summary>
	/// Uses ocx, so it needs AttachInterfaces to have assigned it first. Any exception is caught
	/// and dropped; properties keep working, but the control's events are not connected to the
	/// multicaster.
	/// </summary>
	protected override void CreateSink()
	{
		// Create a new instance of our event multicaster
		//
		try
		{
			// The multicaster is created before the cookie, so if the cookie constructor throws,
			// eventMulticaster is set while cookie keeps its earlier value.
			eventMulticaster = new AxMiroliaL2EventMulticaster(this);
			
			// Connect this object's connection point to our event multicaster
			//
			cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(ValreTra._DMiroliaL2Events));
		}
		catch (System.Exception e)
		{
		}
	}
	
	/// <summary>
	/// Breaks the connection made by CreateSink. If cookie is null because CreateSink failed or
	/// never ran, the exception from the call is caught like any other.
	/// </summary>
	protected override void DetachSink()
	{
		// Disconnect our event multicaster
		//
		try
		{
			cookie.Disconnect();
		}
		catch (System.Exception e)
		{
		}
	}
	
	/// <summary>
	/// Seam for a stand-in control where no COM activation can be had: the wrapper forwards to
	/// the control given, and the multicaster returned takes the control's events.
	/// </summary>
	public AxMiroliaL2EventMulticaster AttachControl(ValreTra._DMiroliaL2 control)
	{
		// Assigning ocx means the properties stop throwing as soon as this returns; no
		// ConnectionPointCookie is created, so cookie is left as it was.
		this.ocx = control;
		// The assignment expression both stores and returns the new multicaster, replacing any
		// instance made earlier by CreateSink.
		return this.eventMulticaster = new AxMiroliaL2EventMulticaster(this);
	}

	/// <summary>
	/// If GetOcx or the cast to _DMiroliaL2 throws, the exception is discarded and ocx keeps its
	/// earlier value, so while it is null the properties go on throwing
	/// InvalidActiveXStateException.
	/// </summary>
	protected override void AttachInterfaces()
	{
		// Get a reference to our ActiveX control
		//
		try
		{
			ocx = (ValreTra._DMiroliaL2) GetOcx();
		}
		catch (System.Exception e)
		{
		}
	}
	
	/// <summary>
	/// Invokes every subscriber in the order they were added, all with the same sender and argument
	/// object; with no subscribers it does nothing. An exception from a handler propagates to the
	/// caller and skips the handlers after it.
	/// </summary>
	internal void RaiseOnOnAccountChanged(object sender, _DMiroliaL2Events_OnAccountChangedEvent e)
	{
		if (_DMiroliaL2Events_OnAccountChangedEvent != null)
		{
			_DMiroliaL2Events_OnAccountChangedEvent(sender, e);
		}
	}
	
	/// <summary>
	/// Same pattern as RaiseOnOnAccountChanged, applied to each of the remaining events.
	/// </summary>
	internal void RaiseOnOnSymbolChanged(object sender, _DMiroliaL2Events_OnSymbolChangedEvent e)
	{
		if (_DMiroliaL2Events_OnSymbolChangedEvent != null)
		{
			_DMiroliaL2Events_OnSymbolChangedEvent(sender, e);
		}
	}
	
	internal void RaiseOnOnOETemplateChanged(object sender, _DMiroliaL2Events_OnOETemplateChangedEvent e)
	{
		if (_DMiroliaL2Events_OnOETemplateChangedEvent != null)
		{
			_DMiroliaL2Events_OnOETemplateChangedEvent(sender, e);
		}
	}
	
	internal void RaiseOnOnECNViewChanged(object sender, _DMiroliaL2Events_OnECNViewChangedEvent e)
	{
		if (_DMiroliaL2Events_OnECNViewChangedEvent != null)
		{
			_DMiroliaL2Events_OnECNViewChangedEvent(sender, e);
		}
	}
	
	internal void RaiseOnOnQQHeightChanged(object sender, _DMiroliaL2Events_OnQQHeightChangedEvent e)
	{
		if (_DMiroliaL2Events_OnQQHeightChangedEvent != null)
		{
			_DMiroliaL2Events_OnQQHeightChangedEvent(sender, e);
		}
	}
	
	internal void RaiseOnOnOEHeightChanged(object sender, _DMiroliaL2Events_OnOEHeightChangedEvent e)
	{
		if (_DMiroliaL2Events_OnOEHeightChangedEvent != null)
		{
			_DMiroliaL2Events_OnOEHeightChangedEvent(sender, e);
		}
	}
	
	internal void RaiseOnOnTickerWidthChanged(object sender, _DMiroliaL2Events_OnTickerWidthChangedEvent e)
	{
		if (_DMiroliaL2Events_OnTickerWidthChangedEvent != null)
		{
			_DMiroliaL2Events_OnTickerWidthChangedEvent(sender, e);
		}
	}
}

/// <summary>
/// Carries the new account as an untyped object. The field is public and writable, and all handlers
/// share one instance, so a change made by one handler is seen by the handlers after it.
/// </summary>
public class _DMiroliaL2Events_OnAccountChangedEvent
{
	public object pNewAcct;
	
	public _DMiroliaL2Events_OnAccountChangedEvent(object pNewAcct)
	{
		this.pNewAcct = pNewAcct;
	}
}

/// <summary>
/// The symbol is stored exactly as given; a null string is accepted without a check.
/// </summary>
public class _DMiroliaL2Events_OnSymbolChangedEvent
{
	public string symbol;
	
	public _DMiroliaL2Events_OnSymbolChangedEvent(string symbol)
	{
		this.symbol = symbol;
	}
}

public class _DMiroliaL2Events_OnOETemplateChangedEvent
{
	public int newTemplate;
	
	public _DMiroliaL2Events_OnOETemplateChangedEvent(int newTemplate)
	{
		this.newTemplate = newTemplate;
	}
}

/// <summary>
/// Holds the flags value as passed, with no check of which bits are set.
/// </summary>
public class _DMiroliaL2Events_OnECNViewChangedEvent
{
	public ValreTra.enumECNViewFlags newFlags;
	
	public _DMiroliaL2Events_OnECNViewChangedEvent(ValreTra.enumECNViewFlags newFlags)
	{
		this.newFlags = newFlags;
	}
}

/// <summary>
/// Holds one int; the OEHeight argument class below has the same shape but is a separate type.
/// </summary>
public class _DMiroliaL2Events_OnQQHeightChangedEvent
{
	public int newHeight;
	
	public _DMiroliaL2Events_OnQQHeightChangedEvent(int newHeight)
	{
		this.newHeight = newHeight;
	}
}

public class _DMiroliaL2Events_OnOEHeightChangedEvent
{
	public int newHeight;
	
	public _DMiroliaL2Events_OnOEHeightChangedEvent(int newHeight)
	{
		this.newHeight = newHeight;
	}
}

/// <summary>
/// The width is stored as given, and the class does not check its range.
/// </summary>
public class _DMiroliaL2Events_OnTickerWidthChangedEvent
{
	public int newWidth;
	
	public _DMiroliaL2Events_OnTickerWidthChangedEvent(int newWidth)
	{
		this.newWidth = newWidth;
	}
}
}
