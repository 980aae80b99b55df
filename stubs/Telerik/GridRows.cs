// Stand-in for Telerik UI for WinForms: RadGridView rows and cells. A row shown in the grid sits on a
// DataGridViewRow; bound values are read from and written to the bound item (DataRowView or list
// object). Written from selveLin's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A view of a template, as handed to new rows (RadGridView.MasterView).</summary>
    public class GridViewInfo
    {
        internal GridViewInfo(GridViewTemplate template)
        {
            ViewTemplate = template;
            TableFilteringRow = new GridViewFilteringRowInfo(this);
        }

        public GridViewTemplate ViewTemplate { get; }

        /// <summary>The filter row; its cell values are the texts typed into the filter cells.</summary>
        public GridViewFilteringRowInfo TableFilteringRow { get; }
    }

    public class GridViewRowInfo
    {
        private readonly Dictionary<GridViewColumn, object> values = new Dictionary<GridViewColumn, object>();
        private GridViewCellInfoCollection cells;
        internal DataGridViewRow DgvRow;
        internal object DataItem;
        private int height = 22;

        public GridViewRowInfo(GridViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
        }

        public GridViewInfo ViewInfo { get; }

        public GridViewTemplate ViewTemplate => ViewInfo.ViewTemplate;

        /// <summary>The template for rows of the master level; the parent row for child rows.</summary>
        public object Parent => ViewTemplate;

        public GridViewCellInfoCollection Cells => cells ?? (cells = new GridViewCellInfoCollection(this));

        public object DataBoundItem => DgvRow != null ? DgvRow.DataBoundItem : DataItem;

        public int Index
        {
            get
            {
                if (DgvRow != null)
                    return DgvRow.DataGridView == null ? -1 : DgvRow.Index;
                return ViewTemplate.Grid == null ? ViewTemplate.Rows.IndexOf(this) : -1;
            }
        }

        public bool IsSelected
        {
            get => DgvRow != null && DgvRow.Selected;
            set
            {
                if (DgvRow != null)
                    DgvRow.Selected = value;
            }
        }

        public bool IsCurrent
        {
            get => DgvRow != null && DgvRow.DataGridView != null && DgvRow.DataGridView.CurrentRow == DgvRow;
            set
            {
                if (ViewTemplate.Grid != null && value != IsCurrent)
                    ViewTemplate.Grid.CurrentRow = value ? this : null;
            }
        }

        public bool IsVisible
        {
            get => DgvRow == null || DgvRow.Visible;
            set
            {
                if (DgvRow != null)
                    ViewTemplate.Grid?.SetRowVisible(DgvRow, value);
            }
        }

        public int Height
        {
            get => DgvRow != null ? DgvRow.Height : height;
            set
            {
                height = value;
                if (DgvRow != null)
                    DgvRow.Height = value;
            }
        }

        internal object GetValue(GridViewDataColumn column)
        {
            var item = DataBoundItem;
            if (item != null)
            {
                var pd = ViewTemplate.FindProperty(column.BindingName);
                if (pd != null)
                    return pd.GetValue(item);
            }
            if (DgvRow != null && column.MadeColumn != null && column.MadeColumn.DataGridView == DgvRow.DataGridView && DgvRow.DataGridView != null)
                return DgvRow.Cells[column.MadeColumn.Index].Value;
            return values.TryGetValue(column, out var v) ? v : null;
        }

        internal void SetValue(GridViewDataColumn column, object value)
        {
            var item = DataBoundItem;
            if (item != null)
            {
                var pd = ViewTemplate.FindProperty(column.BindingName);
                if (pd != null)
                {
                    if (item is DataRowView drv)
                        drv.Row[pd.Name] = value ?? DBNull.Value;
                    else
                        pd.SetValue(item, value);
                    if (DgvRow != null && DgvRow.DataGridView != null && DgvRow.Index >= 0)
                        DgvRow.DataGridView.InvalidateRow(DgvRow.Index);
                    return;
                }
            }
            if (DgvRow != null && column.MadeColumn != null && column.MadeColumn.DataGridView == DgvRow.DataGridView && DgvRow.DataGridView != null)
            {
                DgvRow.Cells[column.MadeColumn.Index].Value = value;
                return;
            }
            values[column] = value;
        }

        /// <summary>Values set on a row before it was added to a grid.</summary>
        internal IEnumerable<KeyValuePair<GridViewColumn, object>> PendingValues => values;
    }

    public class GridViewDataRowInfo : GridViewRowInfo
    {
        public GridViewDataRowInfo(GridViewInfo viewInfo) : base(viewInfo)
        {
        }
    }

    /// <summary>The filter row. A cell value set here (or typed in the grid) becomes the column's filter.</summary>
    public class GridViewFilteringRowInfo : GridViewRowInfo
    {
        public GridViewFilteringRowInfo(GridViewInfo viewInfo) : base(viewInfo)
        {
        }
    }

    public class GridViewCellInfo
    {
        private GridViewCellStyle style;

        internal GridViewCellInfo(GridViewRowInfo row, GridViewDataColumn column)
        {
            RowInfo = row;
            ColumnInfo = column;
        }

        public GridViewRowInfo RowInfo { get; }

        public GridViewDataColumn ColumnInfo { get; }

        public object Value
        {
            get
            {
                if (RowInfo is GridViewFilteringRowInfo)
                    return ColumnInfo.FilterDescriptor?.Value;
                return RowInfo.GetValue(ColumnInfo);
            }
            set
            {
                if (RowInfo is GridViewFilteringRowInfo)
                    RowInfo.ViewTemplate.SetFilterValue(ColumnInfo, value);
                else
                    RowInfo.SetValue(ColumnInfo, value);
            }
        }

        /// <summary>Colours of this cell, applied over the grid's own when the cell is drawn.</summary>
        public GridViewCellStyle Style => style ?? (style = new GridViewCellStyle(this));

        internal GridViewCellStyle StyleIfSet => style;

        /// <summary>The value as shown, after the column's FormatString.</summary>
        public object FormattedValue => ColumnInfo.FormatValue(Value);

        public bool IsSelected
        {
            get => CellOfGrid?.Selected ?? false;
            set
            {
                var grid = RowInfo.ViewTemplate.Grid;
                if (grid == null)
                    return;
                if (RowInfo is GridViewFilteringRowInfo)
                {
                    if (value)
                        grid.FocusFilterCell(ColumnInfo);
                    return;
                }
                var cell = CellOfGrid;
                if (cell != null)
                {
                    if (value)
                        ((DataGridView)grid).CurrentCell = cell;
                    cell.Selected = value;
                }
            }
        }

        /// <summary>Puts the cell into edit mode (for the filter row: focuses its filter box).</summary>
        public void BeginEdit()
        {
            var grid = RowInfo.ViewTemplate.Grid;
            if (grid == null)
                return;
            if (RowInfo is GridViewFilteringRowInfo)
            {
                grid.FocusFilterCell(ColumnInfo);
                return;
            }
            var cell = CellOfGrid;
            if (cell != null)
            {
                ((DataGridView)grid).CurrentCell = cell;
                grid.BeginEdit(true);
            }
        }

        private DataGridViewCell CellOfGrid
        {
            get
            {
                var row = RowInfo.DgvRow;
                var col = ColumnInfo.MadeColumn;
                if (row == null || col == null || row.DataGridView == null || col.DataGridView != row.DataGridView)
                    return null;
                return row.Cells[col.Index];
            }
        }
    }

    public class GridViewCellStyle
    {
        private readonly GridViewCellInfo cell;
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private bool drawFill;
        private bool customizeFill;

        internal GridViewCellStyle(GridViewCellInfo cell)
        {
            this.cell = cell;
        }

        public Color BackColor { get => backColor; set { backColor = value; Changed(); } }

        public Color ForeColor { get => foreColor; set { foreColor = value; Changed(); } }

        /// <summary>With CustomizeFill, BackColor replaces the grid's fill.</summary>
        public bool DrawFill { get => drawFill; set { drawFill = value; Changed(); } }

        public bool CustomizeFill { get => customizeFill; set { customizeFill = value; Changed(); } }

        private void Changed()
        {
            var row = cell.RowInfo.DgvRow;
            if (row != null && row.DataGridView != null && row.Index >= 0)
                row.DataGridView.InvalidateRow(row.Index);
        }
    }

    public class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        private readonly GridViewRowInfo row;
        private readonly Dictionary<GridViewDataColumn, GridViewCellInfo> cells = new Dictionary<GridViewDataColumn, GridViewCellInfo>();

        internal GridViewCellInfoCollection(GridViewRowInfo row)
        {
            this.row = row;
        }

        private GridViewCellInfo For(GridViewDataColumn column)
        {
            if (column == null)
                return null;
            if (!cells.TryGetValue(column, out var cell))
                cells[column] = cell = new GridViewCellInfo(row, column);
            return cell;
        }

        public GridViewCellInfo this[int index] => For(row.ViewTemplate.Columns[index]);

        public GridViewCellInfo this[string name] => For(row.ViewTemplate.Columns[name]);

        public int Count => row.ViewTemplate.Columns.Count;

        public IEnumerator<GridViewCellInfo> GetEnumerator() => row.ViewTemplate.Columns.Select(For).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Rows of a template: for the grid's own template, the rows the grid shows.</summary>
    public class GridViewRowCollection : IReadOnlyList<GridViewRowInfo>
    {
        private readonly GridViewTemplate template;

        internal GridViewRowCollection(GridViewTemplate template)
        {
            this.template = template;
        }

        public int Count => template.Grid != null ? template.Grid.DataRowCount : template.AllRows().Count;

        public GridViewRowInfo this[int index] => template.Grid != null ? template.Grid.DataRowAt(index) : template.AllRows()[index];

        public IEnumerator<GridViewRowInfo> GetEnumerator()
        {
            template.Grid?.EnsureRowsInSync();
            int count = Count;
            for (int i = 0; i < count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int IndexOf(GridViewRowInfo row) => template.Grid != null ? (row?.DgvRow?.DataGridView == template.Grid ? row.DgvRow.Index : -1) : template.AllRows().IndexOf(row);

        /// <summary>A new row of this template, not yet added.</summary>
        public GridViewDataRowInfo NewRow() => new GridViewDataRowInfo(template.MasterViewInfo);

        public void Add(GridViewRowInfo row) => template.AddRow(row);

        public GridViewRowInfo Add(params object[] values)
        {
            var row = NewRow();
            for (int i = 0; i < values.Length && i < template.Columns.Count; i++)
                row.Cells[i].Value = values[i];
            template.AddRow(row);
            return row;
        }

        /// <summary>Adds an empty row and returns it.</summary>
        public GridViewRowInfo AddNew()
        {
            var row = NewRow();
            template.AddRow(row);
            return row;
        }

        public bool Remove(GridViewRowInfo row) => template.RemoveRow(row);

        public void RemoveAt(int index) => template.RemoveRow(this[index]);

        public void Clear() => template.ClearRows();
    }
}
