// A stand-in for SQL Server: the xml type's nodes() and value() methods, as the program's procedures use them.
using System.Xml.Linq;
using System.Xml.XPath;

namespace SqlServerStandIn;

sealed partial class Engine
{
    int xmlTables;

    /// <summary>
    /// FROM @x.nodes('/A/B') AS T(U) becomes FROM a temporary table of the matching nodes, and
    /// U.value('(C)[1]', 'type') / @x.value(...) become __xvalue(node, path, type).
    /// </summary>
    List<Token> XmlMethods(List<Token> t, Scope scope)
    {
        if (!t.Any(x => x.Is("nodes") || x.Is("value"))) return t;
        t = new List<Token>(t);
        var columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 9 < t.Count; i++)
        {
            if (!(t[i].Kind == Tk.Var && t[i + 1].IsOp(".") && t[i + 2].Is("nodes") && t[i + 3].IsOp("(") && t[i + 4].Kind == Tk.Str && t[i + 5].IsOp(")"))) continue;
            int j = i + 6;
            if (t[j].Is("AS")) j++;
            string alias = t[j].Text;
            if (!(t[j + 1].IsOp("(") && t[j + 2].IsName && t[j + 3].IsOp(")"))) continue;
            string col = t[j + 2].Text;
            if (!scope.Vars.TryGetValue(t[i].Text, out var v)) throw new SqlError(137, "Must declare the scalar variable \"" + t[i].Text + "\".");
            string table = "__xn_" + (++xmlTables);
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"CREATE TEMP TABLE IF NOT EXISTS \"{table}\"(node TEXT); DELETE FROM \"{table}\";";
                cmd.ExecuteNonQuery();
                if (v.Value != null)
                {
                    var doc = Strip(XDocument.Parse(Convert.ToString(v.Value)));
                    cmd.CommandText = $"INSERT INTO \"{table}\"(node) VALUES (@n)";
                    var p = cmd.Parameters.Add("@n", Microsoft.Data.Sqlite.SqliteType.Text);
                    foreach (var n in doc.XPathSelectElements(t[i + 4].Text)) { p.Value = n.ToString(); cmd.ExecuteNonQuery(); }
                }
            }
            columns[col] = alias;
            t.RemoveRange(i, j + 4 - i);
            t.InsertRange(i, new[] { new Token(Tk.Quoted, table), new Token(Tk.Word, "AS"), new Token(Tk.Quoted, alias) });
        }
        for (int i = 0; i + 3 < t.Count; i++)
        {
            // [T.]U.value(  or  @x.value(
            if (!(t[i + 1].IsOp(".") && t[i + 2].Is("value") && t[i + 3].IsOp("("))) continue;
            var target = t[i];
            List<Token> node;
            int from = i;
            if (target.Kind == Tk.Var) node = new List<Token> { target };
            else if (target.IsName && columns.TryGetValue(target.Text, out var al))
            {
                if (i >= 2 && t[i - 1].IsOp(".") && t[i - 2].IsName) from = i - 2;
                node = new List<Token> { new Token(Tk.Quoted, al), new Token(Tk.Op, "."), new Token(Tk.Word, "node") };
            }
            else continue;
            var rep = new List<Token> { new Token(Tk.Word, "__xvalue"), new Token(Tk.Op, "(") };
            rep.AddRange(node); rep.Add(new Token(Tk.Op, ","));
            t.RemoveRange(from, i + 4 - from);
            t.InsertRange(from, rep);
            i = from + rep.Count - 1;
        }
        return t;
    }

    public static XDocument Strip(XDocument d)
    {
        foreach (var e in d.Descendants())
        {
            // Namespaces are dropped from every element and attribute name, so a path without a
            // prefix matches namespaced nodes; SQL Server's xml methods match such nodes only when
            // the query declares their namespace.
            e.Name = e.Name.LocalName;
            e.ReplaceAttributes(e.Attributes().Where(a => !a.IsNamespaceDeclaration).Select(a => new XAttribute(a.Name.LocalName, a.Value)));
        }
        return d;
    }

    public static object XValue(string xml, string path, string type)
    {
        if (xml == null) return null;
        XNode root;
        var trimmed = xml.TrimStart();
        root = trimmed.StartsWith("<?xml") ? Strip(XDocument.Parse(xml)) : Strip(new XDocument(XElement.Parse(xml))).Root;
        var r = root.XPathEvaluate(path);
        string s = null;
        if (r is IEnumerable<object> seq)
        {
            var first = seq.FirstOrDefault();
            s = first switch { XElement e => e.Value, XAttribute a => a.Value, XText tx => tx.Value, null => null, _ => first.ToString() };
        }
        else s = Convert.ToString(r, Values.Inv);
        if (s == null) return null;
        var ct = ColType.FromDecl(type);
        if (ct == null) return s;
        switch (ct.Type)
        {
            case SqlType.NVarChar: case SqlType.Xml: case SqlType.Guid: return s;
            case SqlType.DateTime: return Values.TryDate(s, out var d) ? Values.DateText(d) : s;
            case SqlType.Date: return Values.TryDate(s, out var dd) ? Values.DateText(dd.Date) : s;
            // Text other than 1 or true gives bit 0, so 'abc' becomes 0, and the next lines hand
            // back unparseable numbers as text; SQL Server raises a conversion error for such
            // values.
            case SqlType.Bit: return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : 0L;
            case SqlType.Int: case SqlType.BigInt: case SqlType.SmallInt: case SqlType.TinyInt: return long.TryParse(s.Trim(), out var l) ? l : s;
            default: return double.TryParse(s.Trim(), System.Globalization.NumberStyles.Float, Values.Inv, out var x) ? x : s;
        }
    }
}
