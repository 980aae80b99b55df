/*
 * Extension methods for WinForms and Telerik controls and for sequences, plus ObjectShredder<T>,
 * which turns a sequence of objects into a DataTable through reflection. CopyToDataTable creates a
 * new shredder for each call. Shred puts primitives into a single "Value" column. For other types
 * it calls ExtendTable, which adds a column for each public field and property and records its
 * ordinal in _ordinalMap, and ShredObject then fills one row array per item through that map, so
 * ExtendTable must run before ShredObject.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using Telerik.WinControls.UI;

namespace selveLin
{
    public static class GenisletilebilirMethodlar
    {
        /// <summary>
        /// Walks the control tree depth first and yields each control's descendants before the
        /// control itself. A panel holding a button gives the button, then the panel.
        /// </summary>
        public static IEnumerable<Control> All(this Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                foreach (Control child in control.Controls.All())
                {
                    yield return child;
                }
                yield return control;
            }
        }
        /// <summary>
        /// Runs the action on the control's UI thread: through Invoke from a worker task, directly
        /// on the UI thread itself.
        /// </summary>
        public static void ArayuzdeCalistir(this Control control, Action islem)
        {
            // Invoke blocks the calling thread until the action has run on the UI thread.
            if (control.InvokeRequired)
                control.Invoke(islem);
            else
                islem();
        }
        /// <summary>
        /// DoubleBuffered is not public on the control, so it is set through reflection, looked up
        /// on the runtime type of dgv.
        /// </summary>
        public static void DoubleBuffered(this RadGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv,setting, null);
        }
        /// <summary>
        /// With no table and no options, a new table named after T is created and its rows are
        /// accepted as loaded.
        /// </summary>
        public static DataTable CopyToDataTable<T>(this IEnumerable<T> source)
        {
            return new ObjectShredder<T>().Shred(source, null, null);
        }
        public static DataTable CopyToDataTable<T>(this IEnumerable<T> source, DataTable table, LoadOption? options)
        {
            return new ObjectShredder<T>().Shred(source, table, options);
        }
        /// <summary>
        /// Joins the items' ToString values with commas and no spaces, so {3, 7, 9} gives "3,7,9".
        /// A null or empty sequence gives an empty string.
        /// </summary>
        public static string ToStringList<T>(this IEnumerable<T> IdList)
        {
            var IdListStr = string.Empty;
            if (IdList != null && IdList.Count() > 0)
            {
                foreach (var Id in IdList)
                {
                    if (string.IsNullOrEmpty(IdListStr))
                        IdListStr += Id.ToString();
                    else
                        IdListStr += "," + Id.ToString();
                }
            }
            return IdListStr;
        }
        /// <summary>
        /// Caches T's public fields and properties once, in the constructor, for use by
        /// ShredObject.
        /// </summary>
        public class ObjectShredder<T>
        {
            private FieldInfo[] _fi;
            private PropertyInfo[] _pi;
            /// <summary>
            /// Maps each member name to its column ordinal. ExtendTable fills it and ShredObject
            /// reads it, and because it lives as long as the shredder, a name is mapped only once.
            /// </summary>
            private Dictionary<string, int> _ordinalMap;
            private Type _type;

            public ObjectShredder()
            {
                _type = typeof(T);
                _fi = _type.GetFields();
                _pi = _type.GetProperties();
                _ordinalMap = new Dictionary<string, int>();
            }

            public DataTable Shred(IEnumerable<T> source, DataTable table, LoadOption? options)
            {
                // Primitive types such as int or bool go into a single "Value" column; string and
                // decimal are not primitive and take the member path below.
                if (typeof(T).IsPrimitive)
                {
                    return ShredPrimitive(source, table, options);
                }

                if (table == null)
                {
                    table = new DataTable(typeof(T).Name);
                }

                // now see if need to extend datatable base on the type T + build ordinal map
                table = ExtendTable(table, typeof(T));

                // BeginLoadData turns off notifications, index upkeep and constraints while rows
                // load, and EndLoadData turns them back on.
                table.BeginLoadData();
                using (IEnumerator<T> e = source.GetEnumerator())
                    while (e.MoveNext())
                    {
                        if (options != null)
                        {
                            // LoadDataRow updates a row whose primary key matches and otherwise
                            // adds a new one. Without options, the true flag accepts each row's
                            // changes.
                            table.LoadDataRow(ShredObject(table, e.Current), (LoadOption)options);
                        }
                        else
                        {
                            table.LoadDataRow(ShredObject(table, e.Current), true);
                        }
                    }
                table.EndLoadData();
                return table;
            }

            public DataTable ShredPrimitive(IEnumerable<T> source, DataTable table, LoadOption? options)
            {
                if (table == null)
                {
                    table = new DataTable(typeof(T).Name);
                }

                if (!table.Columns.Contains("Value"))
                {
                    table.Columns.Add("Value", typeof(T));
                }

                table.BeginLoadData();
                using (IEnumerator<T> e = source.GetEnumerator())
                    while (e.MoveNext())
                    {
                        // The array covers every column in the table, so columns other than
                        // "Value" get null in each new row.
                        object[] values = new object[table.Columns.Count];
                        values[table.Columns["Value"].Ordinal] = e.Current;

                        if (options != null)
                        {
                            table.LoadDataRow(values, (LoadOption)options);
                        }
                        else
                        {
                            table.LoadDataRow(values, true);
                        }
                    }
                table.EndLoadData();
                return table;
            }

            /// <summary>
            /// Reuses a same-named column if the table already has one, otherwise adds one.
            /// Nullable property types are unwrapped because a DataColumn cannot take
            /// Nullable&lt;T&gt;, while field types are used as they are.
            /// </summary>
            public DataTable ExtendTable(DataTable table, Type type)
            {
                // value field support
                FieldInfo[] fi = type.GetFields();
                foreach (FieldInfo f in fi)
                {
                    if (!_ordinalMap.ContainsKey(f.Name))
                    {
                        DataColumn dc = table.Columns.Contains(f.Name) ? table.Columns[f.Name] :
                        table.Columns.Add(f.Name, f.FieldType);
                        this._ordinalMap.Add(f.Name, dc.Ordinal);
                    }
                }

                // property support
                PropertyInfo[] pi = type.GetProperties();
                foreach (PropertyInfo p in pi)
                {
                    if (!_ordinalMap.ContainsKey(p.Name))
                    {
                        DataColumn dc = table.Columns.Contains(p.Name) ? table.Columns[p.Name] :
                        table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
                        this._ordinalMap.Add(p.Name, dc.Ordinal);
                    }
                }

                return table;
            }

            /// <summary>
            /// For an instance of a derived type, the table is first extended with that type's own
            /// members, and those members are read. The values array is sized after that, so any
            /// new columns are included.
            /// </summary>
            public object[] ShredObject(DataTable table, T instance)
            {
                FieldInfo[] fi = _fi;
                PropertyInfo[] pi = _pi;

                if (instance.GetType() != typeof(T))
                {
                    ExtendTable(table, instance.GetType());
                    fi = instance.GetType().GetFields();
                    pi = instance.GetType().GetProperties();
                }

                Object[] values = new object[table.Columns.Count];
                foreach (FieldInfo f in fi)
                {
                    values[_ordinalMap[f.Name]] = f.GetValue(instance);
                }

                foreach (PropertyInfo p in pi)
                {
                    // Indexed properties are skipped because GetValue with no index arguments
                    // cannot read them.
                    if (p.GetIndexParameters().Length == 0)
                        values[_ordinalMap[p.Name]] = p.GetValue(instance, null);
                }
                return values;
            }
        }
    }
}
