// Stand-in for Telerik UI for WinForms: GridViewTemplate (the columns, rows, data source, filters
// and settings of one level of a RadGridView), child templates and relations. The master template
// hands its work to the DataGridView under RadGridView. Written from selveLin's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode { None, Fill }

    public enum GridViewClipboardCopyMode { Disable, EnableWithoutHeaderText, EnableAlwaysIncludeHeaderText, Cells }

    public enum GridViewSelectionMode { FullRowSelect, CellSelect }

    public enum SystemRowPosition { Top, Bottom }

    public enum RadGridViewEnterKeyMode { None, EnterMovesToNextCell, EnterMovesToNextRow, EnterMovesToLastAddedRow }

    public class TableViewDefinition
    {
    }

    public class GridViewTemplate : ISupportInitialize
    {
        private object dataSource;
        private IList boundList;
        private PropertyDescriptorCollection itemProperties;
        private readonly List<GridViewRowInfo> ownRows = new List<GridViewRowInfo>();
        private bool allowAddNewRow = true;
        private bool allowDeleteRow = true;
        private bool allowEditRow = true;
        private bool readOnly;
        private bool allowRowResize = true;
        private bool multiSelect;
        private bool showRowHeaderColumn = true;
        private bool enableSorting = true;
        private bool enableFiltering;
        private bool showFilteringRow = true;
        private bool enableAlternatingRowColor;
        private GridViewAutoSizeColumnsMode autoSizeColumnsMode;
        private GridViewClipboardCopyMode clipboardCopyMode = GridViewClipboardCopyMode.EnableWithoutHeaderText;

        public GridViewTemplate()
        {
            Columns = new GridViewColumnCollection(this);
            Rows = new GridViewRowCollection(this);
            Templates = new GridViewTemplateCollection(this);
            FilterDescriptors = new FilterDescriptorCollection();
            SortDescriptors = new SortDescriptorCollection();
            FilterDescriptors.CollectionChanged += (s, e) => Grid?.OnFilterDescriptorsChanged(e);
            SortDescriptors.CollectionChanged += (s, e) => Grid?.OnSortDescriptorsChanged(e);
            MasterViewInfo = new GridViewInfo(this);
        }

        /// <summary>The grid that shows this template (only the master template has one).</summary>
        internal RadGridView Grid { get; set; }

        internal GridViewInfo MasterViewInfo { get; }

        internal IList BoundList => boundList;

        public GridViewTemplate Parent { get; internal set; }

        public GridViewColumnCollection Columns { get; }

        public GridViewRowCollection Rows { get; }

        public GridViewTemplateCollection Templates { get; }

        public FilterDescriptorCollection FilterDescriptors { get; }

        public SortDescriptorCollection SortDescriptors { get; }

        public TableViewDefinition ViewDefinition { get; set; }

        public bool AutoGenerateColumns { get; set; } = true;

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                Bind();
            }
        }

        /// <summary>Rows left after filtering, in shown order.</summary>
        public IReadOnlyList<GridViewRowInfo> ChildRows
        {
            get
            {
                if (Grid == null)
                    return AllRows().Where(RowPassesFilter).ToList();
                Grid.EnsureRowsInSync();
                return Grid.VisibleRows();
            }
        }

        public GridViewRowInfo CurrentRow
        {
            get => Grid?.CurrentRow;
            set
            {
                if (Grid != null)
                    Grid.CurrentRow = value;
            }
        }

        public GridViewDataColumn CurrentColumn
        {
            get => Grid?.CurrentColumn;
            set
            {
                if (Grid != null)
                    Grid.CurrentColumn = value;
            }
        }

        public IReadOnlyList<GridViewRowInfo> SelectedRows => Grid != null ? Grid.SelectedRows : (IReadOnlyList<GridViewRowInfo>)new GridViewRowInfo[0];

        public bool AllowAddNewRow { get => allowAddNewRow; set { allowAddNewRow = value; Grid?.ApplyTemplateSettings(); } }

        public bool AllowDeleteRow { get => allowDeleteRow; set { allowDeleteRow = value; Grid?.ApplyTemplateSettings(); } }

        public bool ReadOnly { get => readOnly; set { readOnly = value; Grid?.ApplyTemplateSettings(); } }

        public bool AllowEditRow { get => allowEditRow; set { allowEditRow = value; Grid?.ApplyTemplateSettings(); } }

        public bool AllowRowResize { get => allowRowResize; set { allowRowResize = value; Grid?.ApplyTemplateSettings(); } }

        public bool MultiSelect { get => multiSelect; set { multiSelect = value; Grid?.ApplyTemplateSettings(); } }

        public bool ShowRowHeaderColumn { get => showRowHeaderColumn; set { showRowHeaderColumn = value; Grid?.ApplyTemplateSettings(); } }

        public bool EnableSorting { get => enableSorting; set { enableSorting = value; Grid?.ApplyTemplateSettings(); } }

        public bool EnableFiltering { get => enableFiltering; set { enableFiltering = value; Grid?.ApplyTemplateSettings(); } }

        public bool ShowFilteringRow { get => showFilteringRow; set { showFilteringRow = value; Grid?.ApplyTemplateSettings(); } }

        public bool EnableAlternatingRowColor { get => enableAlternatingRowColor; set { enableAlternatingRowColor = value; Grid?.ApplyTemplateSettings(); } }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get => autoSizeColumnsMode; set { autoSizeColumnsMode = value; Grid?.ApplyTemplateSettings(); } }

        public GridViewClipboardCopyMode ClipboardCopyMode { get => clipboardCopyMode; set { clipboardCopyMode = value; Grid?.ApplyTemplateSettings(); } }

        public GridViewSelectionMode SelectionMode { get; set; }

        public bool AllowCellContextMenu { get; set; } = true;

        public bool AllowColumnHeaderContextMenu { get; set; } = true;

        public bool EnableGrouping { get; set; } = true;

        public bool AllowDragToGroup { get; set; } = true;

        public bool AutoExpandGroups { get; set; }

        public bool ShowGroupedColumns { get; set; }

        public bool ShowHeaderCellButtons { get; set; }

        /// <summary>With custom sorting the program orders the data itself; the grid only reports the sort.</summary>
        public bool EnableCustomSorting { get; set; }

        /// <summary>With custom filtering the program filters the data itself; the grid only reports the filter.</summary>
        public bool EnableCustomFiltering { get; set; }

        public SystemRowPosition AddNewRowPosition { get; set; } = SystemRowPosition.Bottom;

        /// <summary>Sizes every shown column to its contents.</summary>
        public void BestFitColumns()
        {
            foreach (var c in Columns)
                c.BestFit();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal PropertyDescriptor FindProperty(string name)
        {
            if (itemProperties == null || string.IsNullOrEmpty(name))
                return null;
            return itemProperties.Find(name, false) ?? itemProperties.Find(name, true);
        }

        private static IList ResolveList(object source)
        {
            switch (source)
            {
                case null:
                    return null;
                case DataTable table:
                    return new DataView(table);
                case DataSet set:
                    return set.Tables.Count > 0 ? new DataView(set.Tables[0]) : null;
                case DataView view:
                    return view;
                case IListSource listSource:
                    try
                    {
                        return listSource.GetList();
                    }
                    catch (NotSupportedException)
                    {
                        return Materialize((IEnumerable)source);
                    }
                case IList list:
                    return list;
                case IEnumerable items:
                    return Materialize(items);
            }
            return new[] { source };
        }

        /// <summary>Copies a query into a List of its element type so it can be bound.</summary>
        private static IList Materialize(IEnumerable items)
        {
            var elementType = items.GetType().GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(i => i.GetGenericArguments()[0]).FirstOrDefault() ?? typeof(object);
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
            foreach (var item in items)
                list.Add(item);
            return list;
        }

        private void Bind()
        {
            if (boundList is IBindingList oldList)
                oldList.ListChanged -= OnBoundListChanged;
            boundList = ResolveList(dataSource);
            if (boundList is IBindingList newList)
                newList.ListChanged += OnBoundListChanged;
            itemProperties = boundList == null ? null : ListBindingHelper.GetListItemProperties(boundList);
            if (AutoGenerateColumns)
                GenerateColumns();
            if (Grid != null)
                Grid.BindList(boundList);
            else
            {
                ownRows.Clear();
                if (boundList != null)
                    foreach (var item in boundList)
                        ownRows.Add(new GridViewDataRowInfo(MasterViewInfo) { DataItem = item });
            }
        }

        /// <summary>Fields added to or taken from the bound data (e.g. by DataTable.Merge) add or drop their columns.</summary>
        private void OnBoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.PropertyDescriptorAdded && e.ListChangedType != ListChangedType.PropertyDescriptorDeleted && e.ListChangedType != ListChangedType.PropertyDescriptorChanged)
                return;
            itemProperties = ListBindingHelper.GetListItemProperties(boundList);
            if (AutoGenerateColumns)
                GenerateColumns();
            Grid?.SyncColumns();
        }

        /// <summary>Keeps columns of fields still present (with their settings) and adds one per new field.</summary>
        private void GenerateColumns()
        {
            foreach (var c in Columns.Where(c => c.IsAutoGenerated && FindProperty(c.BindingName) == null).ToList())
                Columns.Remove(c);
            if (itemProperties == null)
                return;
            foreach (PropertyDescriptor pd in itemProperties)
            {
                if (Columns.Any(c => string.Equals(c.BindingName, pd.Name, StringComparison.OrdinalIgnoreCase)))
                    continue;
                var type = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
                GridViewDataColumn column;
                if (type == typeof(bool))
                    column = new GridViewCheckBoxColumn();
                else if (type == typeof(DateTime))
                    column = new GridViewDateTimeColumn();
                else if (type == typeof(decimal) || type == typeof(double) || type == typeof(float) || type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
                    column = new GridViewDecimalColumn { DecimalPlaces = type == typeof(decimal) || type == typeof(double) || type == typeof(float) ? 2 : 0 };
                else if (typeof(Image).IsAssignableFrom(type) || type == typeof(byte[]))
                    column = new GridViewImageColumn();
                else
                    column = new GridViewTextBoxColumn();
                column.Name = pd.Name;
                column.FieldName = pd.Name;
                column.HeaderText = pd.DisplayName;
                column.DataType = type;
                column.IsAutoGenerated = true;
                Columns.Add(column);
            }
        }

        internal void OnColumnsChanged() => Grid?.SyncColumns();

        internal void OnColumnFieldChanged(GridViewDataColumn column) => Grid?.SyncColumns();

        internal IList<GridViewRowInfo> AllRows() => Grid != null ? Grid.AllRows() : ownRows;

        internal bool RowPassesFilter(GridViewRowInfo row)
        {
            foreach (var f in FilterDescriptors)
            {
                var column = Columns.FirstOrDefault(c => c.BindingName == f.PropertyName);
                if (column != null && !f.Matches(row.GetValue(column)))
                    return false;
            }
            return true;
        }

        internal void AddRow(GridViewRowInfo row)
        {
            if (Grid != null)
            {
                Grid.AddRow(row);
                return;
            }
            if (boundList != null)
                row.DataItem = AddToList(row);
            ownRows.Add(row);
        }

        /// <summary>Adds a bound item for the row's values to the bound list and returns it.</summary>
        internal object AddToList(GridViewRowInfo row)
        {
            if (boundList is DataView view)
            {
                var dataRow = view.Table.NewRow();
                foreach (var pair in row.PendingValues)
                {
                    var pd = FindProperty(((GridViewDataColumn)pair.Key).BindingName);
                    if (pd != null)
                        dataRow[pd.Name] = pair.Value ?? DBNull.Value;
                }
                view.Table.Rows.Add(dataRow);
                return dataRow;
            }
            var elementType = ListBindingHelper.GetListItemType(boundList);
            object item = boundList is IBindingList bl && bl.AllowNew ? bl.AddNew() : Activator.CreateInstance(elementType);
            foreach (var pair in row.PendingValues)
            {
                var pd = FindProperty(((GridViewDataColumn)pair.Key).BindingName);
                if (pd != null && !pd.IsReadOnly)
                    pd.SetValue(item, pair.Value);
            }
            if (!(boundList is IBindingList))
                boundList.Add(item);
            else if (item is IEditableObject editable)
                editable.EndEdit();
            return item;
        }

        internal bool RemoveFromList(object item)
        {
            if (item is DataRowView drv)
            {
                drv.Row.Table.Rows.Remove(drv.Row);
                return true;
            }
            if (boundList != null && boundList.Contains(item))
            {
                boundList.Remove(item);
                return true;
            }
            return false;
        }

        internal bool RemoveRow(GridViewRowInfo row)
        {
            if (row == null)
                return false;
            if (Grid != null)
                return Grid.RemoveRow(row);
            if (row.DataItem != null)
                RemoveFromList(row.DataItem);
            return ownRows.Remove(row);
        }

        internal void ClearRows()
        {
            if (Grid != null)
            {
                Grid.ClearRows();
                return;
            }
            foreach (var row in ownRows.ToList())
                RemoveRow(row);
        }

        /// <summary>A value typed into the filter row becomes the column's filter.</summary>
        internal void SetFilterValue(GridViewDataColumn column, object value)
        {
            if (value == null || value == DBNull.Value || value is string s && s.Length == 0)
            {
                column.FilterDescriptor = null;
                return;
            }
            var type = column.DataType;
            FilterDescriptor filter;
            if (type == typeof(string))
                filter = new FilterDescriptor(column.BindingName, FilterOperator.Contains, value);
            else if (type == typeof(DateTime))
                filter = new DateFilterDescriptor(column.BindingName, FilterOperator.IsEqualTo, Convert.ToDateTime(value)) { IgnoreTimePart = Convert.ToDateTime(value).TimeOfDay == TimeSpan.Zero };
            else
                filter = new FilterDescriptor(column.BindingName, FilterOperator.IsEqualTo, Convert.ChangeType(value, type));
            column.FilterDescriptor = filter;
        }
    }

    /// <summary>The top level template of a RadGridView.</summary>
    public class MasterGridViewTemplate : GridViewTemplate
    {
    }

    public class GridViewTemplateCollection : Collection<GridViewTemplate>
    {
        private readonly GridViewTemplate owner;

        internal GridViewTemplateCollection(GridViewTemplate owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, GridViewTemplate item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>Links a child template's rows to parent rows by matching column values.</summary>
    public class GridViewRelation
    {
        public GridViewRelation()
        {
        }

        public GridViewRelation(GridViewTemplate parentTemplate)
        {
            ParentTemplate = parentTemplate;
        }

        public GridViewRelation(GridViewTemplate parentTemplate, GridViewTemplate childTemplate)
        {
            ParentTemplate = parentTemplate;
            ChildTemplate = childTemplate;
        }

        public GridViewTemplate ParentTemplate { get; set; }

        public GridViewTemplate ChildTemplate { get; set; }

        public StringCollection ParentColumnNames { get; } = new StringCollection();

        public StringCollection ChildColumnNames { get; } = new StringCollection();
    }

    public class GridViewRelationCollection : Collection<GridViewRelation>
    {
    }
}
