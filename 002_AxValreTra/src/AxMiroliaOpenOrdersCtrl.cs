/*
 * Wraps a COM control in an AxHost so .NET code can read and set its properties, call
 * GetExportData and subscribe to four events. ocx holds the control's _DMiroliaOpenOrdersCtrl
 * interface, and every property and GetExportData forward to it, throwing
 * InvalidActiveXStateException while it is null. AttachInterfaces or AttachControl assigns ocx.
 * CreateSink connects an AxMiroliaOpenOrdersCtrlEventMulticaster to the
 * _DMiroliaOpenOrdersCtrlEvents connection point, and DetachSink disconnects it. The internal
 * RaiseOn methods fire the events with the argument classes declared after the wrapper.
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
/// The ClsidAttribute GUID here is the same string, without braces, that the constructor passes to
/// AxHost.
/// </summary>
[System.ComponentModel.DesignTimeVisible(true), System.Windows.Forms.AxHost.ClsidAttribute("{97ed98a9-334a-4e50-b9ac-99aec45a1984}")]
public class AxMiroliaOpenOrdersCtrl : System.Windows.Forms.AxHost
{
	/// <summary>
	/// Null until AttachInterfaces or AttachControl assigns it; every property and GetExportData
	/// check it before forwarding.
	/// </summary>
	private ValreTra._DMiroliaOpenOrdersCtrl ocx = null;
	
	/// <summary>
	/// Set by CreateSink or AttachControl, and each call replaces the earlier instance.
	/// </summary>
	private AxMiroliaOpenOrdersCtrlEventMulticaster eventMulticaster = null;
	/// <summary>
	/// Assigned only by CreateSink and used only by DetachSink; it stays null when CreateSink threw
	/// first or was never called.
	/// </summary>
	private AxHost.ConnectionPointCookie cookie = null;
	
	
	/// <summary>
	/// The base call hands AxHost the control's CLSID; ocx remains null after construction.
	/// </summary>
	public AxMiroliaOpenOrdersCtrl() : base("97ed98a9-334a-4e50-b9ac-99aec45a1984")
	{
	}
	
	/// <summary>
	/// Every property in this class uses the same guard: a read or write throws
	/// InvalidActiveXStateException naming the property and the access kind until ocx is set.
	/// Hidden keeps the forms designer from saving the value with the form.
	/// </summary>
	[DispId(unchecked((int)0xfffffdfa)), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	/// Typed as object, so the wrapper passes the account value through with no conversion.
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
	
	/// <summary>
	/// Passed to and from the control as a string, with no format checked in the wrapper.
	/// </summary>
	[DispId(117), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual string OrderNumber
	{
		get
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OrderNumber", AxHost.ActiveXInvokeKind.PropertyGet);
			}
			return ocx.OrderNumber;
		}
		set
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OrderNumber", AxHost.ActiveXInvokeKind.PropertySet);
			}
			ocx.OrderNumber = value;
		}
		
	}
	
	/// <summary>
	/// Four delegates, each pairing the sender with its argument class, one for each of the four
	/// events below.
	/// </summary>
	public delegate void _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEventHandler(object sender, _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent e);
	
	public delegate void _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEventHandler(object sender, _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent e);
	
	public delegate void _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEventHandler(object sender, _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent e);
	
	public delegate void _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEventHandler(object sender, _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent e);
	
	/// <summary>
	/// Null while OnAccountChanged has no subscribers; RaiseOnOnAccountChanged tests this before
	/// invoking.
	/// </summary>
	private _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEventHandler _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent;
	public event _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEventHandler OnAccountChanged
	{
		// Synchronized locks this instance during the accessor, so concurrent subscriptions cannot
		// overwrite each other. Combine with a null field yields just the new handler, and a
		// handler added twice runs twice.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent = (_DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEventHandler) System.Delegate.Combine(_DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent, value);
		}
		// Remove takes out the last matching entry, returns null once none remain, and leaves the
		// field as it was for a handler never added.
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent = (_DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEventHandler) System.Delegate.Remove(_DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent, value);
		}
	}
	
	private _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEventHandler _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent;
	/// <summary>
	/// Same accessor pattern as OnAccountChanged; OnMenuCommand and OnSymbolItemChanged repeat it
	/// with their own fields.
	/// </summary>
	public event _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEventHandler OnInitMenu
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent = (_DMiroliaOpenOrdersCtrlEvents_OnInitMenuEventHandler) System.Delegate.Combine(_DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent = (_DMiroliaOpenOrdersCtrlEvents_OnInitMenuEventHandler) System.Delegate.Remove(_DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent, value);
		}
	}
	
	private _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEventHandler _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent;
	public event _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEventHandler OnMenuCommand
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent = (_DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEventHandler) System.Delegate.Combine(_DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent = (_DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEventHandler) System.Delegate.Remove(_DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent, value);
		}
	}
	
	private _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEventHandler _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent;
	public event _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEventHandler OnSymbolItemChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent = (_DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEventHandler) System.Delegate.Combine(_DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent = (_DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEventHandler) System.Delegate.Remove(_DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent, value);
		}
	}
	
	
	/// <summary>
	/// Unlike the properties, the guard reports MethodInvoke; whatever string the control returns,
	/// null included, is passed back unchanged.
	/// </summary>
	public virtual string GetExportData()
	{
		if (ocx == null)
		{
			throw new AxHost.InvalidActiveXStateException("GetExportData", AxHost.ActiveXInvokeKind.MethodInvoke);
		}
		string retval = ocx.GetExportData();
		return retval;
	}
	
	/// <summary>
	/// Reads ocx, so AttachInterfaces must have assigned it first. All exceptions are caught and
	/// dropped, and then no control events reach the multicaster.
	/// </summary>
	protected override void CreateSink()
	{
		// Create a new instance of our event multicaster
		//
		try
		{
			// The multicaster exists before the cookie is attempted, so a throwing cookie
			// constructor leaves eventMulticaster set and cookie unchanged.
			eventMulticaster = new AxMiroliaOpenOrdersCtrlEventMulticaster(this);
			
			// Connect this object's connection point to our event multicaster
			//
			cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(ValreTra._DMiroliaOpenOrdersCtrlEvents));
		}
		catch (System.Exception e)
		{
		}
	}
	
	/// <summary>
	/// If cookie is null, the exception from calling Disconnect is caught along with any other
	/// failure.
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
	public AxMiroliaOpenOrdersCtrlEventMulticaster AttachControl(ValreTra._DMiroliaOpenOrdersCtrl control)
	{
		// Properties and GetExportData work as soon as ocx is set here; no ConnectionPointCookie
		// is made, so cookie keeps its earlier value.
		this.ocx = control;
		// Stores the new multicaster and returns it in one expression, replacing any instance from
		// CreateSink.
		return this.eventMulticaster = new AxMiroliaOpenOrdersCtrlEventMulticaster(this);
	}

	protected override void AttachInterfaces()
	{
		// Get a reference to our ActiveX control
		//
		try
		{
			// If GetOcx or the cast throws, the exception is discarded and ocx keeps its earlier
			// value, so calls keep throwing while it is null.
			ocx = (ValreTra._DMiroliaOpenOrdersCtrl) GetOcx();
		}
		catch (System.Exception e)
		{
		}
	}
	
	/// <summary>
	/// Invokes the subscribers in the order they were added, or does nothing when there are none; a
	/// handler that throws stops the rest and passes the exception to the caller.
	/// </summary>
	internal void RaiseOnOnAccountChanged(object sender, _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent e)
	{
		if (_DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent != null)
		{
			_DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent(sender, e);
		}
	}
	
	/// <summary>
	/// Same pattern as RaiseOnOnAccountChanged, applied to the remaining three events.
	/// </summary>
	internal void RaiseOnOnInitMenu(object sender, _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent e)
	{
		if (_DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent != null)
		{
			_DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent(sender, e);
		}
	}
	
	internal void RaiseOnOnMenuCommand(object sender, _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent e)
	{
		if (_DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent != null)
		{
			_DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent(sender, e);
		}
	}
	
	internal void RaiseOnOnSymbolItemChanged(object sender, _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent e)
	{
		if (_DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent != null)
		{
			_DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent(sender, e);
		}
	}
}

public class _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent
{
	public object pNewAcct;
	
	public _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent(object pNewAcct)
	{
		this.pNewAcct = pNewAcct;
	}
}

/// <summary>
/// Carries the symbol and the selected entry as passed in; all three fields are public and
/// writable, and one instance is shared by every handler.
/// </summary>
public class _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent
{
	public string symbol;
	public object pSelOpenOrder;
	/// <summary>
	/// Not set by the constructor, so it starts null until some code assigns it after construction.
	/// </summary>
	public string pbstrMenuItemList;
	
	public _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent(string symbol, object pSelOpenOrder)
	{
		this.symbol = symbol;
		this.pSelOpenOrder = pSelOpenOrder;
	}
}

/// <summary>
/// All three values are stored as given, with no null or content checks.
/// </summary>
public class _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent
{
	public string symbol;
	public object pSelOpenOrder;
	public string menuItem;
	
	public _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent(string symbol, object pSelOpenOrder, string menuItem)
	{
		this.symbol = symbol;
		this.pSelOpenOrder = pSelOpenOrder;
		this.menuItem = menuItem;
	}
}

public class _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent
{
	public string symbol;
	/// <summary>
	/// Stored as given; this class does not interpret the flag.
	/// </summary>
	public bool bMouse;
	
	public _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent(string symbol, bool bMouse)
	{
		this.symbol = symbol;
		this.bMouse = bMouse;
	}
}
}
