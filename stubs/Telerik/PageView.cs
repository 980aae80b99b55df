// Stand-in for Telerik UI for WinForms: RadPageView over System.Windows.Forms.TabControl and
// RadPageViewPage over TabPage. A page's Item (its tab) can be collapsed, which takes the tab out of
// the strip until it is made visible again; in the Outlook view the overflow "add/remove buttons"
// menu opens from a right click on the tabs. Written from selveLin's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum PageViewMode { Strip, Outlook }

    /// <summary>The tab of one page.</summary>
    public class RadPageViewItem : LightVisualElement
    {
        internal RadPageViewItem(RadPageViewPage page)
        {
            Page = page;
        }

        public RadPageViewPage Page { get; }
    }

    public class RadPageViewPage : TabPage
    {
        public RadPageViewPage()
        {
            Item = new RadPageViewItem(this);
            Item.ValueChanged += (e, p) =>
            {
                if (p == RadElement.VisibilityProperty)
                    Owner?.UpdateTabs();
                else if (p == VisualElement.BackColorProperty || p == LightVisualElement.DrawFillProperty)
                    Owner?.Invalidate();
            };
        }

        public RadPageViewItem Item { get; }

        internal RadPageView Owner { get; set; }

        /// <summary>Whether the page's content area is shown (the Outlook view can show headers only).</summary>
        public bool IsContentVisible { get; set; } = true;

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                if (Item != null)
                    Item.Text = value;
            }
        }
    }

    public class RadPageViewPageCollection : IEnumerable<RadPageViewPage>
    {
        private readonly RadPageView owner;
        internal readonly List<RadPageViewPage> List = new List<RadPageViewPage>();

        internal RadPageViewPageCollection(RadPageView owner)
        {
            this.owner = owner;
        }

        public int Count => List.Count;

        public RadPageViewPage this[int index] => List[index];

        public void Add(RadPageViewPage page) => owner.Controls.Add(page);

        public void Remove(RadPageViewPage page)
        {
            List.Remove(page);
            owner.TabPages.Remove(page);
        }

        public IEnumerator<RadPageViewPage> GetEnumerator() => List.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RadPageViewCancelEventArgs : CancelEventArgs
    {
        public RadPageViewCancelEventArgs(RadPageViewPage page)
        {
            Page = page;
        }

        public RadPageViewPage Page { get; }
    }

    public class RadPageViewElement : RadItem
    {
    }

    public class RadPageViewStripElement : RadPageViewElement
    {
    }

    public class OverflowItemsContainer : RadElement
    {
        internal OverflowItemsContainer()
        {
            AddRemoveButtonsItem = AddChild(new RadMenuItem());
        }

        public RadItem AddRemoveButtonsItem { get; }
    }

    public class RadPageViewOutlookElement : RadPageViewElement
    {
        internal RadPageViewOutlookElement()
        {
            OverflowItemsContainer = AddChild(new OverflowItemsContainer());
        }

        public OverflowItemsContainer OverflowItemsContainer { get; }
    }

    /// <summary>
    /// RadPageView derives from the Windows Forms TabControl here, so it has TabPages, SelectedTab
    /// and the standard tab-strip look. Telerik's RadPageView is a RadControl that draws itself
    /// from its own element tree.
    /// </summary>
    public class RadPageView : TabControl, ISupportInitialize
    {
        private readonly RadPageViewOutlookElement outlookElement = new RadPageViewOutlookElement();
        private readonly RadPageViewStripElement stripElement = new RadPageViewStripElement();
        private readonly ContextMenuStrip overflowMenu = new ContextMenuStrip();
        private bool updatingTabs;
        private RadPageViewPage lastSelected;

        public RadPageView()
        {
            RootElement = new RootRadElement();
            Pages = new RadPageViewPageCollection(this);
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public RootRadElement RootElement { get; }

        public string ThemeName { get; set; }

        public RadPageViewPageCollection Pages { get; }

        public PageViewMode ViewMode { get; set; }

        public RadPageViewElement ViewElement => ViewMode == PageViewMode.Outlook ? (RadPageViewElement)outlookElement : stripElement;

        public RadPageViewPage SelectedPage
        {
            get => SelectedTab as RadPageViewPage;
            set
            {
                if (value != null && TabPages.Contains(value))
                    SelectedTab = value;
            }
        }

        public event EventHandler<RadPageViewCancelEventArgs> SelectedPageChanging;

        public event EventHandler SelectedPageChanged;

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RadPageViewPage page && !Pages.List.Contains(page))
            {
                page.Owner = this;
                Pages.List.Add(page);
                if (page.Item.Visibility != ElementVisibility.Visible)
                    UpdateTabs();
            }
        }

        /// <summary>Puts exactly the pages whose tab is visible into the strip, in page order.</summary>
        internal void UpdateTabs()
        {
            if (updatingTabs)
                return;
            updatingTabs = true;
            try
            {
                var selected = SelectedTab;
                var wanted = Pages.List.Where(p => p.Item.Visibility == ElementVisibility.Visible).ToList();
                var current = TabPages.Cast<TabPage>().ToList();
                if (wanted.SequenceEqual(current.OfType<RadPageViewPage>()) && wanted.Count == current.Count)
                    return;
                SuspendLayout();
                foreach (var page in current.OfType<RadPageViewPage>().Where(p => !wanted.Contains(p)))
                {
                    // Out of the strip the page is out of the control tree: it keeps the form's binding
                    // context, so a list bound on it meanwhile fills (Mono does not bind it when it comes back).
                    page.BindingContext = BindingContext;
                    TabPages.Remove(page);
                }
                for (int i = 0; i < wanted.Count; i++)
                {
                    if (i < TabPages.Count && TabPages[i] == wanted[i])
                        continue;
                    if (TabPages.Contains(wanted[i]))
                        TabPages.Remove(wanted[i]);
                    TabPages.Insert(i, wanted[i]);
                }
                if (selected != null && TabPages.Contains(selected))
                    SelectedTab = selected;
                ResumeLayout();
            }
            finally
            {
                updatingTabs = false;
            }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (updatingTabs || e.Cancel || !(e.TabPage is RadPageViewPage page))
                return;
            var args = new RadPageViewCancelEventArgs(page);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (updatingTabs || SelectedPage == lastSelected)
                return;
            lastSelected = SelectedPage;
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= TabPages.Count)
                return;
            var page = TabPages[e.Index];
            var item = (page as RadPageViewPage)?.Item;
            Color back = item != null && item.DrawFill && !item.BackColor.IsEmpty ? item.BackColor : SystemColors.Control;
            using (var brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, e.Bounds);
            // Here the text colour comes only from the fill's brightness (white below 0.5), and
            // the item's own ForeColor is ignored. Telerik's tab item draws with that ForeColor.
            Color fore = back.GetBrightness() < 0.5f ? Color.White : SystemColors.ControlText;
            TextRenderer.DrawText(e.Graphics, page.Text, Font, e.Bounds, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>In the Outlook view a right click on the tabs opens the add/remove buttons menu.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || ViewMode != PageViewMode.Outlook)
                return;
            var menu = (RadMenuItem)outlookElement.OverflowItemsContainer.AddRemoveButtonsItem;
            menu.Items.Clear();
            foreach (var page in Pages.List)
            {
                var p = page;
                var entry = new RadMenuItem(p.Text) { AccessibleDescription = p.AccessibleDescription, Name = p.Name };
                entry.Click += (s, a) =>
                {
                    p.Item.Visibility = p.Item.Visibility == ElementVisibility.Visible ? ElementVisibility.Collapsed : ElementVisibility.Visible;
                };
                menu.Items.Add(entry);
            }
            var cancel = new CancelEventArgs();
            menu.RaiseDropDownOpening(cancel);
            if (cancel.Cancel)
                return;
            MenuBuilder.Fill(overflowMenu.Items, menu.Items);
            for (int i = 0; i < overflowMenu.Items.Count; i++)
                if (overflowMenu.Items[i] is ToolStripMenuItem strip)
                    strip.Checked = Pages.List.Any(p => p.Name == strip.Name && p.Item.Visibility == ElementVisibility.Visible);
            overflowMenu.Show(this, e.Location);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                overflowMenu.Dispose();
            base.Dispose(disposing);
        }
    }
}
