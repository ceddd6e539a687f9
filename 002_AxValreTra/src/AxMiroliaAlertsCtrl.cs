/*
 * Hosts a COM control inside a Windows Forms AxHost so that forms can reach its caption settings
 * and export text through typed members. Once the ActiveX object exists, AxHost calls
 * AttachInterfaces, which casts it into ocx. CreateSink and DetachSink then connect and disconnect
 * an event multicaster through a ConnectionPointCookie. AttachControl sets ocx and the multicaster
 * directly instead. Every member reads the shared ocx field and throws
 * InvalidActiveXStateException while it is null, so callers must wait until the control has been
 * created or attached.
 */
namespace AxValreTra
{
    using ValreTra;
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// DesignTimeVisible lets the designer show the wrapper, and the ClsidAttribute carries the
    /// same GUID that the constructor passes to AxHost, there without braces.
    /// </summary>
    [DesignTimeVisible(true), AxHost.ClsidAttribute("{481bfcf1-0b2b-4b31-b697-8e95ba3d31e3}")]
    public class AxMiroliaAlertsCtrl : AxHost
    {
        /// <summary>
        /// Typed view of the hosted object. It is null until AttachInterfaces or AttachControl sets
        /// it, and each forwarding member checks it before calling through.
        /// </summary>
        private _DMiroliaAlerts ocx;
        private AxMiroliaAlertsCtrlEventMulticaster eventMulticaster;
        /// <summary>
        /// Set by CreateSink and used by DetachSink to disconnect; it stays null if CreateSink
        /// threw before assigning it.
        /// </summary>
        private ConnectionPointCookie cookie;

        public AxMiroliaAlertsCtrl() : base("481bfcf1-0b2b-4b31-b697-8e95ba3d31e3")
        {
        }

        [DispId(-518), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Caption
        {
            get
            {
                if (this.ocx == null)
                {
                    // The member name and the PropertyGet kind go into the exception, so its
                    // message says which access ran before the control existed.
                    throw new AxHost.InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Caption = value;
            }
        }

        [DispId(0x6f), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CaptionBarVisible
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CaptionBarVisible;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CaptionBarVisible = value;
            }
        }

        [DispId(0x70), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CaptionFormat
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionFormat", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CaptionFormat;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionFormat", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CaptionFormat = value;
            }
        }

        public virtual string GetExportData()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetExportData", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetExportData();
        }

        protected override void CreateSink()
        {
            // Any failure while building the multicaster or connecting to the event source is
            // discarded, so the control keeps working but forwards no events.
            try
            {
                this.eventMulticaster = new AxMiroliaAlertsCtrlEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(_DMiroliaAlertsEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // If CreateSink never set the cookie, this call fails and the exception is
                // swallowed like any other disconnect error.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Seam for a stand-in control where no COM activation can be had: the wrapper forwards to
        /// the control given, and the multicaster returned takes the control's events.
        /// </summary>
        public AxMiroliaAlertsCtrlEventMulticaster AttachControl(ValreTra._DMiroliaAlerts control)
        {
            // Replaces any ocx set by AttachInterfaces and any earlier multicaster; no cookie is
            // made, so cookie keeps whatever CreateSink left.
            this.ocx = control;
            return this.eventMulticaster = new AxMiroliaAlertsCtrlEventMulticaster(this);
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // When the hosted object does not implement _DMiroliaAlerts the cast throws, the
                // exception is swallowed, and ocx keeps its previous value, which is null unless
                // AttachControl ran.
                this.ocx = (_DMiroliaAlerts) base.GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}
