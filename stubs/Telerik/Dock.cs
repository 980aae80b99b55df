// Stand-in for Telerik UI for WinForms: RadDock and its windows. Tool and document windows are tab
// pages of tab strips (TabControls) laid out in the dock panel. With AutoDetectMdiChildren the
// owning form becomes an MDI container; its MdiClient is kept over the document area and every MDI
// child gets a HostWindow tab there (selecting the tab activates the child, closing the child
// removes the tab). Written from selveLin's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI.Docking
{
    /// <summary>The tab of a dock window.</summary>
    public class TabStripItem : LightVisualElement
    {
        internal TabStripItem(DockWindow window)
        {
            Window = window;
        }

        public DockWindow Window { get; }
    }

    public class TabStripItemCreatingEventArgs : EventArgs
    {
        public TabStripItemCreatingEventArgs(TabStripItem tabItem)
        {
            TabItem = tabItem;
        }

        public TabStripItem TabItem { get; }
    }

    /// <summary>Events raised for every dock in the program.</summary>
    public static class RadDockEvents
    {
        public static event EventHandler<TabStripItemCreatingEventArgs> TabStripItemCreating;

        internal static void OnTabStripItemCreating(DockWindow window, TabStripItemCreatingEventArgs e)
        {
            TabStripItemCreating?.Invoke(window, e);
        }
    }

    /// <summary>A window that lives as a tab in a tab strip.</summary>
    public class DockWindow : TabPage
    {
        public DockWindow()
        {
            TabItem = new TabStripItem(this);
            RadDockEvents.OnTabStripItemCreating(this, new TabStripItemCreatingEventArgs(TabItem));
        }

        public DockWindow(string text) : this()
        {
            Text = text;
        }

        internal TabStripItem TabItem { get; }

        public DockTabStrip DockTabStrip => Parent as DockTabStrip;
    }

    public class ToolWindow : DockWindow
    {
        public ToolWindow()
        {
        }

        public ToolWindow(string text) : base(text)
        {
        }
    }

    public class DocumentWindow : DockWindow
    {
        public DocumentWindow()
        {
        }

        public DocumentWindow(string text) : base(text)
        {
        }
    }

    /// <summary>The tab of an MDI child shown as a document.</summary>
    public class HostWindow : DocumentWindow
    {
        public HostWindow(Form mdiChild) : base(mdiChild.Text)
        {
            MdiChild = mdiChild;
        }

        public Form MdiChild { get; }
    }

    /// <summary>A tab control holding dock windows; its element carries the strip colours.</summary>
    public class TabStripPanel : TabControl
    {
        public TabStripPanel()
        {
            TabStripElement = new LightVisualElement();
            TabStripElement.ValueChanged += (e, p) => Invalidate();
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public LightVisualElement TabStripElement { get; }

        /// <summary>
        /// Only the TabStripElement's BackColor is read, and only for the selected tab; its
        /// ForeColor, Font, DrawFill and gradient settings have no effect in this stub, whereas
        /// Telerik's tab strips paint from their element's values.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= TabPages.Count)
                return;
            bool selected = e.Index == SelectedIndex;
            Color back = selected && !TabStripElement.BackColor.IsEmpty ? TabStripElement.BackColor : SystemColors.Control;
            using (var brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, e.Bounds);
            Color fore = back.GetBrightness() < 0.5f ? Color.White : SystemColors.ControlText;
            var textBounds = e.Bounds;
            if (ShowsCloseButton(TabPages[e.Index]))
            {
                var close = CloseButtonBounds(e.Bounds);
                TextRenderer.DrawText(e.Graphics, "×", Font, close, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                textBounds.Width -= close.Width;
            }
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, textBounds, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        internal virtual bool ShowsCloseButton(TabPage page) => false;

        internal static Rectangle CloseButtonBounds(Rectangle tab) => new Rectangle(tab.Right - 16, tab.Top, 14, tab.Height);
    }

    public class DockTabStrip : TabStripPanel
    {
    }

    public class ToolTabStrip : DockTabStrip
    {
    }

    public class DocumentTabStrip : DockTabStrip
    {
        public DocumentTabStrip()
        {
            SizeMode = TabSizeMode.Fixed;
            ItemSize = new Size(160, 22);
        }

        internal RadDock OwnerDock { get; set; }

        internal override bool ShowsCloseButton(TabPage page) => OwnerDock != null && OwnerDock.ShowDocumentCloseButton;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; i < TabPages.Count; i++)
            {
                var tab = GetTabRect(i);
                bool onClose = ShowsCloseButton(TabPages[i]) && e.Button == MouseButtons.Left && CloseButtonBounds(tab).Contains(e.Location);
                if (tab.Contains(e.Location) && (onClose || e.Button == MouseButtons.Middle) && OwnerDock != null)
                {
                    OwnerDock.CloseWindow((DockWindow)TabPages[i]);
                    return;
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedTab is HostWindow host && !host.MdiChild.IsDisposed)
            {
                host.MdiChild.BringToFront();
                host.MdiChild.Activate();
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            OwnerDock?.PlaceMdiClient();
        }
    }

    /// <summary>The area that holds document tab strips.</summary>
    public class DocumentContainer : Panel
    {
    }

    public class RadDockTransaction
    {
        internal RadDockTransaction(IEnumerable<DockWindow> windows)
        {
            AssociatedWindows = windows.ToList().AsReadOnly();
        }

        public IList<DockWindow> AssociatedWindows { get; }
    }

    public class RadDockTransactionEventArgs : EventArgs
    {
        public RadDockTransactionEventArgs(RadDockTransaction transaction)
        {
            Transaction = transaction;
        }

        public RadDockTransaction Transaction { get; }
    }

    public delegate void RadDockTransactionEventHandler(object sender, RadDockTransactionEventArgs e);

    /// <summary>The dock windows of a dock, all or by kind.</summary>
    public class DockWindowCollection : IEnumerable<DockWindow>
    {
        private readonly RadDock owner;

        internal DockWindowCollection(RadDock owner)
        {
            this.owner = owner;
        }

        public DockWindow[] DocumentWindows => this.OfType<DocumentWindow>().Cast<DockWindow>().ToArray();

        public IEnumerator<DockWindow> GetEnumerator()
        {
            return owner.Strips().SelectMany(s => s.TabPages.OfType<DockWindow>()).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A panel that lays out tool tab strips at its sides (Left unless docked otherwise) and the
    /// document container in the rest.
    /// </summary>
    public class RadDock : Panel, ISupportInitialize
    {
        private bool autoDetectMdiChildren;
        private DocumentContainer mainDocumentContainer;
        private MdiClient mdiClient;
        private Form mdiForm;

        public RadDock()
        {
            RootElement = new RootRadElement();
            DockWindows = new DockWindowCollection(this);
        }

        public RootRadElement RootElement { get; }

        /// <summary>
        /// Stored only: setting it restyles nothing in this stub, unlike Telerik, where ThemeName
        /// applies the named theme to the dock.
        /// </summary>
        public string ThemeName { get; set; }

        public DockWindowCollection DockWindows { get; }

        public bool ShowDocumentCloseButton { get; set; }

        public DocumentContainer MainDocumentContainer
        {
            get
            {
                if (mainDocumentContainer == null)
                    MainDocumentContainer = new DocumentContainer();
                return mainDocumentContainer;
            }
            set
            {
                mainDocumentContainer = value;
                if (value != null && value.Parent != this)
                    Controls.Add(value);
            }
        }

        /// <summary>When set, MDI children of the owning form are shown as document tabs.</summary>
        public bool AutoDetectMdiChildren
        {
            get => autoDetectMdiChildren;
            set
            {
                autoDetectMdiChildren = value;
                if (value)
                    AttachToForm();
            }
        }

        public event RadDockTransactionEventHandler TransactionCommitted;

        /// <summary>
        /// RadDock adds no children to RootElement, so this returns null for every index in this
        /// stub; in Telerik the root's first child is the control's main element.
        /// </summary>
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, so nothing is deferred between them,
        /// whereas Telerik controls use this pair to hold back layout during designer
        /// initialization.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void ActivateWindow(DockWindow window)
        {
            var strip = window?.DockTabStrip;
            if (strip == null)
                return;
            strip.SelectedTab = window;
            if (window is HostWindow host && !host.MdiChild.IsDisposed)
            {
                host.MdiChild.BringToFront();
                host.MdiChild.Activate();
            }
        }

        public void ActivateMdiChild(Form form)
        {
            var host = HostOf(form);
            if (host == null && autoDetectMdiChildren && form.MdiParent == mdiForm && mdiForm != null)
                host = AddHost(form);
            if (host != null)
                ActivateWindow(host);
        }

        internal IEnumerable<DockTabStrip> Strips()
        {
            var found = new List<DockTabStrip>();
            void Walk(Control c)
            {
                foreach (Control child in c.Controls)
                {
                    if (child is DockTabStrip strip)
                        found.Add(strip);
                    else
                        Walk(child);
                }
            }
            Walk(this);
            return found;
        }

        /// <summary>
        /// A window that is not a HostWindow is only taken off its strip here and is neither hidden
        /// nor disposed; Telerik instead follows the window's CloseAction.
        /// </summary>
        internal void CloseWindow(DockWindow window)
        {
            if (window is HostWindow host)
            {
                host.MdiChild.Close();
                return;
            }
            window.DockTabStrip?.TabPages.Remove(window);
            OnTransactionCommitted(window);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DocumentContainer container)
            {
                mainDocumentContainer = mainDocumentContainer ?? container;
                container.Dock = DockStyle.Fill;
                container.BringToFront();
            }
            else if (e.Control is ToolTabStrip tools && tools.Dock == DockStyle.None)
                tools.Dock = DockStyle.Left;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (autoDetectMdiChildren)
                AttachToForm();
        }

        private void AttachToForm()
        {
            var form = FindForm();
            if (form == null || form == mdiForm)
                return;
            mdiForm = form;
            form.IsMdiContainer = true;
            mdiClient = form.Controls.OfType<MdiClient>().FirstOrDefault();
            if (mdiClient == null)
                return;
            mdiClient.Dock = DockStyle.None;
            mdiClient.Visible = false;
            mdiClient.ControlAdded += (s, e) =>
            {
                if (e.Control is Form child && HostOf(child) == null)
                    AddHost(child);
            };
            form.Shown += (s, e) => PlaceMdiClient();
            form.Resize += (s, e) => PlaceMdiClient();
        }

        private HostWindow HostOf(Form form) => DockWindows.OfType<HostWindow>().FirstOrDefault(h => h.MdiChild == form);

        private DocumentTabStrip DocumentStrip()
        {
            var container = MainDocumentContainer;
            var strip = container.Controls.OfType<DocumentTabStrip>().FirstOrDefault();
            if (strip == null)
            {
                strip = new DocumentTabStrip { Dock = DockStyle.Fill };
                container.Controls.Add(strip);
            }
            strip.OwnerDock = this;
            return strip;
        }

        private HostWindow AddHost(Form child)
        {
            child.FormBorderStyle = FormBorderStyle.None;
            child.Dock = DockStyle.Fill;
            var host = new HostWindow(child);
            var strip = DocumentStrip();
            strip.TabPages.Add(host);
            strip.SelectedTab = host;
            child.TextChanged += (s, e) => host.Text = child.Text;
            child.FormClosed += (s, e) =>
            {
                var owner = host.DockTabStrip;
                owner?.TabPages.Remove(host);
                host.Dispose();
                if (mdiClient != null && mdiForm.MdiChildren.All(f => f == child || f.IsDisposed))
                    mdiClient.Visible = false;
                if (owner != null && owner.SelectedTab is HostWindow next && !next.MdiChild.IsDisposed)
                    next.MdiChild.BringToFront();
                OnTransactionCommitted(host);
            };
            if (mdiClient != null)
            {
                mdiClient.Visible = true;
                mdiClient.BringToFront();
            }
            PlaceMdiClient();
            OnTransactionCommitted(host);
            return host;
        }

        /// <summary>Keeps the MdiClient exactly over the page area of the document tab strip.</summary>
        internal void PlaceMdiClient()
        {
            if (mdiClient == null || mdiForm == null || !IsHandleCreated)
                return;
            var strip = MainDocumentContainer.Controls.OfType<DocumentTabStrip>().FirstOrDefault();
            if (strip == null || !strip.IsHandleCreated)
                return;
            var area = strip.DisplayRectangle;
            var topLeft = mdiForm.PointToClient(strip.PointToScreen(area.Location));
            mdiClient.Bounds = new Rectangle(topLeft, area.Size);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            PlaceMdiClient();
        }

        /// <summary>
        /// This stub raises TransactionCommitted in three cases: a HostWindow tab is added, a
        /// HostWindow's child form closes, or CloseWindow removes another window. Telerik also
        /// raises it for docking, floating and redocking, which this stub does not support.
        /// </summary>
        private void OnTransactionCommitted(DockWindow window)
        {
            TransactionCommitted?.Invoke(this, new RadDockTransactionEventArgs(new RadDockTransaction(new[] { window })));
        }
    }
}
