// Stand-in for DevExpress.Utils and LookAndFeel (appearances, formats, tooltips, popup menus) on plain WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Locations { Default, Left, Top, Right, Bottom }

    // Display or edit format: FormatString applied through String.Format / IFormattable.
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (string.IsNullOrEmpty(FormatString) || FormatType == FormatType.None) return value.ToString();
            if (FormatString.Contains("{")) return string.Format(FormatString, value);
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(FormatString, null) : value.ToString();
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    // Colours, font and image of an element; Changed lets the owning control apply them.
    public class AppearanceObject
    {
        Font font; Color foreColor, backColor; Image image;
        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get { return font; } set { font = value; Options.UseFont = true; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        /// <summary>
        /// Setting BorderColor here neither raises Changed nor marks an option, and ApplyTo does
        /// not use it, unlike DevExpress, where setting it turns on Options.UseBorderColor.
        /// </summary>
        public Color BorderColor { get; set; }
        public Image Image { get { return image; } set { image = value; Options.UseImage = true; OnChanged(); } }
        void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        // Puts the appearance that was set onto a plain control.
        public void ApplyTo(Control c)
        {
            if (font != null) c.Font = font;
            if (!foreColor.IsEmpty) c.ForeColor = foreColor;
            if (!backColor.IsEmpty) c.BackColor = backColor;
        }

        internal static AppearanceObject For(Control c)
        {
            AppearanceObject a = new AppearanceObject();
            a.Changed += delegate { a.ApplyTo(c); };
            return a;
        }
    }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; } = "";
        public Image Image { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public class ToolTipTitleItem : BaseToolTipItem { }
    public class ToolTipItem : BaseToolTipItem { public int LeftIndent { get; set; } }

    public class ToolTipItemCollection : List<BaseToolTipItem> { }

    // A tooltip of a title and lines, shown as plain tooltip text.
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public override string ToString()
        {
            List<string> lines = new List<string>();
            foreach (BaseToolTipItem i in Items) if (!string.IsNullOrEmpty(i.Text)) lines.Add(i.Text);
            return string.Join(Environment.NewLine, lines);
        }
    }

    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container.Add(this); }
        public int AutoPopDelay { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return tip.InitialDelay; } set { tip.InitialDelay = value; } }
        public void SetToolTip(Control c, string text) { tip.SetToolTip(c, text); }
        /// <summary>
        /// The super tip becomes plain WinForms tooltip text: each non-empty item text goes on its
        /// own line, with no images or title styling. DevExpress instead draws a formatted tooltip.
        /// </summary>
        public void SetSuperTip(Control c, SuperToolTip t) { tip.SetToolTip(c, t == null ? null : t.ToString()); }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }

        // Shared controller the controls use for their ToolTip/SuperTip.
        public static readonly ToolTipController DefaultController = new ToolTipController();
    }
}

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager { }

    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click, Image image) { Caption = caption; Image = image; if (click != null) Click += click; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;
        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        // A context menu of the shown items.
        internal ContextMenuStrip CreateStrip()
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                DXMenuItem it = item;
                strip.Items.Add(new ToolStripMenuItem(item.Caption, item.Image, delegate { it.PerformClick(); }) { Enabled = item.Enabled });
            }
            return strip;
        }
    }

    public static class MenuManagerHelper
    {
        /// <summary>
        /// This stub ignores lookAndFeel and manager and shows a plain ContextMenuStrip, where
        /// DevExpress shows a skinned menu; the strip is disposed once it has closed.
        /// </summary>
        public static void ShowMenu(DXPopupMenu menu, DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, IDXMenuManager manager, Control control, Point pos)
        {
            ContextMenuStrip strip = menu.CreateStrip();
            strip.Closed += delegate { control.BeginInvoke((MethodInvoker)strip.Dispose); };
            strip.Show(control, pos);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    // Skin settings: kept as given, drawing stays plain.
    public class UserLookAndFeel
    {
        /// <summary>
        /// Setting SkinName changes nothing drawn in this stub, unlike DevExpress, where it
        /// switches the skin.
        /// </summary>
        public string SkinName { get; set; } = "";
        public bool UseDefaultLookAndFeel { get; set; } = true;

        public static readonly UserLookAndFeel Default = new UserLookAndFeel();
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container) { container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}
