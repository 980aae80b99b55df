// Stand-in for Telerik UI for WinForms: the filter and sort descriptors (Telerik.WinControls.Data)
// that RadGridView keeps and selveLin reads. Expressions use the DataColumn expression syntax.
// Written from selveLin's callers only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Telerik.WinControls.Data
{
    /// <summary>
    /// This stub has only these operators, while Telerik's FilterOperator also has others, such as
    /// EndsWith, NotContains, IsNull and IsNotNull.
    /// </summary>
    public enum FilterOperator
    {
        None,
        Contains,
        StartsWith,
        IsEqualTo,
        IsNotEqualTo,
        IsLessThan,
        IsLessThanOrEqualTo,
        IsGreaterThan,
        IsGreaterThanOrEqualTo,
    }

    public class FilterDescriptor
    {
        public FilterDescriptor()
        {
        }

        public FilterDescriptor(string propertyName, FilterOperator filterOperator, object value)
        {
            PropertyName = propertyName;
            Operator = filterOperator;
            Value = value;
        }

        public string PropertyName { get; set; }

        public FilterOperator Operator { get; set; }

        public object Value { get; set; }

        /// <summary>The filter as a DataColumn expression, e.g. "[Adi] LIKE '%abc%'" or "([Tarih] >= #12/09/2021 00:00:00#)".</summary>
        public virtual string Expression
        {
            get
            {
                if (Operator == FilterOperator.None || Value == null || Value == DBNull.Value)
                    return string.Empty;
                string name = "[" + PropertyName + "]";
                switch (Operator)
                {
                    case FilterOperator.Contains:
                        return name + " LIKE '%" + Escape(Convert.ToString(Value, CultureInfo.InvariantCulture)) + "%'";
                    case FilterOperator.StartsWith:
                        return name + " LIKE '" + Escape(Convert.ToString(Value, CultureInfo.InvariantCulture)) + "%'";
                    case FilterOperator.IsEqualTo:
                        return name + " = " + Literal(Value);
                    case FilterOperator.IsNotEqualTo:
                        return name + " <> " + Literal(Value);
                    case FilterOperator.IsLessThan:
                        return name + " < " + Literal(Value);
                    case FilterOperator.IsLessThanOrEqualTo:
                        return name + " <= " + Literal(Value);
                    case FilterOperator.IsGreaterThan:
                        return name + " > " + Literal(Value);
                    case FilterOperator.IsGreaterThanOrEqualTo:
                        return name + " >= " + Literal(Value);
                }
                return string.Empty;
            }
        }

        internal static string Escape(string s) => s.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");

        internal static string Literal(object value)
        {
            switch (value)
            {
                case DateTime d:
                    return "#" + d.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                case bool b:
                    return b ? "True" : "False";
                case string s:
                    return "'" + s.Replace("'", "''") + "'";
                case IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
            }
            return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
        }

        /// <summary>Tests one cell value, for lists that are not filtered through a DataView.</summary>
        internal virtual bool Matches(object cellValue)
        {
            if (Operator == FilterOperator.None || Value == null || Value == DBNull.Value)
                return true;
            if (Operator == FilterOperator.Contains || Operator == FilterOperator.StartsWith)
            {
                string text = Convert.ToString(cellValue, CultureInfo.CurrentCulture) ?? string.Empty;
                string part = Convert.ToString(Value, CultureInfo.CurrentCulture);
                return Operator == FilterOperator.Contains
                    ? text.IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0
                    : text.StartsWith(part, StringComparison.CurrentCultureIgnoreCase);
            }
            if (cellValue == null || cellValue == DBNull.Value)
                return Operator == FilterOperator.IsNotEqualTo;
            int cmp;
            try
            {
                cmp = System.Collections.Comparer.DefaultInvariant.Compare(cellValue, Convert.ChangeType(Value, cellValue.GetType(), CultureInfo.CurrentCulture));
            }
            catch (Exception)
            {
                cmp = string.Compare(Convert.ToString(cellValue), Convert.ToString(Value), StringComparison.CurrentCultureIgnoreCase);
            }
            switch (Operator)
            {
                case FilterOperator.IsEqualTo: return cmp == 0;
                case FilterOperator.IsNotEqualTo: return cmp != 0;
                case FilterOperator.IsLessThan: return cmp < 0;
                case FilterOperator.IsLessThanOrEqualTo: return cmp <= 0;
                case FilterOperator.IsGreaterThan: return cmp > 0;
                case FilterOperator.IsGreaterThanOrEqualTo: return cmp >= 0;
            }
            return true;
        }
    }

    /// <summary>A filter on a date column; with IgnoreTimePart only the day is compared.</summary>
    public class DateFilterDescriptor : FilterDescriptor
    {
        public DateFilterDescriptor()
        {
        }

        public DateFilterDescriptor(string propertyName, FilterOperator filterOperator, DateTime? value)
            : base(propertyName, filterOperator, value)
        {
        }

        public bool IgnoreTimePart { get; set; }

        public override string Expression
        {
            get
            {
                if (!IgnoreTimePart || !(Value is DateTime d) || Operator != FilterOperator.IsEqualTo && Operator != FilterOperator.IsNotEqualTo)
                    return base.Expression;
                string name = "[" + PropertyName + "]";
                string range = "(" + name + " >= " + Literal(d.Date) + " AND " + name + " < " + Literal(d.Date.AddDays(1)) + ")";
                return Operator == FilterOperator.IsEqualTo ? range : "NOT " + range;
            }
        }

        internal override bool Matches(object cellValue)
        {
            if (IgnoreTimePart && Value is DateTime d && cellValue is DateTime c)
            {
                if (Operator == FilterOperator.IsEqualTo)
                    return c.Date == d.Date;
                if (Operator == FilterOperator.IsNotEqualTo)
                    return c.Date != d.Date;
            }
            return base.Matches(cellValue);
        }
    }

    /// <summary>
    /// Telerik's composite descriptor has a LogicalOperator that chooses AND or OR, and a
    /// NotOperator; this stub has neither and always joins its child filters with AND, both in
    /// Expression and in Matches.
    /// </summary>
    public class CompositeFilterDescriptor : FilterDescriptor
    {
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        public override string Expression => FilterDescriptors.Expression;

        internal override bool Matches(object cellValue) => FilterDescriptors.All(f => f.Matches(cellValue));
    }

    public class FilterDescriptorCollection : ObservableCollection<FilterDescriptor>
    {
        /// <summary>All filters joined with AND.</summary>
        public string Expression => string.Join(" AND ", this.Select(f => f.Expression).Where(x => x.Length > 0));
    }

    public class SortDescriptor
    {
        public SortDescriptor()
        {
        }

        public SortDescriptor(string propertyName, ListSortDirection direction)
        {
            PropertyName = propertyName;
            Direction = direction;
        }

        public string PropertyName { get; set; }

        public ListSortDirection Direction { get; set; }
    }

    public class SortDescriptorCollection : ObservableCollection<SortDescriptor>
    {
    }
}
