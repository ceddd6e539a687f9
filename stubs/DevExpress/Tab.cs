// Stand-in for DevExpress.XtraTab and XtraTabbedMdi: pages shown one at a time under a strip of page buttons; MDI children as tabs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InTabControlHeader, InAllTabPagesAndTabControlHeader }
    public enum TabHeaderLocation { Top, Left, Right, Bottom }

    public class XtraTabPage : Panel
    {
        public XtraTabPage() { Dock = DockStyle.Fill; Visible = false; }
        /// <summary>
        /// Setting PageVisible refreshes nothing in this stub, so the header changes only on the
        /// next RefreshHeader, and the page can still be selected and shown; in DevExpress, setting
        /// it to false hides the page's tab at once.
        /// </summary>
        public bool PageVisible { get; set; } = true;
        public Image Image { get; set; }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); (Parent as XtraTabControl)?.RefreshHeader(); }
    }

    public class XtraTabPageCollection : Collection<XtraTabPage>
    {
        readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage p in pages) Add(p); }
        protected override void InsertItem(int index, XtraTabPage item) { base.InsertItem(index, item); owner.PageAdded(item); }
        protected override void RemoveItem(int index) { XtraTabPage p = this[index]; base.RemoveItem(index); owner.PageRemoved(p); }
    }

    // Shows the selected page; the header strip has a button per page unless ShowTabHeader is False.
    public class XtraTabControl : Control, ISupportInitialize
    {
        readonly ToolStrip header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        XtraTabPage selected; DefaultBoolean showHeader = DefaultBoolean.Default;

        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); Controls.Add(header); }
        public XtraTabPageCollection TabPages { get; }
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public string PaintStyleName { get; set; }
        /// <summary>
        /// Left and Right both put the header at the top in this stub and read back as Top, unlike
        /// DevExpress, which places the page headers along the left or right side.
        /// </summary>
        public TabHeaderLocation HeaderLocation { get { return header.Dock == DockStyle.Bottom ? TabHeaderLocation.Bottom : TabHeaderLocation.Top; } set { header.Dock = value == TabHeaderLocation.Bottom ? DockStyle.Bottom : DockStyle.Top; } }
        public DefaultBoolean ShowTabHeader { get { return showHeader; } set { showHeader = value; header.Visible = value != DefaultBoolean.False; } }
        public event EventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return selected; }
            set
            {
                if (value == selected) return;
                selected = value;
                foreach (XtraTabPage p in TabPages) p.Visible = p == value;
                RefreshHeader();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void PageAdded(XtraTabPage page)
        {
            Controls.Add(page);
            page.BringToFront();
            if (selected == null) SelectedTabPage = page; else { page.Visible = page == selected; RefreshHeader(); }
        }
        internal void PageRemoved(XtraTabPage page)
        {
            Controls.Remove(page);
            if (page == selected) SelectedTabPage = TabPages.FirstOrDefault(); else RefreshHeader();
        }

        internal void RefreshHeader()
        {
            header.Items.Clear();
            foreach (XtraTabPage p in TabPages.Where(t => t.PageVisible))
            {
                XtraTabPage page = p;
                ToolStripButton b = new ToolStripButton(DevExpress.XtraBars.BarLayout.Text(p.Text), p.Image) { Checked = p == selected };
                b.Click += delegate { SelectedTabPage = page; };
                header.Items.Add(b);
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    using DevExpress.XtraTab;

    public class XtraMdiTabPage
    {
        internal XtraMdiTabPage(Form child) { MdiChild = child; }
        public Form MdiChild { get; }
        public string Text { get { return MdiChild.Text; } }
    }

    public class MdiTabPageEventArgs : EventArgs
    {
        public MdiTabPageEventArgs(XtraMdiTabPage page) { Page = page; }
        public XtraMdiTabPage Page { get; }
    }
    public delegate void MdiTabPageEventHandler(object sender, MdiTabPageEventArgs e);

    // Shows the MDI children of MdiParent maximized, with a strip of their captions to switch and close them.
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        readonly ToolStrip header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Bottom };
        readonly List<XtraMdiTabPage> pages = new List<XtraMdiTabPage>();
        Form parent; XtraMdiTabPage selected;

        public XtraTabbedMdiManager(IContainer container) { container.Add(this); }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        /// <summary>
        /// Left and Right both put the strip at the bottom in this stub and read back as Bottom,
        /// unlike DevExpress, which places the tabs along the left or right side.
        /// </summary>
        public TabHeaderLocation HeaderLocation { get { return header.Dock == DockStyle.Top ? TabHeaderLocation.Top : TabHeaderLocation.Bottom; } set { header.Dock = value == TabHeaderLocation.Top ? DockStyle.Top : DockStyle.Bottom; } }
        public IList<XtraMdiTabPage> Pages { get { return pages.AsReadOnly(); } }
        public XtraMdiTabPage SelectedPage { get { return selected; } set { value?.MdiChild.Activate(); } }
        public event MdiTabPageEventHandler PageAdded;
        public event MdiTabPageEventHandler PageRemoved;
        public event EventHandler SelectedPageChanged;

        public Form MdiParent
        {
            get { return parent; }
            set
            {
                if (parent != null) { parent.MdiChildActivate -= OnChildActivate; parent.Controls.Remove(header); }
                parent = value;
                if (parent == null) return;
                parent.MdiChildActivate += OnChildActivate;
                parent.HandleCreated += delegate { RefreshHeader(); };
                parent.Controls.Add(header);
            }
        }

        void OnChildActivate(object sender, EventArgs e)
        {
            foreach (Form child in parent.MdiChildren)
            {
                if (pages.Any(p => p.MdiChild == child)) continue;
                XtraMdiTabPage page = new XtraMdiTabPage(child);
                pages.Add(page);
                child.BeginInvoke((MethodInvoker)delegate { child.WindowState = FormWindowState.Maximized; });
                child.FormClosed += OnChildClosed;
                child.TextChanged += delegate { RefreshHeader(); };
                PageAdded?.Invoke(this, new MdiTabPageEventArgs(page));
            }
            XtraMdiTabPage active = pages.FirstOrDefault(p => p.MdiChild == parent.ActiveMdiChild);
            RefreshHeader();
            if (active == selected) return;
            selected = active;
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnChildClosed(object sender, FormClosedEventArgs e)
        {
            XtraMdiTabPage page = pages.FirstOrDefault(p => p.MdiChild == sender);
            if (page == null) return;
            pages.Remove(page);
            if (page == selected) selected = null;
            RefreshHeader();
            PageRemoved?.Invoke(this, new MdiTabPageEventArgs(page));
        }

        void RefreshHeader()
        {
            // The strip goes between the other docked controls and the MDI client area.
            MdiClient client = parent.Controls.OfType<MdiClient>().FirstOrDefault();
            if (client != null && (parent.Controls.GetChildIndex(client) != 0 || parent.Controls.GetChildIndex(header) != 1)) { header.BringToFront(); client.BringToFront(); }
            header.Items.Clear();
            header.Visible = pages.Count > 0;
            Form active = parent.ActiveMdiChild;
            foreach (XtraMdiTabPage p in pages)
            {
                Form child = p.MdiChild;
                ToolStripButton b = new ToolStripButton(DevExpress.XtraBars.BarLayout.Text(child.Text)) { Checked = child == active };
                b.Click += delegate { child.Activate(); };
                header.Items.Add(b);
            }
            if (active != null && ClosePageButtonShowMode != ClosePageButtonShowMode.Default)
            {
                ToolStripButton close = new ToolStripButton("x") { Alignment = ToolStripItemAlignment.Right, ToolTipText = "Close " + active.Text };
                close.Click += delegate { active.Close(); };
                header.Items.Add(close);
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
