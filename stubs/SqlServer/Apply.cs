// A stand-in for SQL Server: CROSS/OUTER APPLY over one table (as Entity Framework writes them) turned into joins SQLite runs.
namespace SqlServerStandIn;

/// <summary>
/// SQL Server runs APPLY over any subquery, but here only a SELECT of plain columns from one table,
/// or from a derived SELECT over one table that gets flattened, is rewritten. The join is keyed on
/// SQLite's rowid, and each later alias.output reference is renamed to its source column.
/// </summary>
static class Apply
{
    /// <summary>
    /// OUTER APPLY (SELECT TOP (1) b.X AS C1 FROM B AS b WHERE corr ORDER BY o) AS L  becomes
    /// LEFT JOIN B AS L ON L.rowid = (SELECT TOP (1) b.rowid FROM B AS b WHERE corr ORDER BY o),
    /// and L.C1 elsewhere becomes L.X. Without TOP the join takes every matching row (rowid IN ...).
    /// CROSS APPLY becomes an inner join. Other shapes are left as they are.
    /// </summary>
    public static List<Token> Rewrite(List<Token> t)
    {
        if (!t.Any(x => x.Is("APPLY"))) return t;
        t = new List<Token>(t);
        var renames = new List<(string alias, Dictionary<string, string> map)>();
        for (int i = 0; i + 3 < t.Count; i++)
        {
            if (!((t[i].Is("OUTER") || t[i].Is("CROSS")) && t[i + 1].Is("APPLY") && t[i + 2].IsOp("("))) continue;
            int close = Close(t, i + 2);
            int k = close + 1;
            if (k < t.Count && t[k].Is("AS")) k++;
            if (k >= t.Count || !t[k].IsName) continue;
            string alias = t[k].Text;
            var sub = t.GetRange(i + 3, close - i - 3);
            var built = Build(sub, alias, t[i].Is("OUTER"), out var map);
            if (built == null) continue;
            t.RemoveRange(i, k - i + 1);
            t.InsertRange(i, built);
            renames.Add((alias, map));
            i += built.Count - 1;
        }
        foreach (var (alias, map) in renames)
            for (int i = 0; i + 2 < t.Count; i++)
                if (t[i].IsName && t[i].Text.Equals(alias, StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp(".") && t[i + 2].IsName
                    && map.TryGetValue(t[i + 2].Text, out var col))
                    t[i + 2] = new Token(Tk.Quoted, col);
        return t;
    }

    static int Close(List<Token> t, int open)
    {
        int d = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) { d--; if (d == 0) return i; }
        }
        return t.Count - 1;
    }

    sealed class Select
    {
        public List<Token> Top = new();
        public Dictionary<string, string> Items = new(StringComparer.OrdinalIgnoreCase); // output name -> column of the source
        public List<Token> Table;     // base table name tokens, or null for a derived table
        public Select Derived;
        public string Alias;
        public List<Token> Where = new(), Order = new();
    }

    /// <summary>SELECT [TOP n] [a.]col [AS n], ... FROM (Table | (SELECT ...)) [AS] a [WHERE ...] [ORDER BY ...].</summary>
    static Select Parse(List<Token> s)
    {
        var r = new Select();
        if (s.Count < 4 || !s[0].Is("SELECT")) return null;
        int i = 1;
        if (s[i].Is("TOP"))
        {
            int st = i;
            i++;
            if (s[i].IsOp("(")) i = Close(s, i) + 1; else i++;
            r.Top = s.GetRange(st, i - st);
        }
        int from = -1, where = -1, order = -1, d = 0;
        for (int j = i; j < s.Count; j++)
        {
            if (s[j].IsOp("(")) d++;
            else if (s[j].IsOp(")")) d--;
            else if (d == 0 && s[j].Is("FROM") && from < 0) from = j;
            else if (d == 0 && s[j].Is("WHERE") && from >= 0 && where < 0) where = j;
            else if (d == 0 && s[j].Is("ORDER") && from >= 0 && order < 0) order = j;
        }
        if (from < 0) return null;
        int tableEnd = where >= 0 ? where : order >= 0 ? order : s.Count;
        var table = s.GetRange(from + 1, tableEnd - from - 1);
        int p = 0;
        if (table.Count > 0 && table[0].IsOp("("))
        {
            int c = Close(table, 0);
            r.Derived = Parse(table.GetRange(1, c - 1));
            // A derived table with its own TOP is refused, since flattening it into the join would
            // lose its row limit.
            if (r.Derived == null || r.Derived.Top.Count > 0) return null;
            p = c + 1;
        }
        else
        {
            if (p >= table.Count || !table[p].IsName) return null;
            r.Table = new List<Token> { table[p++] };
            while (p + 1 < table.Count && table[p].IsOp(".") && table[p + 1].IsName) { r.Table.Add(table[p]); r.Table.Add(table[p + 1]); p += 2; }
            r.Alias = r.Table[^1].Text;
        }
        if (p < table.Count && table[p].Is("AS")) p++;
        if (p < table.Count && table[p].IsName) r.Alias = table[p++].Text;
        if (p != table.Count || r.Alias == null) return null;
        if (where >= 0) r.Where = s.GetRange(where + 1, (order >= 0 ? order : s.Count) - where - 1);
        if (order >= 0) r.Order = s.GetRange(order, s.Count - order);
        var w = Wrap(s.GetRange(i, from - i));
        foreach (var (a, b) in Rewriter.SplitArgs(w, 0, w.Count - 1))
        {
            var it = w.GetRange(a, b - a);
            int q = 0;
            // A qualified column must use the FROM alias; an expression or another alias makes
            // Parse return null, leaving the APPLY unrewritten.
            if (it.Count >= 3 && it[1].IsOp(".")) { if (!it[0].Text.Equals(r.Alias, StringComparison.OrdinalIgnoreCase)) return null; q = 2; }
            if (q >= it.Count || !it[q].IsName) return null;
            string col = it[q].Text, name = col; q++;
            if (q < it.Count && it[q].Is("AS")) q++;
            if (q < it.Count && it[q].IsName) { name = it[q].Text; q++; }
            if (q != it.Count) return null;
            // Through a flattened derived table, names map back to the base column: inner X AS Y
            // with outer Y AS Z maps Z to X.
            if (r.Derived != null) { if (!r.Derived.Items.TryGetValue(col, out var baseCol)) return null; col = baseCol; }
            r.Items[name] = col;
        }
        return r;
    }

    static List<Token> Build(List<Token> s, string alias, bool outer, out Dictionary<string, string> map)
    {
        map = null;
        var sel = Parse(s);
        if (sel == null) return null;
        map = sel.Items;
        // a derived table is flattened: its columns, alias and WHERE stand in for the outer ones
        List<Token> tableName; string inner; var where = new List<Token>(); var order = sel.Order;
        if (sel.Derived != null)
        {
            var dsel = sel.Derived;
            tableName = dsel.Table; inner = dsel.Alias;
            if (tableName == null) return null;
            where.AddRange(dsel.Where);
            var outerWhere = Rename(sel.Where, sel.Alias, inner, dsel.Items);
            if (outerWhere.Count > 0) { if (where.Count > 0) where.Add(new Token(Tk.Word, "AND")); where.Add(new Token(Tk.Op, "(")); where.AddRange(outerWhere); where.Add(new Token(Tk.Op, ")")); }
            order = Rename(order, sel.Alias, inner, dsel.Items);
        }
        else { tableName = sel.Table; inner = sel.Alias; where = sel.Where; }
        var res = new List<Token> { new Token(Tk.Word, outer ? "LEFT" : "INNER"), new Token(Tk.Word, "JOIN") };
        res.AddRange(tableName);
        res.Add(new Token(Tk.Word, "AS")); res.Add(new Token(Tk.Quoted, alias));
        res.Add(new Token(Tk.Word, "ON"));
        res.Add(new Token(Tk.Quoted, alias)); res.Add(new Token(Tk.Op, ".")); res.Add(new Token(Tk.Word, "rowid"));
        // With TOP the join is rowid = (SELECT TOP ...), matching at most one row; without it,
        // rowid IN (...) joins every match.
        res.Add(sel.Top.Count > 0 ? new Token(Tk.Op, "=") : new Token(Tk.Word, "IN"));
        res.Add(new Token(Tk.Op, "("));
        res.Add(new Token(Tk.Word, "SELECT"));
        res.AddRange(sel.Top);
        res.Add(new Token(Tk.Quoted, inner)); res.Add(new Token(Tk.Op, ".")); res.Add(new Token(Tk.Word, "rowid"));
        res.Add(new Token(Tk.Word, "FROM"));
        res.AddRange(tableName);
        res.Add(new Token(Tk.Word, "AS")); res.Add(new Token(Tk.Quoted, inner));
        if (where.Count > 0) { res.Add(new Token(Tk.Word, "WHERE")); res.AddRange(where); }
        res.AddRange(order);
        res.Add(new Token(Tk.Op, ")"));
        return res;
    }

    /// <summary>alias.name becomes inner.column for the columns of a flattened derived table.</summary>
    static List<Token> Rename(List<Token> t, string alias, string inner, Dictionary<string, string> items)
    {
        var r = new List<Token>(t);
        for (int i = 0; i + 2 < r.Count; i++)
            if (r[i].IsName && r[i].Text.Equals(alias, StringComparison.OrdinalIgnoreCase) && r[i + 1].IsOp(".") && r[i + 2].IsName && items.TryGetValue(r[i + 2].Text, out var col))
            {
                r[i] = new Token(Tk.Quoted, inner);
                r[i + 2] = new Token(Tk.Quoted, col);
            }
        return r;
    }

    static List<Token> Wrap(List<Token> t)
    {
        var r = new List<Token> { new Token(Tk.Op, "(") };
        r.AddRange(t); r.Add(new Token(Tk.Op, ")"));
        return r;
    }
}
