// Stand-in for the Office core interop (Microsoft.Office.Core command bars) and Extensibility's IDTExtensibility2, the
// members the XLFiX add-in (043) calls: the host's command bars, their buttons and popups; Execute presses a button.
using System;
using System.Collections.Generic;

namespace Extensibility
{
    public enum ext_ConnectMode { ext_cm_AfterStartup = 0, ext_cm_Startup = 1, ext_cm_External = 2, ext_cm_CommandLine = 3 }
    public enum ext_DisconnectMode { ext_dm_HostShutdown = 0, ext_dm_UserClosed = 1 }

    // What a host calls on an add-in it loads.
    public interface IDTExtensibility2
    {
        void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
        void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
        void OnAddInsUpdate(ref Array custom);
        void OnStartupComplete(ref Array custom);
        void OnBeginShutdown(ref Array custom);
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }
    public enum MsoButtonStyle { msoButtonCaption = 2 }
    public enum MsoBarPosition { msoBarTop = 1, msoBarPopup = 5 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    // The host's bars by name: its built-in menu bar and the cell and row shortcut menus, and those added.
    public class CommandBars
    {
        readonly List<CommandBar> bars = new List<CommandBar>();

        public CommandBars()
        {
            // Only these three bars exist when this stub starts, unlike Excel, which also has many
            // other built-in bars.
            Add("Worksheet Menu Bar", MsoBarPosition.msoBarTop, true, false);
            Add("Cell", MsoBarPosition.msoBarPopup, false, false);
            Add("Row", MsoBarPosition.msoBarPopup, false, false);
        }

        public int Count { get { return bars.Count; } }

        public CommandBar this[object Index]
        {
            get
            {
                CommandBar bar = Index is string ? bars.Find(b => b.Name == (string)Index) : bars[Convert.ToInt32(Index) - 1];
                if (bar == null) throw new ArgumentException("No command bar " + Index);
                return bar;
            }
        }

        /// <summary>
        /// MenuBar and Temporary are ignored in this stub, while in Office a bar added as temporary
        /// is deleted when the host closes.
        /// </summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar bar = new CommandBar(this) { Name = Name as string ?? "Custom " + (bars.Count + 1) };
            if (Position is MsoBarPosition) bar.Position = (MsoBarPosition)Position;
            bars.Add(bar);
            return bar;
        }

        internal void Remove(CommandBar bar) { bars.Remove(bar); }
    }

    public class CommandBar
    {
        readonly CommandBars owner;
        internal CommandBar(CommandBars owner) { this.owner = owner; Controls = new CommandBarControls(this); }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public MsoBarPosition Position { get; set; }
        public CommandBarControls Controls { get; private set; }
        public void Delete() { if (owner != null) owner.Remove(this); }
    }

    public class CommandBarControls
    {
        readonly List<CommandBarControl> controls = new List<CommandBarControl>();
        readonly CommandBar parent;
        internal CommandBarControls(CommandBar parent) { this.parent = parent; }
        public int Count { get { return controls.Count; } }

        // By 1-based index or caption.
        public CommandBarControl this[object Index]
        {
            get { return Index is string ? controls.Find(c => c.Caption == (string)Index) : controls[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>
        /// Id, Parameter and Temporary are ignored in this stub, and any type but a popup gives a
        /// plain button, unlike Office, where Id adds a built-in control and other control types
        /// give edit boxes, drop-downs and combo boxes.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarControl control = Type is MsoControlType && (MsoControlType)Type == MsoControlType.msoControlPopup
                ? (CommandBarControl)new CommandBarPopup() : new CommandBarButton();
            control.Parent = parent;
            control.owner = this;
            if (Before is int) controls.Insert(Math.Min((int)Before - 1, controls.Count), control); else controls.Add(control);
            return control;
        }

        internal void Remove(CommandBarControl control) { controls.Remove(control); }
    }

    public class CommandBarControl
    {
        internal CommandBarControls owner;
        public CommandBarControl() { Enabled = true; Visible = true; }
        public string Caption { get; set; }
        public string Tag { get; set; }
        public string TooltipText { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public CommandBar Parent { get; internal set; }
        public void Delete(object Temporary = null) { owner.Remove(this); }
        public virtual void Execute() { }
    }

    public class CommandBarButton : CommandBarControl
    {
        public MsoButtonStyle Style { get; set; }
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        // Presses the button, as the user does: an enabled button raises its Click.
        public override void Execute()
        {
            bool cancel = false;
            if (Enabled && Click != null) Click(this, ref cancel);
        }
    }

    // A menu on a bar: its own bar of controls.
    public class CommandBarPopup : CommandBarControl
    {
        public CommandBarPopup() { CommandBar = new CommandBar(null); }
        public CommandBar CommandBar { get; private set; }
        public CommandBarControls Controls { get { return CommandBar.Controls; } }
    }
}
