// Stand-in for DevExpress.XtraBars: bar items, links and popup menus, shown as tool strip items and menus.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemEventFireMode { Default, Immediate, Postponed }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarButtonStyle { Default, DropDown, Check, CheckDropDown }
    public enum MenuDrawMode { Default, SmallImagesText, LargeImagesText }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarManagerCategory
    {
        public BarManagerCategory() { }
        public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
        public string Name { get; set; }
        public Guid Guid { get; set; }
    }
    public class BarManagerCategoryCollection : Collection<BarManagerCategory>
    {
        public void AddRange(BarManagerCategory[] categories) { foreach (BarManagerCategory c in categories) Add(c); }
    }

    public class BarManager : Component, IDXMenuManager
    {
        public ImageList Images { get; set; }
        public ImageList LargeImages { get; set; }
    }

    public class DefaultBarAndDockingController : Component
    {
        public DefaultBarAndDockingController(IContainer container) { container.Add(this); }
    }

    // The places that show bar items (ribbon, status bar); any change of layout makes them rebuild, once, later.
    internal interface IBarHost
    {
        ImageList Images { get; }
        ImageList LargeImages { get; }
        IEnumerable<BarItemLink> Links { get; }
        void RequestRebuild();
    }

    internal static class BarLayout
    {
        internal static readonly List<IBarHost> Hosts = new List<IBarHost>();
        internal static void Changed() { foreach (IBarHost h in Hosts.ToArray()) h.RequestRebuild(); }
        // Only the places that link the item rebuild.
        internal static void Changed(BarItem item) { foreach (IBarHost h in Hosts.ToArray()) if (Shows(h.Links, item)) h.RequestRebuild(); }
        static bool Shows(IEnumerable<BarItemLink> links, BarItem item)
        {
            return links.Any(l => l.Item == item || l.Item is BarLinkContainerItem && Shows(((BarLinkContainerItem)l.Item).ItemLinks, item));
        }
        // Tool strip text shows '&' as is.
        internal static string Text(string s) { return s?.Replace("&", "&&"); }

        // Fills a tool strip or menu with views of the links (groups flattened, hidden items left out).
        internal static void AddViews(ToolStripItemCollection target, IEnumerable<BarItemLink> links, IBarHost host, bool menu)
        {
            foreach (BarItemLink link in links)
            {
                // Only Never is skipped here, so items set to OnlyInCustomizing still show at run
                // time, whereas DevExpress shows those items only while the bars are being
                // customized.
                if (link.Item == null || link.Item.Visibility == BarItemVisibility.Never) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                BarButtonGroup group = link.Item as BarButtonGroup;
                RibbonGalleryBarItem gallery = link.Item as RibbonGalleryBarItem;
                if (group != null && !menu) { AddViews(target, group.ItemLinks, host, false); continue; }
                if (gallery != null && !menu)
                {
                    int before = target.Count;
                    gallery.Gallery.AddViews(target, false);
                    if (gallery.GalleryDropDown == null && target.Count > before) continue;
                }
                target.Add(link.Item.CreateView(link, host, menu));
            }
        }

        internal static void Clear(ToolStripItemCollection items)
        {
            ToolStripItem[] old = items.Cast<ToolStripItem>().ToArray();
            items.Clear();
            foreach (ToolStripItem i in old) i.Dispose();
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public string Caption { get { return Item.Caption; } }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        public BarItemLink Add(BarItem item) { return Add(item, false); }
        public BarItemLink Add(BarItem item, bool beginGroup) { BarItemLink l = new BarItemLink(item, beginGroup); Add(l); return l; }
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); BarLayout.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); BarLayout.Changed(); }
        protected override void ClearItems() { base.ClearItems(); BarLayout.Changed(); }
    }

    public class BarItemCollection : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
    }

    // A command shown wherever it is linked; its live views follow caption, state and value.
    public abstract class BarItem : Component
    {
        string caption = ""; bool enabled = true; BarItemVisibility visibility; SuperToolTip superTip; string hint;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        public event ItemClickEventHandler ItemClick;

        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public Image Glyph { get; set; }
        public Image LargeGlyph { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarManagerCategory Category { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string Caption { get { return caption; } set { caption = value ?? ""; UpdateViews(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public string Hint { get { return hint; } set { hint = value; UpdateViews(); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; UpdateViews(); } }
        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { if (visibility == value) return; visibility = value; BarLayout.Changed(this); }
        }

        public void PerformClick() { OnClick(null); }
        protected internal virtual void OnClick(BarItemLink link) { ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); }

        /// <summary>
        /// Each link is shown here as a WinForms tool strip item tagged with its bar item, whereas
        /// DevExpress paints bars, ribbons and their links with its own controls rather than tool
        /// strip items.
        /// </summary>
        internal ToolStripItem CreateView(BarItemLink link, IBarHost host, bool menu)
        {
            ToolStripItem v = NewView(link, menu);
            v.Tag = this;
            bool large = !menu && RibbonStyle == RibbonItemStyles.Large;
            v.Image = large ? LargeGlyph ?? Glyph ?? FromList(host?.LargeImages, LargeImageIndex) ?? FromList(host?.Images, ImageIndex)
                            : Glyph ?? FromList(host?.Images, ImageIndex);
            v.ImageScaling = ToolStripItemImageScaling.None;
            if (Appearance.Font != null) v.Font = Appearance.Font;
            if (Alignment == BarItemLinkAlignment.Right) v.Alignment = ToolStripItemAlignment.Right;
            Views.Add(v);
            v.Disposed += delegate { Views.Remove(v); };
            UpdateView(v);
            return v;
        }

        static Image FromList(ImageList list, int index) { return list != null && index >= 0 && index < list.Images.Count ? list.Images[index] : null; }

        protected virtual ToolStripItem NewView(BarItemLink link, bool menu)
        {
            ToolStripItem v = menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            v.Click += delegate { OnClick(link); };
            return v;
        }

        internal void UpdateViews() { foreach (ToolStripItem v in Views.ToArray()) UpdateView(v); }
        protected virtual void UpdateView(ToolStripItem v)
        {
            if (!(v is ToolStripControlHost)) v.Text = BarLayout.Text(caption);
            v.Enabled = enabled;
            v.ToolTipText = superTip != null ? superTip.ToString() : hint;
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonStyle ButtonStyle { get; set; }
        public PopupControl DropDownControl { get; set; }
        public bool Down { get { return down; } set { down = value; UpdateViews(); } }

        protected override ToolStripItem NewView(BarItemLink link, bool menu)
        {
            // A split button is made whenever DropDownControl is set and the view is not in a
            // menu, whatever ButtonStyle is, whereas DevExpress shows the drop-down arrow only for
            // the DropDown and CheckDropDown styles.
            if (menu || DropDownControl == null) return base.NewView(link, menu);
            ToolStripSplitButton b = new ToolStripSplitButton();
            b.ButtonClick += delegate { OnClick(link); };
            b.DropDownOpening += delegate { DropDownControl.Fill(b.DropDown); };
            b.DropDownItems.Add(new ToolStripMenuItem("..."));
            return b;
        }
        protected internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !Down;
            base.OnClick(link);
        }
        protected override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            ToolStripButton b = v as ToolStripButton;
            if (b != null) b.Checked = down;
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public event ItemClickEventHandler CheckedChanged;
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateViews();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }
        protected internal override void OnClick(BarItemLink link) { Checked = !Checked; base.OnClick(link); }
        protected override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            ToolStripButton b = v as ToolStripButton; if (b != null) b.Checked = isChecked;
            ToolStripMenuItem m = v as ToolStripMenuItem; if (m != null) m.Checked = isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        int width;
        public StringAlignment TextAlignment { get; set; }
        public int Width { get { return width; } set { width = value; UpdateViews(); } }
        protected override ToolStripItem NewView(BarItemLink link, bool menu)
        {
            ToolStripLabel l = new ToolStripLabel();
            l.Click += delegate { OnClick(link); };
            return l;
        }
        protected override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            v.AutoSize = width <= 0;
            if (width > 0) v.Width = width;
            v.TextAlign = TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
        }
    }

    // An editor from a repository item, with the caption before it.
    public class BarEditItem : BarItem
    {
        object editValue; int width; bool syncing;
        public event EventHandler EditValueChanged;
        public event ItemClickEventHandler HiddenEditor;
        public event ItemClickEventHandler ShownEditor;
        public RepositoryItem Edit { get; set; }
        public int EditHeight { get; set; } = -1;
        public bool CanOpenEdit { get; set; } = true;
        public BarItemEventFireMode ItemClickFireMode { get; set; }
        public int Width { get { return width; } set { width = value; UpdateViews(); } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                UpdateViews();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        class EditView : ToolStripControlHost
        {
            public readonly Label Label = new Label { AutoSize = true, UseMnemonic = false };
            public readonly Control Editor;
            int width;
            public EditView(Control editor) : base(new Panel())
            {
                Editor = editor;
                Control.Controls.Add(Label);
                Control.Controls.Add(editor);
                Label.SizeChanged += delegate { Arrange(Label.Text, width); };
            }

            // Caption, then the editor, side by side.
            public void Arrange(string caption, int width)
            {
                this.width = width;
                Label.Text = caption;
                Label.Visible = caption.Length > 0;
                int lw = Label.Visible ? Label.Width + 4 : 0;
                Editor.Width = width;
                Editor.Location = new Point(lw, 0);
                Label.Location = new Point(0, Math.Max(0, (Editor.Height - Label.PreferredHeight) / 2));
                Control.Size = Size = new Size(lw + width, Editor.Height);
            }
        }

        protected override ToolStripItem NewView(BarItemLink link, bool menu)
        {
            Control editor = Edit != null ? Edit.CreateEditor() : new TextEdit();
            IEditValue ev = (IEditValue)editor;
            ev.EditValueChanged += delegate { if (!syncing) EditValue = ev.EditValue; };
            ev.Committed += delegate { HiddenEditor?.Invoke(this, new ItemClickEventArgs(this, link)); };
            editor.Enter += delegate { ShownEditor?.Invoke(this, new ItemClickEventArgs(this, link)); };
            return new EditView(editor) { AutoSize = false };
        }

        protected override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            EditView ev = v as EditView;
            if (ev == null) return;
            ev.Arrange(Caption, width > 0 ? width : 100);
            ev.Editor.Enabled = Enabled && CanOpenEdit;
            syncing = true;
            try { ((IEditValue)ev.Editor).EditValue = editValue; }
            catch (Exception) { }
            finally { syncing = false; }
        }
    }

    // Holds other items: the ribbon shows them in a row, a menu as a sub menu.
    public class BarLinkContainerItem : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        protected override ToolStripItem NewView(BarItemLink link, bool menu)
        {
            ToolStripDropDownItem d = menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            d.DropDownItems.Add(new ToolStripMenuItem("..."));
            d.DropDownOpening += delegate { BarLayout.Clear(d.DropDownItems); BarLayout.AddViews(d.DropDownItems, ItemLinks, null, true); };
            return d;
        }
    }

    public class BarButtonGroup : BarLinkContainerItem { }

    // A drop-down list of the strings.
    public class BarListItem : BarItem
    {
        public List<object> Strings { get; } = new List<object>();
        protected override ToolStripItem NewView(BarItemLink link, bool menu)
        {
            ToolStripDropDownItem d = menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            d.DropDownItems.Add(new ToolStripMenuItem("..."));
            // Picking one of these strings raises no event and records no index here, while the
            // DevExpress BarListItem raises ListItemClick for the picked string.
            d.DropDownOpening += delegate
            {
                d.DropDownItems.Clear();
                foreach (object o in Strings) d.DropDownItems.Add(new ToolStripMenuItem(BarLayout.Text(Convert.ToString(o))));
            };
            return d;
        }
    }

    // The open child windows of the MDI form; a pick activates one.
    public class BarMdiChildrenListItem : BarItem
    {
        protected override ToolStripItem NewView(BarItemLink link, bool menu)
        {
            ToolStripDropDownItem d = menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            d.DropDownItems.Add(new ToolStripMenuItem("..."));
            d.DropDownOpening += delegate
            {
                d.DropDownItems.Clear();
                Form parent = d.Owner != null ? d.Owner.FindForm() : null;
                if (parent == null) return;
                foreach (Form child in parent.MdiChildren)
                {
                    Form f = child;
                    ToolStripMenuItem mi = new ToolStripMenuItem(BarLayout.Text(f.Text)) { Checked = f == parent.ActiveMdiChild };
                    mi.Click += delegate { f.Activate(); };
                    d.DropDownItems.Add(mi);
                }
            };
            return d;
        }
    }

    // A gallery in the ribbon: its items in a row; the drop-down arrow opens GalleryDropDown.
    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItem() { Gallery.Changed += delegate { BarLayout.Changed(); }; }
        public InRibbonGallery Gallery { get; } = new InRibbonGallery();
        public GalleryDropDown GalleryDropDown { get; set; }

        protected override ToolStripItem NewView(BarItemLink link, bool menu)
        {
            ToolStripDropDownItem d = menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            d.DropDownItems.Add(new ToolStripMenuItem("..."));
            d.DropDownOpening += delegate
            {
                if (GalleryDropDown != null) GalleryDropDown.Fill(d.DropDown);
                else { BarLayout.Clear(d.DropDownItems); Gallery.AddViews(d.DropDownItems, true); }
            };
            return d;
        }
    }

    // Base of the drop-down controls of buttons: menus and gallery drop-downs.
    public abstract class PopupControl : Component, ISupportInitialize
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public MenuDrawMode MenuDrawMode { get; set; }
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        // Raises BeforePopup (which may cancel), then fills the drop-down and raises Popup.
        internal bool Fill(ToolStripDropDown dropDown)
        {
            CancelEventArgs e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            BarLayout.Clear(dropDown.Items);
            if (e.Cancel) return false;
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption)) dropDown.Items.Add(new ToolStripLabel(BarLayout.Text(MenuCaption)) { Font = new Font(dropDown.Font, FontStyle.Bold) });
            AddContent(dropDown.Items);
            BarLayout.AddViews(dropDown.Items, ItemLinks, Ribbon, true);
            dropDown.Closed -= OnClosed; dropDown.Closed += OnClosed;
            Popup?.Invoke(this, EventArgs.Empty);
            return true;
        }
        void OnClosed(object sender, ToolStripDropDownClosedEventArgs e) { CloseUp?.Invoke(this, EventArgs.Empty); }
        internal virtual void AddContent(ToolStripItemCollection items) { }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PopupMenu : PopupControl
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) { container.Add(this); }
        public void ClearLinks() { ItemLinks.Clear(); }
    }
}
