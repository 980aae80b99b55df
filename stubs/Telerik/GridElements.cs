// Stand-in for Telerik UI for WinForms: the visual elements of RadGridView that selveLin's
// formatting handlers and casts reach (cell, row and table elements) and the cell editors.
// A cell element is made for one cell while it is formatted; what the handlers set on it is
// applied to the DataGridView cell. Written from selveLin's callers only.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class GridRowElement : LightVisualElement
    {
        internal GridRowElement(GridViewRowInfo row)
        {
            RowInfo = row;
        }

        public GridViewRowInfo RowInfo { get; }
    }

    public class GridCellElement : LightVisualElement, IContextMenuProvider
    {
        internal GridCellElement(GridViewDataColumn column, GridViewRowInfo row)
        {
            ColumnInfo = column;
            RowInfo = row;
            new GridRowElement(row).AddChild(this);
        }

        public GridViewDataColumn ColumnInfo { get; }

        public GridViewRowInfo RowInfo { get; }

        public object Value
        {
            get => RowInfo == null || ColumnInfo == null || RowInfo is GridViewFilteringRowInfo ? null : RowInfo.GetValue(ColumnInfo);
            set
            {
                if (RowInfo != null && ColumnInfo != null && !(RowInfo is GridViewFilteringRowInfo))
                    RowInfo.SetValue(ColumnInfo, value);
            }
        }
    }

    public class GridDataCellElement : GridCellElement
    {
        internal GridDataCellElement(GridViewDataColumn column, GridViewRowInfo row) : base(column, row)
        {
        }
    }

    public class GridCheckBoxCellElement : GridDataCellElement
    {
        internal GridCheckBoxCellElement(GridViewDataColumn column, GridViewRowInfo row) : base(column, row)
        {
        }
    }

    public class GridCommandCellElement : GridDataCellElement
    {
        internal GridCommandCellElement(GridViewDataColumn column, GridViewRowInfo row) : base(column, row)
        {
            CommandButton = AddChild(new RadButtonElement());
        }

        /// <summary>The button drawn in the cell; its Image and DisplayStyle decide what it shows.</summary>
        public RadButtonElement CommandButton { get; }
    }

    public class GridHeaderCellElement : GridCellElement
    {
        internal GridHeaderCellElement(GridViewDataColumn column) : base(column, null)
        {
        }
    }

    public class GridFilterCellElement : GridCellElement
    {
        internal GridFilterCellElement(GridViewDataColumn column, GridViewFilteringRowInfo row) : base(column, row)
        {
        }
    }

    /// <summary>A scroll bar of the table; Value is the shown row (vertical) or pixel offset (horizontal).</summary>
    public class RadScrollBarElement : RadElement
    {
        private readonly RadGridView grid;
        private readonly bool vertical;

        internal RadScrollBarElement(RadGridView grid, bool vertical)
        {
            this.grid = grid;
            this.vertical = vertical;
        }

        public int Value
        {
            get => vertical ? Math.Max(0, grid.FirstDisplayedScrollingRowIndex) : grid.HorizontalScrollingOffset;
            set
            {
                if (vertical)
                {
                    if (value >= 0 && value < grid.RowCount)
                        grid.FirstDisplayedScrollingRowIndex = value;
                    else
                        throw new ArgumentOutOfRangeException(nameof(value));
                }
                else
                    grid.HorizontalScrollingOffset = value;
            }
        }
    }

    /// <summary>The table area of the grid. Its Text is shown when the grid has no rows.</summary>
    public class GridTableElement : LightVisualElement
    {
        private readonly RadGridView grid;

        internal GridTableElement(RadGridView grid)
        {
            this.grid = grid;
            VScrollBar = new RadScrollBarElement(grid, true);
            HScrollBar = new RadScrollBarElement(grid, false);
            RowElement = new GridRowElement(null);
        }

        public RadScrollBarElement VScrollBar { get; }

        public RadScrollBarElement HScrollBar { get; }

        /// <summary>A row element the program styles directly.</summary>
        public GridRowElement RowElement { get; }

        public int TableHeaderHeight
        {
            get => grid.ColumnHeadersHeight;
            set
            {
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                grid.ColumnHeadersHeight = Math.Max(4, value) + grid.FilterBoxHeight;
            }
        }

        public int FilterRowHeight
        {
            get => grid.FilterRowHeight;
            set => grid.FilterRowHeight = value;
        }

        public int RowHeight
        {
            get => grid.RowTemplate.Height;
            set => grid.RowTemplate.Height = value;
        }

        protected override void OnValueChanged(RadProperty property)
        {
            base.OnValueChanged(property);
            if (property == TextProperty)
                grid.Invalidate();
        }
    }

    /// <summary>An editor the grid opens in a cell.</summary>
    public interface IInputEditor
    {
        object Value { get; set; }

        void BeginEdit();

        bool EndEdit();
    }

    /// <summary>Editor over the text box the DataGridView shows while a cell is edited.</summary>
    public abstract class BaseGridEditor : IInputEditor
    {
        internal BaseGridEditor(Control control)
        {
            EditControl = control;
        }

        internal Control EditControl { get; }

        public virtual object Value
        {
            get => EditControl.Text;
            set => EditControl.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public virtual void BeginEdit()
        {
        }

        public virtual bool EndEdit() => true;
    }

    internal sealed class GridTextBoxEditor : BaseGridEditor
    {
        internal GridTextBoxEditor(Control control) : base(control)
        {
        }
    }

    /// <summary>Number editor; the grid keeps a committed value between MinValue and MaxValue.</summary>
    public class GridSpinEditor : BaseGridEditor
    {
        internal GridSpinEditor(Control control) : base(control)
        {
        }

        public decimal MinValue { get; set; } = decimal.MinValue;

        public decimal MaxValue { get; set; } = decimal.MaxValue;

        internal object Clamp(object value)
        {
            try
            {
                decimal d = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                if (d < MinValue)
                    return MinValue;
                if (d > MaxValue)
                    return MaxValue;
            }
            catch (Exception)
            {
            }
            return value;
        }
    }

    public class RadDateTimeEditor : BaseGridEditor
    {
        internal RadDateTimeEditor(Control control) : base(control)
        {
            EditorElement = new RadDateTimeEditorElement(control);
        }

        public RadElement EditorElement { get; }

        public override object Value
        {
            get => ((RadDateTimeEditorElement)EditorElement).Value;
            set => ((RadDateTimeEditorElement)EditorElement).Value = value as DateTime?;
        }
    }

    /// <summary>The date box of the editor: Value is read from and written to the edited text in Format.</summary>
    public class RadDateTimeEditorElement : RadElement
    {
        private readonly Control control;
        private DateTimePickerFormat format = DateTimePickerFormat.Long;

        internal RadDateTimeEditorElement(Control control)
        {
            this.control = control;
        }

        public DateTimePickerFormat Format
        {
            get => format;
            set
            {
                format = value;
                var v = Value;
                if (v.HasValue)
                    Value = v;
            }
        }

        public DateTime? Value
        {
            get => DateTime.TryParse(control.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d) ? d : (DateTime?)null;
            set => control.Text = value == null ? string.Empty
                : format == DateTimePickerFormat.Short ? value.Value.ToString("d", CultureInfo.CurrentCulture)
                : format == DateTimePickerFormat.Time ? value.Value.ToString("T", CultureInfo.CurrentCulture)
                : value.Value.ToString("G", CultureInfo.CurrentCulture);
        }
    }
}
