using System;
using System.Data;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    /// <summary>
    /// Conversions the forms call on values taken from controls (SelectedValue, Tag, item values).
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// The value as T: itself when it already is one, otherwise converted with
        /// Convert.ChangeType (null gives default).
        /// </summary>
        public static T To<T>(this object value)
        {
            if (value == null || value is DBNull)
                return default(T);
            if (value is T)
                return (T)value;
            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// The table's row that the grid's current row shows, or null when the grid shows no row
        /// of this table.
        /// </summary>
        public static DataRow GetCurrentRow(this DataTable table, RadGridView grid)
        {
            if (grid == null || grid.CurrentRow == null)
                return null;
            DataRowView rowView = grid.CurrentRow.DataBoundItem as DataRowView;
            if (rowView == null || rowView.Row.Table != table)
                return null;
            return rowView.Row;
        }
    }
}
