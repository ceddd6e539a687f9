/*
 * Wraps a COM control, identified by a fixed class ID, as a Windows Forms control. Each property
 * forwards to an interface reference held in ocx, and the control's three change events are
 * re-raised as .NET events. AxHost calls AttachInterfaces to fetch that reference from the
 * activated object, then CreateSink to connect an event multicaster to the control's connection
 * point; DetachSink later breaks the connection. Until ocx is set, by AttachInterfaces or by
 * AttachControl, every property accessor throws. The three small classes at the end each carry the
 * single string an event reports.
 */
namespace AxLorbeFen
{
	[System.ComponentModel.DesignTimeVisibleAttribute(true)]
	[System.Windows.Forms.AxHost.ClsidAttribute("{dba47a11-2b7b-439e-8fe9-d44e2a92c96d}")]
	public class AxMiroliaChart : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// The base constructor receives the same class ID as the ClsidAttribute above, and AxHost
		/// uses it to create the COM object, so the two strings should stay in step.
		/// </summary>
		public AxMiroliaChart() :
			base("dba47a11-2b7b-439e-8fe9-d44e2a92c96d")
		{
		}

		/// <summary>
		/// Null until the control is attached. Every property accessor checks it and throws
		/// InvalidActiveXStateException instead of calling through a null reference.
		/// </summary>
		private LorbeFen._DMiroliaChart ocx = null;

		/// <summary>
		/// Built with a reference to this wrapper. CreateSink and AttachControl each replace it
		/// with a new instance.
		/// </summary>
		private AxLorbeFen.AxMiroliaChartEventMulticaster eventMulticaster;
		/// <summary>
		/// Holds the connection made in CreateSink so that DetachSink can close it; AttachControl
		/// never sets it.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		#region APropertiesDelegate
		/// <summary>
		/// Hidden serialization keeps the designer from writing these properties into generated
		/// initialization code, so they must be assigned in code at run time. Each DispId gives the
		/// property's dispatch ID on the COM interface.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(100)]
		public virtual object Account
		{
			get
			{
				// Every getter and setter follows this pattern. The exception names the property
				// and whether a get or a set failed, for example Account with PropertyGet here.
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Account", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Account;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Account", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				// Account is typed object, so the cast does nothing and no conversion happens on
				// this side.
				this.ocx.Account = (System.Object)value;
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(101)]
		public virtual string AccountSemiDelimited
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AccountSemiDelimited", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AccountSemiDelimited;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AccountSemiDelimited", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AccountSemiDelimited = (System.String)value;
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(102)]
		public virtual string Symbol
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Symbol", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Symbol;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Symbol", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Symbol = (System.String)value;
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(-518)]
		public virtual string Caption
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Caption", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Caption;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Caption", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Caption = (System.String)value;
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(111)]
		public virtual bool CaptionBarVisible
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptionBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.CaptionBarVisible;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptionBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.CaptionBarVisible = (System.Boolean)value;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(112)]
		public virtual string CaptionFormat
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptionFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.CaptionFormat;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptionFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.CaptionFormat = (System.String)value;
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(134)]
		public virtual string ChartTemplate
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ChartTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ChartTemplate;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ChartTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ChartTemplate = (System.String)value;
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(135)]
		public virtual string ChartLayout
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ChartLayout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ChartLayout;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ChartLayout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ChartLayout = (System.String)value;
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(144)]
		public virtual int OEOrderType
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OEOrderType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.OEOrderType;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OEOrderType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				// As in the other setters, the cast only restates the declared type.
				this.ocx.OEOrderType = (System.Int32)value;
			}
		}

		#endregion

		#region AEventSinkHelper

		/// <summary>
		/// Raised only through the internal Raise methods below. Handlers receive whatever sender
		/// those methods were given, which need not be this wrapper.
		/// </summary>
		public event _DMiroliaChartEvents_OnSymbolChangedEventHandler OnSymbolChanged;
		public event _DMiroliaChartEvents_OnIntervalChangedEventHandler OnIntervalChanged;
		public event _DMiroliaChartEvents_OnLayoutChangedEventHandler OnLayoutChanged;

		/// <summary>
		/// Create the event sink helper.
		/// </summary>
		protected override void CreateSink()
		{
			// The connection uses ocx, so it depends on AttachInterfaces having set it first. Any
			// failure is swallowed, which leaves the control usable but without events.
			try
			{
				eventMulticaster = new AxLorbeFen.AxMiroliaChartEventMulticaster(this);
				// The typeof argument selects which event interface's connection point to join. If
				// this line throws, eventMulticaster is already replaced while cookie keeps its
				// earlier value.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(LorbeFen._DMiroliaChartEvents));
			}
			catch (System.Exception)
			{
			}
		}
		protected override void DetachSink()
		{
			try
			{
				// If CreateSink never produced a cookie, the resulting exception is caught here as
				// well, so detaching never lets an exception escape.
				this.cookie.Disconnect();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Seam for a stand-in control where no COM activation can be had: the wrapper forwards to
		/// the control given, and the multicaster returned takes the control's events.
		/// </summary>
		public AxMiroliaChartEventMulticaster AttachControl(LorbeFen._DMiroliaChart control)
		{
			// Assigning ocx directly makes every property forward to the given object, with no COM
			// activation involved.
			this.ocx = control;
			// Replaces the previous multicaster and returns the new one. No connection point is
			// joined and cookie is not touched, so any earlier connection is not closed here.
			return this.eventMulticaster = new AxMiroliaChartEventMulticaster(this);
		}

		/// <summary>
		/// Attach interface.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				// GetOcx returns the activated COM object. If the cast fails, the exception is
				// swallowed and ocx keeps its previous value, so properties go on throwing if that
				// value was null.
				this.ocx = (LorbeFen._DMiroliaChart)this.GetOcx();
			}
			catch (System.Exception)
			{
			}
		}

		internal void RaiseOnOnSymbolChanged(object sender, AxLorbeFen._DMiroliaChartEvents_OnSymbolChangedEvent e)
		{
			// The null check makes raising with no subscribers a no-op. Sender and event object
			// are passed on exactly as received, and the other two Raise methods work the same
			// way.
			if (OnSymbolChanged != null) OnSymbolChanged(sender, e);
		}
		internal void RaiseOnOnIntervalChanged(object sender, AxLorbeFen._DMiroliaChartEvents_OnIntervalChangedEvent e)
		{
			if (OnIntervalChanged != null) OnIntervalChanged(sender, e);
		}
		internal void RaiseOnOnLayoutChanged(object sender, AxLorbeFen._DMiroliaChartEvents_OnLayoutChangedEvent e)
		{
			if (OnLayoutChanged != null) OnLayoutChanged(sender, e);
		}
		#endregion
	}
    
	#region AEventArgs

    /// <summary>
	/// OnSymbolChanged event.
	/// </summary>
    public class _DMiroliaChartEvents_OnSymbolChangedEvent
    {
        /// <summary>
        /// Public field, set once by the constructor to the symbol string reported with the event.
        /// It holds null if the caller passes null.
        /// </summary>
        public string symbol;

		/// <summary>
		/// OnSymbolChanged constructor.
		/// </summary>
        public _DMiroliaChartEvents_OnSymbolChangedEvent(string symbol)
        {
            this.symbol = symbol;
        }
    }

    /// <summary>
	/// OnIntervalChanged event.
	/// </summary>
    public class _DMiroliaChartEvents_OnIntervalChangedEvent
    {
        /// <summary>
        /// Set by the constructor to the interval string reported with the event, with no checking
        /// or conversion.
        /// </summary>
        public string interval;

		/// <summary>
		/// OnIntervalChanged constructor.
		/// </summary>
        public _DMiroliaChartEvents_OnIntervalChangedEvent(string interval)
        {
            this.interval = interval;
        }
    }

    /// <summary>
	/// OnLayoutChanged event.
	/// </summary>
    public class _DMiroliaChartEvents_OnLayoutChangedEvent
    {
        /// <summary>
        /// Set by the constructor to the layout string reported with the event, with no checking or
        /// conversion.
        /// </summary>
        public string layout;

		/// <summary>
		/// OnLayoutChanged constructor.
		/// </summary>
        public _DMiroliaChartEvents_OnLayoutChangedEvent(string layout)
        {
            this.layout = layout;
        }
    }

	#endregion
}
