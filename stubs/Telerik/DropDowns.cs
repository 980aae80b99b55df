// Stand-in for Telerik UI for WinForms: RadDropDownList over System.Windows.Forms.ComboBox (bound
// through DataSource/DisplayMember/ValueMember or filled with items), its data items, and
// RadCheckedDropDownList whose items are ticked one at a time from the list.
// Written from selveLin's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls
{
    public enum RadDropDownStyle { DropDown, DropDownList }
}

namespace Telerik.WinControls.UI
{
    public enum SuggestMode { Append, Contains }

    public class AutoCompleteSuggestHelper
    {
        public AutoCompleteSuggestHelper(RadDropDownListElement owner)
        {
            Owner = owner;
        }

        public RadDropDownListElement Owner { get; }

        /// <summary>
        /// Stored only: the ComboBox auto-complete here ignores it, whereas in Telerik Append and
        /// Contains pick different ways of suggesting items.
        /// </summary>
        public SuggestMode SuggestMode { get; set; }
    }

    public class RadDropDownListElement : LightVisualElement
    {
        public RadDropDownListElement()
        {
            AutoCompleteSuggest = new AutoCompleteSuggestHelper(this);
        }

        public AutoCompleteSuggestHelper AutoCompleteSuggest { get; set; }
    }

    /// <summary>One entry of a drop-down list: its text, value and, when bound, the source row.</summary>
    public class RadListDataItem
    {
        private string text;
        private object value;
        private Font font;
        private Color foreColor;

        public RadListDataItem()
        {
        }

        public RadListDataItem(string text)
        {
            this.text = text;
        }

        public RadListDataItem(string text, object value)
        {
            this.text = text;
            this.value = value;
        }

        internal RadDropDownList Owner { get; set; }

        public string Text
        {
            get => text ?? string.Empty;
            set => text = value;
        }

        public object Value
        {
            get => value ?? (DataBoundItem == null ? text : null);
            set => this.value = value;
        }

        public object DisplayValue => Text;

        /// <summary>Font of this entry in the list; the list's font unless set.</summary>
        public Font Font
        {
            get => font ?? Owner?.Font ?? Control.DefaultFont;
            set
            {
                font = value;
                Owner?.OnItemStyleChanged();
            }
        }

        /// <summary>Text colour of this entry in the list; the list's colour unless set.</summary>
        public Color ForeColor
        {
            get => foreColor.IsEmpty ? Owner?.ForeColor ?? SystemColors.WindowText : foreColor;
            set
            {
                foreColor = value;
                Owner?.OnItemStyleChanged();
            }
        }

        public object DataBoundItem { get; internal set; }

        internal int RowIndex => Owner == null ? -1 : Owner.IndexOfItem(this);

        public bool Selected
        {
            get => Owner != null && Owner.SelectedIndex >= 0 && Owner.SelectedIndex == RowIndex;
            set
            {
                if (Owner == null)
                    return;
                if (value)
                    Owner.SelectedIndex = RowIndex;
                else if (Selected)
                    Owner.SelectedIndex = -1;
            }
        }

        public override string ToString() => Text;
    }

    public class RadCheckedListDataItem : RadListDataItem
    {
        public RadCheckedListDataItem()
        {
        }

        public RadCheckedListDataItem(string text) : base(text)
        {
        }

        public RadCheckedListDataItem(string text, object value) : base(text, value)
        {
        }

        public bool Checked { get; set; }
    }

    /// <summary>The items of a drop-down list, kept in step with the ComboBox items below it.</summary>
    public class RadListDataItemCollection : IList<RadListDataItem>
    {
        private readonly RadDropDownList owner;

        internal RadListDataItemCollection(RadDropDownList owner)
        {
            this.owner = owner;
        }

        public int Count => owner.ComboItems.Count;

        public bool IsReadOnly => false;

        public RadListDataItem this[int index]
        {
            get => owner.ItemAt(index);
            set => owner.ComboItems[index] = value;
        }

        public RadListDataItem Add(string text)
        {
            var item = owner.CreateItem();
            item.Text = text;
            Add(item);
            return item;
        }

        public void Add(RadListDataItem item)
        {
            item.Owner = owner;
            owner.ComboItems.Add(item);
        }

        public void Clear() => owner.ComboItems.Clear();

        public bool Contains(RadListDataItem item) => IndexOf(item) >= 0;

        public void CopyTo(RadListDataItem[] array, int arrayIndex)
        {
            for (int i = 0; i < Count; i++)
                array[arrayIndex + i] = this[i];
        }

        public IEnumerator<RadListDataItem> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int IndexOf(RadListDataItem item) => owner.IndexOfItem(item);

        public void Insert(int index, RadListDataItem item)
        {
            item.Owner = owner;
            owner.ComboItems.Insert(index, item);
        }

        public bool Remove(RadListDataItem item)
        {
            int i = IndexOf(item);
            if (i < 0)
                return false;
            owner.ComboItems.RemoveAt(i);
            return true;
        }

        public void RemoveAt(int index) => owner.ComboItems.RemoveAt(index);
    }

    public class RadDropDownList : ComboBox, ISupportInitialize
    {
        private readonly List<RadListDataItem> boundItems = new List<RadListDataItem>();

        public RadDropDownList()
        {
            RootElement = new RootRadElement();
            DropDownListElement = RootElement.AddChild(new RadDropDownListElement());
            Items = new RadListDataItemCollection(this);
            base.DropDownStyle = ComboBoxStyle.DropDown;
        }

        public RootRadElement RootElement { get; }

        public RadDropDownListElement DropDownListElement { get; }

        /// <summary>
        /// Stored only: no theme is applied in this stub, while Telerik restyles the control when
        /// ThemeName is set.
        /// </summary>
        public string ThemeName { get; set; }

        /// <summary>
        /// This hides ComboBox.Items, so code that holds the control as a ComboBox reaches the raw
        /// object list instead. Telerik's RadDropDownList is not a ComboBox, so it has no such
        /// second list.
        /// </summary>
        public new RadListDataItemCollection Items { get; }

        internal ObjectCollection ComboItems => base.Items;

        public new RadDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown;
            set => base.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        public new AutoCompleteMode AutoCompleteMode
        {
            get => base.AutoCompleteMode;
            set
            {
                base.AutoCompleteMode = value;
                AutoCompleteSource = value == AutoCompleteMode.None ? AutoCompleteSource.None : AutoCompleteSource.ListItems;
            }
        }

        public new RadListDataItem SelectedItem
        {
            get => SelectedIndex >= 0 && SelectedIndex < base.Items.Count ? ItemAt(SelectedIndex) : null;
            set => SelectedIndex = value == null ? -1 : IndexOfItem(value);
        }

        public new object SelectedValue
        {
            get
            {
                if (DataSource != null && !string.IsNullOrEmpty(ValueMember))
                    return SelectedIndex < 0 ? null : base.SelectedValue;
                return SelectedItem?.Value;
            }
            set
            {
                if (value == null)
                {
                    SelectedIndex = -1;
                    return;
                }
                if (DataSource != null && !string.IsNullOrEmpty(ValueMember))
                {
                    base.SelectedValue = value;
                    return;
                }
                for (int i = 0; i < base.Items.Count; i++)
                {
                    if (Equals(ItemAt(i).Value, value))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// This hides ComboBox.SelectedIndexChanged, so handlers attached through a ComboBox
        /// reference get the base event with plain EventArgs. This event is raised after the base
        /// one in OnSelectedIndexChanged.
        /// </summary>
        public new event PositionChangedEventHandler SelectedIndexChanged;

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void ShowDropDown() => DroppedDown = true;

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas Telerik controls use them to
        /// defer work until initialization ends.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal virtual RadListDataItem CreateItem() => new RadListDataItem();

        /// <summary>The data item for the ComboBox entry at index; bound rows get a wrapper made once.</summary>
        internal RadListDataItem ItemAt(int index)
        {
            object o = base.Items[index];
            if (o is RadListDataItem own)
            {
                own.Owner = this;
                return own;
            }
            while (boundItems.Count < base.Items.Count)
                boundItems.Add(null);
            var item = boundItems[index];
            if (item == null || !ReferenceEquals(item.DataBoundItem, o))
            {
                item = CreateItem();
                item.Owner = this;
                item.DataBoundItem = o;
                item.Text = GetItemText(o);
                item.Value = string.IsNullOrEmpty(ValueMember) ? o : FilterItemOnProperty(o, ValueMember);
                boundItems[index] = item;
            }
            return item;
        }

        internal int IndexOfItem(RadListDataItem item)
        {
            for (int i = 0; i < base.Items.Count; i++)
                if (ReferenceEquals(base.Items[i], item) || (item.DataBoundItem != null && ReferenceEquals(base.Items[i], item.DataBoundItem)))
                    return i;
            return -1;
        }

        /// <summary>An entry got its own font or colour: draw the entries from then on.</summary>
        internal void OnItemStyleChanged()
        {
            if (DrawMode == DrawMode.Normal)
                DrawMode = DrawMode.OwnerDrawFixed;
            Invalidate();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < base.Items.Count)
            {
                var item = ItemAt(e.Index);
                bool selected = (e.State & DrawItemState.Selected) != 0;
                TextRenderer.DrawText(e.Graphics, item.Text, item.Font, e.Bounds, selected ? e.ForeColor : item.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            boundItems.Clear();
            base.OnDataSourceChanged(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(SelectedIndex));
        }
    }

    /// <summary>
    /// A drop-down list whose items carry a tick: choosing an item from the list toggles it, and the
    /// box shows the ticked items joined by "; ".
    /// </summary>
    public class RadCheckedDropDownList : RadDropDownList
    {
        public RadCheckedDropDownList()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public IList<RadCheckedListDataItem> CheckedItems =>
            Items.OfType<RadCheckedListDataItem>().Where(i => i.Checked).ToList();

        internal override RadListDataItem CreateItem() => new RadCheckedListDataItem();

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (SelectedIndex >= 0 && Items[SelectedIndex] is RadCheckedListDataItem item)
                item.Checked = !item.Checked;
            base.OnSelectionChangeCommitted(e);
            Invalidate();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            bool edit = (e.State & DrawItemState.ComboBoxEdit) != 0 || e.Index < 0;
            if (edit)
            {
                string text = string.Join("; ", CheckedItems.Select(i => i.Text));
                TextRenderer.DrawText(e.Graphics, text, Font, e.Bounds, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                return;
            }
            var item = Items[e.Index] as RadCheckedListDataItem;
            var box = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(e.Graphics, box, item != null && item.Checked ? ButtonState.Checked : ButtonState.Normal);
            var textBounds = new Rectangle(box.Right + 4, e.Bounds.Y, e.Bounds.Width - box.Width - 6, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, Items[e.Index].Text, Font, textBounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
