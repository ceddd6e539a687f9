// Stand-in for DevExpress.XtraBars.Ribbon: the ribbon as a strip of page tabs over a tool strip of the page's groups, status bar, galleries.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ShowScrollBar { Auto, Show, Hide }
}

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum GallerySizeMode { Default, None, Vertical, Both }
    public enum RibbonMdiMergeStyle { Default, Always, Never, OnlyWhenMaximized }
    public enum RibbonPageCategoryAlignment { Default, Left, Right }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonBarManager : BarManager { }

    public class RibbonQuickAccessToolbar
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        /// <summary>
        /// ShowCustomizeItem is never read in this stub, so no customize menu is added to the quick
        /// access items, unlike DevExpress, which shows that menu when the value is true.
        /// </summary>
        public bool ShowCustomizeItem { get; set; } = true;
    }

    public class RibbonPageGroupEventArgs : EventArgs
    {
        public RibbonPageGroupEventArgs(RibbonPageGroup group) { PageGroup = group; }
        public RibbonPageGroup PageGroup { get; }
    }
    public delegate void RibbonPageGroupEventHandler(object sender, RibbonPageGroupEventArgs e);

    public class RibbonPageGroup : Component
    {
        bool visible = true; string text = "";
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public bool ShowCaptionButton { get; set; } = true;
        public Image Glyph { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; BarLayout.Changed(); } }
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; BarLayout.Changed(); } }
        public RibbonPage Page { get; internal set; }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public void AddRange(RibbonPageGroup[] groups) { foreach (RibbonPageGroup g in groups) Add(g); }
        protected override void InsertItem(int index, RibbonPageGroup item) { item.Page = page; base.InsertItem(index, item); BarLayout.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); BarLayout.Changed(); }
        protected override void ClearItems() { base.ClearItems(); BarLayout.Changed(); }
    }

    public class RibbonPage : Component
    {
        bool visible = true; string text = "";
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPageGroupCollection Groups { get; }
        public string Name { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; BarLayout.Changed(); } }
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; BarLayout.Changed(); } }
        public RibbonControl Ribbon { get; internal set; }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public void AddRange(RibbonPage[] pages) { foreach (RibbonPage p in pages) Add(p); }
        protected override void InsertItem(int index, RibbonPage item) { item.Ribbon = ribbon; base.InsertItem(index, item); BarLayout.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); BarLayout.Changed(); }
        protected override void ClearItems() { base.ClearItems(); BarLayout.Changed(); }
    }

    public class RibbonPageCategory : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Color Color { get; set; }
        public bool Visible { get; set; } = true;
    }
    public class RibbonPageCategoryCollection : Collection<RibbonPageCategory>
    {
        public void AddRange(RibbonPageCategory[] categories) { foreach (RibbonPageCategory c in categories) Add(c); }
    }

    // The ribbon: a strip with the application menu, the quick access items and a tab per visible page,
    // above a strip with the selected page's visible groups (caption, then items).
    public class RibbonControl : Control, ISupportInitialize, IBarHost
    {
        readonly ToolStrip header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Stretch = true };
        readonly ToolStrip body = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Stretch = true, AutoSize = false };
        RibbonPage selected; bool pending;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Dock = DockStyle.Top;
            Controls.Add(body);
            Controls.Add(header);
            Height = 110;
        }

        public RibbonPageCollection Pages { get; }
        public BarItemCollection Items { get; } = new BarItemCollection();
        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
        /// <summary>
        /// Page categories are only stored in this stub and Rebuild never draws them, unlike
        /// DevExpress, which shows visible categories as colored captions over their contextual
        /// pages.
        /// </summary>
        public RibbonPageCategoryCollection PageCategories { get; } = new RibbonPageCategoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public RibbonBarManager Manager { get; } = new RibbonBarManager();
        public ImageList Images { get; set; }
        public ImageList LargeImages { get; set; }
        public PopupControl ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonText { get; set; }
        public Image ApplicationIcon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public ToolTipController ToolTipController { get; set; }
        /// <summary>
        /// MdiMergeStyle is stored but ignored in this stub: no child ribbon is merged into this
        /// one, unlike DevExpress, which merges MDI child ribbons according to this value.
        /// </summary>
        public RibbonMdiMergeStyle MdiMergeStyle { get; set; }
        public RibbonPageCategoryAlignment PageCategoryAlignment { get; set; }
        /// <summary>
        /// ToolbarLocation is stored but ignored in this stub, which always puts the quick access
        /// links into the top strip in Rebuild, unlike DevExpress, where the value places the
        /// toolbar above or below the ribbon or hides it.
        /// </summary>
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public bool ShowCategoryInCaption { get; set; } = true;
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public int MaxItemId { get; set; }
        public event EventHandler SelectedPageChanged;
        public event RibbonPageGroupEventHandler PageGroupCaptionButtonClick;

        // The selected page if it is shown, else the first shown page.
        public RibbonPage SelectedPage
        {
            get { return selected != null && selected.Visible && Pages.Contains(selected) ? selected : Pages.FirstOrDefault(p => p.Visible); }
            set
            {
                if (value == selected) return;
                selected = value;
                RequestRebuild();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        IEnumerable<BarItemLink> IBarHost.Links { get { return Toolbar.ItemLinks.Concat(SelectedPage?.Groups.SelectMany(g => g.ItemLinks) ?? Enumerable.Empty<BarItemLink>()); } }

        public void RequestRebuild()
        {
            if (pending || !IsHandleCreated) return;
            pending = true;
            BeginInvoke((MethodInvoker)delegate { if (pending) Rebuild(); });
        }

        void Rebuild()
        {
            pending = false;
            SuspendLayout();
            BarLayout.Clear(header.Items);
            BarLayout.Clear(body.Items);
            PopupControl appMenu = ApplicationButtonDropDownControl;
            if (appMenu != null)
            {
                ToolStripDropDownButton app = new ToolStripDropDownButton(string.IsNullOrEmpty(ApplicationButtonText) ? "Menu" : BarLayout.Text(ApplicationButtonText), ApplicationIcon);
                app.DropDownItems.Add(new ToolStripMenuItem("..."));
                app.DropDownOpening += delegate { appMenu.Fill(app.DropDown); };
                header.Items.Add(app);
            }
            BarLayout.AddViews(header.Items, Toolbar.ItemLinks, this, false);
            if (header.Items.Count > 0) header.Items.Add(new ToolStripSeparator());
            RibbonPage current = SelectedPage;
            foreach (RibbonPage page in Pages.Where(p => p.Visible))
            {
                RibbonPage pg = page;
                ToolStripButton tab = new ToolStripButton(BarLayout.Text(page.Text)) { Checked = page == current, Font = new Font(header.Font, page == current ? FontStyle.Bold : FontStyle.Regular) };
                tab.Click += delegate { SelectedPage = pg; };
                header.Items.Add(tab);
            }
            if (current != null)
            {
                foreach (RibbonPageGroup group in current.Groups.Where(g => g.Visible))
                {
                    if (body.Items.Count > 0) body.Items.Add(new ToolStripSeparator());
                    body.Items.Add(new ToolStripLabel(BarLayout.Text(group.Text)) { ForeColor = SystemColors.GrayText });
                    BarLayout.AddViews(body.Items, group.ItemLinks, this, false);
                    if (group.ShowCaptionButton)
                    {
                        RibbonPageGroup g = group;
                        ToolStripButton more = new ToolStripButton("...") { ToolTipText = group.Text };
                        more.Click += delegate { PageGroupCaptionButtonClick?.Invoke(this, new RibbonPageGroupEventArgs(g)); };
                        body.Items.Add(more);
                    }
                }
            }
            body.Visible = current != null;
            body.Height = body.Items.Cast<ToolStripItem>().Select(i => i is ToolStripControlHost ? i.Height + 6 : (i.Image?.Height ?? 0) + 10).DefaultIfEmpty(0).Max();
            body.Height = Math.Max(25, body.Height);
            ResumeLayout(true);
            Height = header.PreferredSize.Height + (body.Visible ? body.PreferredSize.Height : 0);
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); BarLayout.Hosts.Add(this); Rebuild(); }
        protected override void OnHandleDestroyed(EventArgs e) { BarLayout.Hosts.Remove(this); base.OnHandleDestroyed(e); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RibbonStatusBar : Control, IBarHost
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, Stretch = true };
        bool pending;
        public RibbonStatusBar() { Dock = DockStyle.Bottom; Height = 25; Controls.Add(strip); }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
        ImageList IBarHost.Images { get { return Ribbon?.Images; } }
        ImageList IBarHost.LargeImages { get { return Ribbon?.LargeImages; } }
        IEnumerable<BarItemLink> IBarHost.Links { get { return ItemLinks; } }

        public void RequestRebuild()
        {
            if (pending || !IsHandleCreated) return;
            pending = true;
            BeginInvoke((MethodInvoker)delegate { if (pending) Rebuild(); });
        }
        void Rebuild()
        {
            pending = false;
            BarLayout.Clear(strip.Items);
            BarLayout.AddViews(strip.Items, ItemLinks, this, false);
        }
        // Shows changes of the links at once.
        public override void Refresh() { if (pending) Rebuild(); base.Refresh(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); BarLayout.Hosts.Add(this); Rebuild(); }
        protected override void OnHandleDestroyed(EventArgs e) { BarLayout.Hosts.Remove(this); base.OnHandleDestroyed(e); }
    }

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu(IContainer container) : base(container) { }
    }

    public class GalleryItem
    {
        string caption; bool isChecked; Image image;
        internal event EventHandler Changed;
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public Image Image { get { return image; } set { image = value; OnChanged(); } }
        public bool Checked { get { return isChecked; } set { if (isChecked == value) return; isChecked = value; OnChanged(); } }
        public Image HoverImage { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class GalleryItemCollection : Collection<GalleryItem>
    {
        internal event EventHandler Changed;
        public void AddRange(GalleryItem[] items) { foreach (GalleryItem i in items) Add(i); }
        void OnItemChanged(object sender, EventArgs e) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void InsertItem(int index, GalleryItem item) { item.Changed += OnItemChanged; base.InsertItem(index, item); OnItemChanged(null, null); }
        protected override void RemoveItem(int index) { this[index].Changed -= OnItemChanged; base.RemoveItem(index); OnItemChanged(null, null); }
        protected override void ClearItems() { foreach (GalleryItem i in this) i.Changed -= OnItemChanged; base.ClearItems(); OnItemChanged(null, null); }
    }

    public class GalleryItemGroup
    {
        string caption;
        internal event EventHandler Changed;
        public GalleryItemGroup() { Items.Changed += delegate { Changed?.Invoke(this, EventArgs.Empty); }; }
        public GalleryItemCollection Items { get; } = new GalleryItemCollection();
        public string Caption { get { return caption; } set { caption = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Visible { get; set; } = true;
    }

    public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
    {
        internal event EventHandler Changed;
        public void AddRange(GalleryItemGroup[] groups) { foreach (GalleryItemGroup g in groups) Add(g); }
        void OnChanged(object sender, EventArgs e) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void InsertItem(int index, GalleryItemGroup item) { item.Changed += OnChanged; base.InsertItem(index, item); OnChanged(null, null); }
        protected override void RemoveItem(int index) { this[index].Changed -= OnChanged; base.RemoveItem(index); OnChanged(null, null); }
        protected override void ClearItems() { foreach (GalleryItemGroup g in this) g.Changed -= OnChanged; base.ClearItems(); OnChanged(null, null); }
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(BaseGallery gallery, GalleryItem item) { Gallery = gallery; Item = item; }
        public BaseGallery Gallery { get; }
        public GalleryItem Item { get; }
    }
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryAppearances
    {
        public AppearanceObject ItemCaption { get; } = new AppearanceObject();
        public AppearanceObject ItemDescription { get; } = new AppearanceObject();
    }

    // Groups of items shown as buttons or menu items (checked state, image, caption, hint).
    public abstract class BaseGallery
    {
        internal event EventHandler Changed;
        internal event GalleryItemClickEventHandler Clicked;
        public event GalleryItemClickEventHandler ItemClick;
        protected BaseGallery() { Groups.Changed += delegate { Changed?.Invoke(this, EventArgs.Empty); }; }
        public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();
        public GalleryAppearances Appearance { get; } = new GalleryAppearances();
        /// <summary>
        /// ColumnCount and RowCount are ignored in this stub: AddViews puts every visible item of
        /// every visible group into one flat run of buttons or menu items, unlike DevExpress, which
        /// arranges gallery items in a grid of the given columns and rows.
        /// </summary>
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public Size ImageSize { get; set; }
        public bool ShowItemText { get; set; }
        public bool ShowGroupCaption { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowHoverImages { get; set; }
        public GallerySizeMode SizeMode { get; set; }
        public Locations ItemImageLocation { get; set; }
        public Gallery.ShowScrollBar ShowScrollBar { get; set; }
        /// <summary>
        /// Empty in this stub, so the call has no effect, unlike DevExpress, which scrolls the
        /// gallery until the item is in view.
        /// </summary>
        public void MakeVisible(GalleryItem item) { }

        internal void PerformItemClick(GalleryItem item)
        {
            GalleryItemClickEventArgs e = new GalleryItemClickEventArgs(this, item);
            ItemClick?.Invoke(this, e);
            Clicked?.Invoke(this, e);
        }

        internal void AddViews(ToolStripItemCollection target, bool menu)
        {
            foreach (GalleryItemGroup group in Groups.Where(g => g.Visible))
            {
                if (menu && ShowGroupCaption && !string.IsNullOrEmpty(group.Caption)) target.Add(new ToolStripLabel(BarLayout.Text(group.Caption)) { ForeColor = SystemColors.GrayText });
                foreach (GalleryItem item in group.Items.Where(i => i.Visible))
                {
                    GalleryItem it = item;
                    ToolStripItem v = menu ? (ToolStripItem)new ToolStripMenuItem { Checked = item.Checked } : new ToolStripButton { Checked = item.Checked };
                    v.Text = menu || ShowItemText || item.Image == null ? BarLayout.Text(item.Caption) : "";
                    v.Image = item.Image;
                    v.ToolTipText = item.Hint ?? item.Description ?? item.Caption;
                    if (item.Caption != null) v.AccessibleName = item.Caption;
                    v.Click += delegate { PerformItemClick(it); };
                    target.Add(v);
                }
            }
        }
    }

    public class InRibbonGallery : BaseGallery { }
    public class InDropDownGallery : BaseGallery { }

    public class GalleryDropDown : PopupMenu
    {
        public GalleryDropDown() { Gallery.Clicked += (s, e) => GalleryItemClick?.Invoke(this, e); }
        public GalleryDropDown(IContainer container) : this() { container.Add(this); }
        public InDropDownGallery Gallery { get; } = new InDropDownGallery();
        public event GalleryItemClickEventHandler GalleryItemClick;
        internal override void AddContent(ToolStripItemCollection items) { Gallery.AddViews(items, true); }
    }
}
