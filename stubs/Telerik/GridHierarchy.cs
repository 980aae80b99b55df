// Stand-in for Telerik UI for WinForms: the hierarchy of RadGridView. When the grid has a relation
// to a child template, a narrow first column expands a master row; its child rows (matched on the
// relation's columns) are shown in a small grid under it. Clicks and mouse events there reach the
// grid's own events, and CurrentRow/CurrentCell then give the child row, whose Parent is the master
// row. Written from selveLin's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public partial class RadGridView
    {
        private const int ExpanderWidth = 18;
        private DataGridViewColumn expanderColumn;
        private readonly Dictionary<DataGridViewRow, DataGridView> details = new Dictionary<DataGridViewRow, DataGridView>();
        private DataGridView activeDetail;

        /// <summary>
        /// Only one relation is used: the first whose child template is set and whose parent is the
        /// master template or unset. Deeper levels are never shown. Telerik shows every child
        /// template of a row, as tabs when there are several, and nests further levels.
        /// </summary>
        private GridViewRelation ChildRelation => Relations.FirstOrDefault(r => r.ChildTemplate != null && (r.ParentTemplate == null || r.ParentTemplate == MasterTemplate));

        internal void OnRelationsChanged()
        {
            CloseDetails();
            if (ChildRelation != null && expanderColumn == null)
            {
                expanderColumn = new DataGridViewTextBoxColumn
                {
                    Width = ExpanderWidth,
                    MinimumWidth = ExpanderWidth,
                    ReadOnly = true,
                    Resizable = DataGridViewTriState.False,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    HeaderText = string.Empty,
                };
                base.Columns.Insert(0, expanderColumn);
            }
            else if (ChildRelation == null && expanderColumn != null)
            {
                base.Columns.Remove(expanderColumn);
                expanderColumn = null;
            }
            SyncColumns();
        }

        private void PaintExpander(DataGridViewCellPaintingEventArgs e)
        {
            e.PaintBackground(e.CellBounds, false);
            if (e.RowIndex >= 0 && e.RowIndex < ShownRowCount)
            {
                var box = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - 9) / 2, e.CellBounds.Y + (Math.Min(e.CellBounds.Height, RowTemplate.Height) - 9) / 2, 9, 9);
                e.Graphics.FillRectangle(Brushes.White, box);
                e.Graphics.DrawRectangle(Pens.Gray, box);
                e.Graphics.DrawLine(Pens.Black, box.X + 2, box.Y + 4, box.X + 6, box.Y + 4);
                if (!details.ContainsKey(base.Rows[e.RowIndex]))
                    e.Graphics.DrawLine(Pens.Black, box.X + 4, box.Y + 2, box.X + 4, box.Y + 6);
            }
            e.Handled = true;
        }

        private void CloseDetails()
        {
            foreach (var pair in details.ToList())
                CloseDetail(pair.Key);
            activeDetail = null;
        }

        private void CloseDetail(DataGridViewRow row)
        {
            if (!details.TryGetValue(row, out var detail))
                return;
            details.Remove(row);
            if (activeDetail == detail)
                activeDetail = null;
            Controls.Remove(detail);
            detail.Dispose();
            if (row.DataGridView == this)
            {
                row.DividerHeight = 0;
                row.Height = RowTemplate.Height;
            }
        }

        private void ToggleDetail(DataGridViewRow row)
        {
            if (details.ContainsKey(row))
            {
                CloseDetail(row);
                return;
            }
            var relation = ChildRelation;
            var child = relation?.ChildTemplate;
            if (child?.BoundList == null)
                return;
            var master = RowInfoFor(row);
            // The detail grid never lets rows be added or deleted, whatever the child template
            // allows. Telerik's child view offers a new row and deletion when the template's
            // AllowAddNewRow and AllowDeleteRow are set.
            var detail = new DataGridView
            {
                BindingContext = new BindingContext(),
                AutoGenerateColumns = false,
                ReadOnly = child.ReadOnly || !child.AllowEditRow,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = child.ShowRowHeaderColumn,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = true,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.FixedSingle,
                Tag = master,
            };
            foreach (var column in child.Columns)
            {
                DataGridViewColumn c = column is GridViewCheckBoxColumn ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                var pd = child.FindProperty(column.BindingName);
                c.Name = column.Name;
                c.HeaderText = column.HeaderText;
                c.DataPropertyName = pd == null ? string.Empty : pd.Name;
                c.Width = Math.Max(20, column.Width);
                c.Visible = column.IsVisible;
                c.ReadOnly = column.ReadOnly;
                c.Tag = column;
                detail.Columns.Add(c);
            }
            detail.DataSource = ChildItems(relation, child, master);
            // Child cells get only the column's FormatString here. The grid's own CellFormatting
            // handlers are not raised for them, unlike Telerik, which raises CellFormatting for
            // cells of child templates too.
            detail.CellFormatting += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && detail.Columns[e.ColumnIndex].Tag is GridViewDataColumn column && column.FormatString.Length > 0 && !(column is GridViewCheckBoxColumn))
                {
                    e.Value = column.FormatValue(e.Value);
                    e.FormattingApplied = true;
                }
            };
            detail.DataError += (s, e) => e.ThrowException = false;
            detail.Enter += (s, e) => activeDetail = detail;
            detail.CellClick += (s, e) =>
            {
                activeDetail = detail;
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(detail.Columns[e.ColumnIndex].Tag is GridViewDataColumn column))
                    return;
                var childRow = ChildRowFor(detail, detail.Rows[e.RowIndex]);
                if (childRow != null)
                    CellClickOf(new GridDataCellElement(column, childRow), new GridViewCellEventArgs(childRow, column, null));
            };
            detail.MouseUp += (s, e) =>
            {
                activeDetail = detail;
                OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + detail.Left, e.Y + detail.Top, e.Delta));
            };
            detail.MouseDoubleClick += (s, e) => OnMouseDoubleClick(new MouseEventArgs(e.Button, e.Clicks, e.X + detail.Left, e.Y + detail.Top, e.Delta));
            int rows = ((IList)detail.DataSource).Count;
            int height = Math.Min(220, detail.ColumnHeadersHeight + Math.Max(1, rows) * detail.RowTemplate.Height + 6);
            details[row] = detail;
            Controls.Add(detail);
            row.Height = RowTemplate.Height + height + 4;
            row.DividerHeight = height + 4;
            LayoutDetails();
        }

        /// <summary>The child items whose relation columns hold the master row's values.</summary>
        private static IList ChildItems(GridViewRelation relation, GridViewTemplate child, GridViewRowInfo master)
        {
            var pairs = relation.ParentColumnNames.Cast<string>().Zip(relation.ChildColumnNames.Cast<string>(), (p, c) => new { Value = master.Cells[p]?.Value, Child = c }).ToList();
            if (child.BoundList is DataView view)
            {
                string filter = string.Join(" AND ", pairs.Select(p => p.Value == null || p.Value == DBNull.Value
                    ? "[" + p.Child + "] IS NULL"
                    : "[" + p.Child + "] = " + FilterDescriptor.Literal(p.Value)));
                return new DataView(view.Table, filter, view.Sort, view.RowStateFilter);
            }
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(ListBindingHelper.GetListItemType(child.BoundList)));
            foreach (var row in child.Rows)
                if (pairs.All(p => Equals(row.Cells[p.Child]?.Value, p.Value)))
                    list.Add(row.DataBoundItem);
            return list;
        }

        private GridViewRowInfo ChildRowFor(DataGridView detail, DataGridViewRow row)
        {
            var child = ChildRelation?.ChildTemplate;
            if (child == null || row == null || row.Index < 0)
                return null;
            var item = row.DataBoundItem;
            var dataRow = (item as DataRowView)?.Row;
            var found = child.Rows.FirstOrDefault(r => dataRow != null ? (r.DataBoundItem as DataRowView)?.Row == dataRow : Equals(r.DataBoundItem, item));
            if (found != null)
                found.ParentRow = detail.Tag as GridViewRowInfo;
            return found;
        }

        private bool DetailIsLive(DataGridView detail) => detail != null && !detail.IsDisposed && details.ContainsValue(detail);

        private GridViewRowInfo ActiveDetailRow()
        {
            if (!DetailIsLive(activeDetail) || activeDetail.CurrentRow == null)
                return null;
            return ChildRowFor(activeDetail, activeDetail.CurrentRow);
        }

        private GridDataCellElement ActiveDetailCell()
        {
            if (!DetailIsLive(activeDetail) || activeDetail.CurrentCell == null)
                return null;
            var row = ChildRowFor(activeDetail, activeDetail.CurrentRow);
            var column = activeDetail.Columns[activeDetail.CurrentCell.ColumnIndex].Tag as GridViewDataColumn;
            return row == null || column == null ? null : new GridDataCellElement(column, row);
        }

        internal bool IsChildRowSelected(GridViewRowInfo childRow)
        {
            var dataRow = (childRow.DataBoundItem as DataRowView)?.Row;
            foreach (var detail in details.Values)
                foreach (DataGridViewRow r in detail.SelectedRows)
                    if (dataRow != null ? (r.DataBoundItem as DataRowView)?.Row == dataRow : Equals(r.DataBoundItem, childRow.DataBoundItem))
                        return true;
            return false;
        }

        /// <summary>Places each open detail grid in the space left under its master row.</summary>
        private void LayoutDetails()
        {
            foreach (var pair in details.ToList())
            {
                var row = pair.Key;
                var detail = pair.Value;
                if (row.DataGridView != this || row.Index < 0)
                {
                    CloseDetail(row);
                    continue;
                }
                var rect = row.Visible ? GetRowDisplayRectangle(row.Index, false) : Rectangle.Empty;
                if (rect.Height <= row.DividerHeight)
                {
                    detail.Visible = false;
                    continue;
                }
                var bounds = new Rectangle(rect.X + ExpanderWidth + (RowHeadersVisible ? RowHeadersWidth : 0), rect.Bottom - row.DividerHeight + 2, Math.Max(40, rect.Width - ExpanderWidth - (RowHeadersVisible ? RowHeadersWidth : 0) - 4), row.DividerHeight - 4);
                if (detail.Bounds != bounds)
                    detail.Bounds = bounds;
                detail.Visible = true;
            }
        }
    }
}
