// Stand-in for Telerik UI for WinForms: menu items, item collections, keyboard shortcuts, the
// context menu, the drop-down menu and the drop-down/split buttons. Menu items are elements; when a
// menu opens they are turned into ToolStrip items of a ContextMenuStrip, so hidden and removed items
// stay out. Written from selveLin's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>A key combination: modifiers plus one or more keys pressed in turn.</summary>
    public class RadShortcut
    {
        public RadShortcut(Keys modifiers, params Keys[] keyMappings)
        {
            Modifiers = modifiers;
            KeyMappings = keyMappings ?? new Keys[0];
        }

        public Keys Modifiers { get; }

        public Keys[] KeyMappings { get; }

        internal bool Matches(Keys keyData)
        {
            // Only a shortcut of exactly one key can match, and only that kind gets key text in a
            // menu; one of several keys pressed in turn never fires and shows no key text in this
            // stub, unlike Telerik, which handles such key sequences.
            return KeyMappings.Length == 1 && keyData == (Modifiers | KeyMappings[0]);
        }

        internal Keys ToKeys() => KeyMappings.Length == 1 ? Modifiers | KeyMappings[0] : Keys.None;
    }

    public class RadShortcutCollection : System.Collections.ObjectModel.Collection<RadShortcut>
    {
    }

    /// <summary>Items by position or by Name.</summary>
    public class RadItemCollection : System.Collections.ObjectModel.Collection<RadItem>
    {
        public RadItem this[string name] => this.FirstOrDefault(i => i.Name == name);

        public void AddRange(params RadItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    /// <summary>Runs the Click of menu items whose shortcut is pressed in the form that holds their owner.</summary>
    internal sealed class ShortcutFilter : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
        private static ShortcutFilter instance;
        private readonly List<KeyValuePair<Control, RadItemCollection>> owners = new List<KeyValuePair<Control, RadItemCollection>>();

        internal static void Register(Control owner, RadItemCollection items)
        {
            if (instance == null)
            {
                instance = new ShortcutFilter();
                Application.AddMessageFilter(instance);
            }
            instance.owners.Add(new KeyValuePair<Control, RadItemCollection>(owner, items));
            owner.Disposed += (s, e) => instance.owners.RemoveAll(p => p.Key == owner);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                return false;
            Keys keyData = (Keys)(int)m.WParam.ToInt64() | Control.ModifierKeys;
            var active = Form.ActiveForm;
            foreach (var pair in owners.ToList())
            {
                var form = pair.Key.FindForm();
                if (form == null || !pair.Key.Visible || (active != null && form != active && form.MdiParent != active && form.TopLevelControl != active))
                    continue;
                // among document windows only the one in front takes the keys
                if (form.MdiParent != null && form.MdiParent.ActiveMdiChild != form)
                    continue;
                var item = Find(pair.Value, keyData);
                if (item != null)
                {
                    item.PerformClick();
                    return true;
                }
            }
            return false;
        }

        private static RadItem Find(RadItemCollection items, Keys keyData)
        {
            foreach (var item in items)
            {
                if (item.Visibility != ElementVisibility.Visible || !item.Enabled)
                    continue;
                if (item.Shortcuts.Any(s => s.Matches(keyData)))
                    return item;
                if (item is UI.RadMenuItem menu)
                {
                    var inner = Find(menu.Items, keyData);
                    if (inner != null)
                        return inner;
                }
            }
            return null;
        }
    }
}

namespace Telerik.WinControls.UI
{
    public class RadMenuItemBase : RadButtonItem
    {
        public RadMenuItemBase()
        {
            Items = new RadItemCollection();
        }

        public RadItemCollection Items { get; }

        public event CancelEventHandler DropDownOpening;

        internal void RaiseDropDownOpening(CancelEventArgs e) => DropDownOpening?.Invoke(this, e);
    }

    public class RadMenuItem : RadMenuItemBase
    {
        public RadMenuItem()
        {
        }

        public RadMenuItem(string text)
        {
            Text = text;
        }
    }

    public class RadMenuSeparatorItem : RadMenuItemBase
    {
    }

    /// <summary>Turns item elements into ToolStrip items when a menu is about to show.</summary>
    internal static class MenuBuilder
    {
        /// <summary>
        /// This stub rebuilds the items as plain WinForms ToolStrip items on every opening, so
        /// menus have the system look, unlike Telerik, whose pop-ups draw their own elements and
        /// follow the theme.
        /// </summary>
        internal static void Fill(ToolStripItemCollection target, IEnumerable<RadItem> items)
        {
            target.Clear();
            foreach (var item in items)
            {
                if (item.Visibility != ElementVisibility.Visible)
                    continue;
                if (item is RadMenuSeparatorItem)
                {
                    target.Add(new ToolStripSeparator());
                    continue;
                }
                var strip = new ToolStripMenuItem(item.Text) { Enabled = item.Enabled, Name = item.Name };
                if (item is RadButtonItem button && button.DisplayStyle != DisplayStyle.Text)
                    strip.Image = button.Image;
                var shortcut = item.Shortcuts.FirstOrDefault();
                if (shortcut != null && shortcut.ToKeys() != Keys.None)
                    strip.ShortcutKeyDisplayString = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(shortcut.ToKeys());
                if (item is RadMenuItemBase menu && menu.Items.Count > 0)
                {
                    strip.DropDownItems.Add(new ToolStripMenuItem());
                    strip.DropDownOpening += (s, e) =>
                    {
                        menu.RaiseDropDownOpening(new CancelEventArgs());
                        Fill(strip.DropDownItems, menu.Items);
                    };
                }
                else
                    strip.Click += (s, e) => item.PerformClick();
                target.Add(strip);
            }
        }
    }

    /// <summary>A pop-up menu of item elements.</summary>
    public class RadDropDownMenu : Component
    {
        private readonly ContextMenuStrip strip = new ContextMenuStrip();

        public RadDropDownMenu()
        {
            Items = new RadItemCollection();
        }

        public RadItemCollection Items { get; }

        /// <summary>
        /// ThemeName is only stored and never read in this stub, so setting it changes nothing,
        /// unlike Telerik, where it applies the named theme to the menu.
        /// </summary>
        public string ThemeName { get; set; }

        public void Show(int x, int y)
        {
            MenuBuilder.Fill(strip.Items, Items);
            strip.Show(new Point(x, y));
        }

        public void Show(Control control, int x, int y)
        {
            MenuBuilder.Fill(strip.Items, Items);
            strip.Show(control, new Point(x, y));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                strip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class RadContextMenu : RadDropDownMenu
    {
        public RadContextMenu()
        {
        }

        public RadContextMenu(IContainer container)
        {
            container?.Add(this);
        }
    }

    public class RadDropDownButtonElement : RadButtonElement
    {
        public RadDropDownButtonElement()
        {
            Items = new RadItemCollection();
        }

        public RadItemCollection Items { get; }
    }

    /// <summary>A button that opens its items as a menu below itself.</summary>
    public class RadDropDownButton : RadButton
    {
        private readonly ContextMenuStrip strip = new ContextMenuStrip();

        public RadDropDownButton()
        {
            DropDownButtonElement = new RadDropDownButtonElement();
            ShortcutFilter.Register(this, DropDownButtonElement.Items);
        }

        public RadDropDownButtonElement DropDownButtonElement { get; }

        /// <summary>The plain button click, without opening the items.</summary>
        protected void RaiseButtonClick(EventArgs e) => base.OnClick(e);

        public RadItemCollection Items => DropDownButtonElement.Items;

        /// <summary>Width of the arrow part at the right edge.</summary>
        protected const int ArrowWidth = 16;

        public void ShowDropDown()
        {
            MenuBuilder.Fill(strip.Items, Items);
            strip.Show(this, new Point(0, Height));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowDropDown();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int cx = Width - ArrowWidth / 2 - 2, cy = Height / 2;
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                pevent.Graphics.FillPolygon(brush, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                strip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Clicking the arrow part opens the items; clicking the rest is a plain button click.</summary>
    public class RadSplitButton : RadDropDownButton
    {
        private bool onArrow;

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            onArrow = mevent.X >= Width - ArrowWidth;
            base.OnMouseDown(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (onArrow)
            {
                onArrow = false;
                ShowDropDown();
                return;
            }
            RaiseButtonClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            using (var pen = new Pen(SystemColors.ControlDark))
                pevent.Graphics.DrawLine(pen, Width - ArrowWidth - 1, 3, Width - ArrowWidth - 1, Height - 4);
        }
    }
}
