// A stand-in for SQL Server: works out the T-SQL types of computed result columns (CAST, COUNT, GETDATE, variables, aggregates).
namespace SqlServerStandIn;

static class Hints
{
    sealed class Item { public string Alias; public List<Token> Expr; public bool TopLevel; }

    public static (Dictionary<string, ColType>, List<ColType>) Analyse(List<Token> t, Scope scope, Engine e)
    {
        var items = new List<Item>();
        bool first = true;
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("SELECT")) continue;
            items.AddRange(Items(t, i, first && IsTopLevel(t, i)));
            first = false;
        }
        var tables = TableMap(t);
        var map = new Dictionary<string, ColType>(StringComparer.OrdinalIgnoreCase);
        for (int pass = 0; pass < 3; pass++)
            foreach (var it in items)
            {
                if (it.Alias == null || map.ContainsKey(it.Alias)) continue;
                var ty = TypeOf(it.Expr, scope, e, tables, map);
                if (ty != null) map[it.Alias] = ty;
            }
        var pos = new List<ColType>();
        foreach (var it in items.Where(x => x.TopLevel))
        {
            // * and alias.* stand for the columns of the tables in FROM, in order
            if (it.Expr.Count > 0 && it.Expr[^1].IsOp("*") && (it.Expr.Count == 1 || (it.Expr.Count == 3 && it.Expr[1].IsOp("."))))
            {
                var names = it.Expr.Count == 1 ? FromOrder(t) : new List<string> { tables.TryGetValue(it.Expr[0].Text, out var tb) ? tb : null };
                foreach (var n in names)
                {
                    var cols = n == null ? null : e.TableColumns(n);
                    if (cols == null || cols.Count == 0) return (map, pos);
                    pos.AddRange(cols.Select(ColType.FromDecl));
                }
                continue;
            }
            pos.Add(TypeOf(it.Expr, scope, e, tables, map));
        }
        return (map, pos);
    }

    /// <summary>The tables of the outermost FROM, in order; null for a derived table.</summary>
    static List<string> FromOrder(List<Token> t)
    {
        var res = new List<string>();
        int d = 0;
        for (int i = 0; i < t.Count - 1; i++)
        {
            if (t[i].IsOp("(")) { d++; continue; }
            if (t[i].IsOp(")")) { d--; continue; }
            if (d != 0 || !(t[i].Is("FROM") || t[i].Is("JOIN"))) continue;
            int j = i + 1;
            if (t[j].IsOp("(")) { res.Add(null); continue; }
            while (j + 2 < t.Count && t[j + 1].IsOp(".")) j += 2;
            res.Add(t[j].Text);
        }
        return res;
    }

    static bool IsTopLevel(List<Token> t, int at)
    {
        int d = 0;
        for (int i = 0; i < at; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--; }
        return d == 0;
    }

    static List<Item> Items(List<Token> t, int selectAt, bool top)
    {
        var res = new List<Item>();
        int i = selectAt + 1;
        if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
        if (i < t.Count && t[i].Is("TOP"))
        {
            i++;
            if (i < t.Count && t[i].IsOp("(")) i = Close(t, i) + 1; else i++;
            if (i < t.Count && t[i].Is("PERCENT")) i++;
        }
        int start = i, d = 0;
        for (; i <= t.Count; i++)
        {
            bool end = i == t.Count;
            if (!end)
            {
                var x = t[i];
                if (x.IsOp("(")) { d++; continue; }
                if (x.IsOp(")")) { if (d == 0) end = true; else { d--; continue; } }
                else if (d == 0 && (x.Is("FROM") || x.Is("INTO") || x.Is("WHERE") || x.Is("UNION") || x.Is("EXCEPT") || x.Is("INTERSECT") || x.Is("ORDER") || x.Is("GROUP") || x.IsOp(";") || x.Is("HAVING"))) end = true;
                else if (d == 0 && x.Kind == Tk.Word && (x.Is("SELECT") || x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE") || x.Is("SET") || x.Is("DECLARE") || x.Is("IF") || x.Is("EXEC"))) end = true;
            }
            if (end || (d == 0 && t[i].IsOp(",")))
            {
                if (i > start) res.Add(MakeItem(t.GetRange(start, i - start), top));
                start = i + 1;
                if (end) break;
            }
        }
        return res;
    }

    static Item MakeItem(List<Token> x, bool top)
    {
        var it = new Item { TopLevel = top, Expr = x };
        int n = x.Count;
        if (n >= 3 && x[n - 2].Is("AS") && (x[n - 1].IsName || x[n - 1].Kind == Tk.Str)) { it.Alias = x[n - 1].Text; it.Expr = x.Take(n - 2).ToList(); }
        else if (n >= 3 && x[0].IsName && x[1].IsOp("=")) { it.Alias = x[0].Text; it.Expr = x.Skip(2).ToList(); }
        else if (n >= 2 && x[n - 1].IsName && !x[n - 2].IsOp(".") && !x[n - 1].Is("END") && (x[n - 2].IsOp(")") || x[n - 2].IsName || x[n - 2].Kind == Tk.Str || x[n - 2].Kind == Tk.Num)) { it.Alias = x[n - 1].Text; it.Expr = x.Take(n - 1).ToList(); }
        else if (n >= 1 && x[n - 1].IsName) it.Alias = x[n - 1].Text;
        return it;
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

    static Dictionary<string, string> TableMap(List<Token> t)
    {
        var m = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < t.Count - 1; i++)
        {
            if (!(t[i].Is("FROM") || t[i].Is("JOIN") || t[i].Is("UPDATE") || t[i].Is("INTO") || (t[i].IsOp(",") && m.Count > 0))) continue;
            int j = i + 1;
            if (!t[j].IsName) continue;
            while (j + 2 < t.Count && t[j + 1].IsOp(".") && t[j + 2].IsName) j += 2;
            if (j + 1 < t.Count && t[j + 1].IsOp(".") ) { j++; while (j + 1 < t.Count && t[j].IsOp(".")) j++; }
            string table = t[j].Text;
            m[table] = table;
            int k = j + 1;
            if (k < t.Count && t[k].Is("AS")) k++;
            if (k < t.Count && t[k].IsName && !IsKeyword(t[k])) m[t[k].Text] = table;
        }
        return m;
    }

    static bool IsKeyword(Token x) => x.Kind == Tk.Word && (x.Is("WHERE") || x.Is("INNER") || x.Is("LEFT") || x.Is("RIGHT") || x.Is("JOIN") || x.Is("ON") || x.Is("ORDER") || x.Is("GROUP") || x.Is("WITH") || x.Is("OUTER") || x.Is("CROSS") || x.Is("UNION") || x.Is("SET") || x.Is("VALUES") || x.Is("SELECT") || x.Is("FULL") || x.Is("HAVING") || x.Is("EXCEPT"));

    static int Rank(ColType t) => t.Type switch
    {
        SqlType.Bit => 0, SqlType.TinyInt => 1, SqlType.SmallInt => 2, SqlType.Int => 3, SqlType.BigInt => 4,
        SqlType.Money => 5, SqlType.Decimal => 6, SqlType.Float => 7, SqlType.DateTime => 8, _ => 3
    };

    static ColType TypeOf(List<Token> x, Scope scope, Engine e, Dictionary<string, string> tables, Dictionary<string, ColType> map)
    {
        if (x.Count == 0) return null;
        while (x.Count >= 2 && x[0].IsOp("(") && Close(x, 0) == x.Count - 1) x = x.GetRange(1, x.Count - 2);
        if (x.Count == 0) return null;
        var h = x[0];
        bool call = x.Count > 1 && x[1].IsOp("(") && Close(x, 1) == x.Count - 1;
        if (call && h.Kind == Tk.Word)
        {
            switch (h.Upper)
            {
                case "CAST": case "TRY_CAST":
                    {
                        int d = 0;
                        for (int i = 1; i < x.Count; i++)
                        {
                            if (x[i].IsOp("(")) d++; else if (x[i].IsOp(")")) d--;
                            else if (d == 1 && x[i].Is("AS")) return ColType.FromDecl(Token.Join(x.GetRange(i + 1, x.Count - i - 2)));
                        }
                        return null;
                    }
                case "CONVERT": case "TRY_CONVERT":
                    {
                        var args = Rewriter.SplitArgs(x, 1, x.Count - 1);
                        return ColType.FromDecl(Token.Join(x.GetRange(args[0].Item1, args[0].Item2 - args[0].Item1)));
                    }
                case "COUNT": return new ColType(SqlType.Int);
                case "COUNT_BIG": case "ROW_NUMBER": case "RANK": case "DENSE_RANK": return new ColType(SqlType.BigInt);
                // DATEADD is always typed datetime here, while SQL Server returns the type of its
                // date argument, so a date stays a date.
                case "GETDATE": case "GETUTCDATE": case "SYSDATETIME": case "DATEADD": case "SYSUTCDATETIME": return new ColType(SqlType.DateTime);
                case "EOMONTH": return new ColType(SqlType.Date);
                case "DATEDIFF": case "LEN": case "CHARINDEX": case "DATEPART": case "YEAR": case "MONTH": case "DAY": case "DATALENGTH": case "DB_ID": case "OBJECT_ID": case "ISNUMERIC": case "PATINDEX":
                    return new ColType(SqlType.Int);
                case "SCOPE_IDENTITY": case "IDENT_CURRENT": return new ColType(SqlType.Decimal, 38, 0);
                case "NEWID": return new ColType(SqlType.Guid);
                case "DB_NAME": case "LEFT": case "RIGHT": case "SUBSTRING": case "REPLACE": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "DATENAME": case "USER_NAME": case "SUSER_SNAME": case "HOST_NAME": case "REPLICATE": case "STUFF": case "REVERSE": case "STR": case "SPACE":
                    return new ColType(SqlType.NVarChar);
                case "SERVERPROPERTY":
                    return x.Count > 2 && x[2].Kind == Tk.Str && x[2].Text.Equals("EngineEdition", StringComparison.OrdinalIgnoreCase) ? new ColType(SqlType.Int) : new ColType(SqlType.NVarChar);
                // The first argument with a known type decides the type here, as SQL Server does
                // for ISNULL, while SQL Server gives COALESCE the highest-precedence type among
                // all its arguments.
                case "ISNULL": case "COALESCE": case "IFNULL": case "NULLIF": case "MIN": case "MAX": case "SUM": case "AVG": case "ABS": case "ROUND": case "FLOOR": case "CEILING":
                    {
                        var args = Rewriter.SplitArgs(x, 1, x.Count - 1);
                        foreach (var (s, en) in args)
                        {
                            var a = x.GetRange(s, en - s);
                            if (a.Count > 0 && a[0].Is("DISTINCT")) a = a.Skip(1).ToList();
                            var ty = TypeOf(a, scope, e, tables, map);
                            if (ty != null)
                            {
                                if (h.Is("SUM") && ty.Type == SqlType.Decimal) return new ColType(SqlType.Decimal, 38, ty.Scale);
                                if ((h.Is("SUM") || h.Is("AVG")) && (ty.Type == SqlType.TinyInt || ty.Type == SqlType.SmallInt || ty.Type == SqlType.Bit)) return new ColType(SqlType.Int);
                                return ty;
                            }
                            if (!(h.Is("ISNULL") || h.Is("COALESCE") || h.Is("IFNULL"))) break;
                        }
                        return null;
                    }
            }
        }
        // a + b, a * b ...: strings join, otherwise the widest number
        var ops = new List<int>();
        for (int i = 1, d = 0, cd = 0; i < x.Count; i++)
        {
            if (x[i].IsOp("(")) d++; else if (x[i].IsOp(")")) d--;
            else if (d == 0 && x[i].Is("CASE")) cd++; else if (d == 0 && x[i].Is("END")) cd--;
            else if (d == 0 && cd == 0 && x[i].Kind == Tk.Op && (x[i].Text is "+" or "-" or "*" or "/" or "%") && !(x[i - 1].Kind == Tk.Op && x[i - 1].Text != ")")) ops.Add(i);
        }
        if (ops.Count > 0)
        {
            ColType acc = null;
            int st = 0;
            foreach (var o in ops.Append(x.Count))
            {
                var ty = TypeOf(x.GetRange(st, o - st), scope, e, tables, map);
                st = o + 1;
                if (ty == null) continue;
                // Any string operand makes the result nvarchar here, while SQL Server converts a
                // string mixed with a number to the number's type, so '1' + 1 is an int there.
                if (ty.Type == SqlType.NVarChar) return ty;
                if (acc == null || Rank(ty) > Rank(acc)) acc = ty.Type == SqlType.Decimal ? new ColType(SqlType.Decimal, 38, Math.Max(ty.Scale, acc?.Scale ?? 0)) : ty;
                else if (acc.Type == SqlType.Decimal && ty.Type == SqlType.Decimal) acc = new ColType(SqlType.Decimal, 38, Math.Max(acc.Scale, ty.Scale));
            }
            return acc;
        }
        if (x.Count == 1 && h.Kind == Tk.Var)
        {
            if (h.Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) return new ColType(SqlType.Decimal, 38, 0);
            if (h.Text.Equals("@@ROWCOUNT", StringComparison.OrdinalIgnoreCase) || h.Text.Equals("@@TRANCOUNT", StringComparison.OrdinalIgnoreCase) || h.Text.Equals("@@SPID", StringComparison.OrdinalIgnoreCase) || h.Text.Equals("@@ERROR", StringComparison.OrdinalIgnoreCase)) return new ColType(SqlType.Int);
            if (h.Text.StartsWith("@@")) return new ColType(SqlType.NVarChar);
            return scope.Vars.TryGetValue(h.Text, out var v) ? v.Type : null;
        }
        if (x.Count == 1 && h.Is("CURRENT_TIMESTAMP")) return new ColType(SqlType.DateTime);
        if (x.Count == 1 && h.Kind == Tk.Str) return new ColType(SqlType.NVarChar);
        // An integer literal above the int range is typed bigint here, while SQL Server types it
        // as numeric with scale zero.
        if (x.Count == 1 && h.Kind == Tk.Num) return h.Text.Contains('.') ? new ColType(SqlType.Decimal, (byte)Math.Max(h.Text.Length - 1, 1), (byte)(h.Text.Length - h.Text.IndexOf('.') - 1)) : long.TryParse(h.Text, out var lv) && lv > int.MaxValue ? new ColType(SqlType.BigInt) : new ColType(SqlType.Int);
        // The first THEN or ELSE branch with a known type decides the type here, while SQL Server
        // gives CASE the highest-precedence type among all its branches.
        if (h.Is("CASE"))
        {
            for (int i = 1; i < x.Count; i++)
            {
                if (!(x[i].Is("THEN") || x[i].Is("ELSE"))) continue;
                int j = i + 1, d = 0, cd = 0;
                for (; j < x.Count; j++)
                {
                    if (x[j].IsOp("(")) d++; else if (x[j].IsOp(")")) d--;
                    else if (d == 0 && x[j].Is("CASE")) cd++;
                    else if (d == 0 && x[j].Is("END")) { if (cd == 0) break; cd--; }
                    else if (d == 0 && cd == 0 && (x[j].Is("WHEN") || x[j].Is("ELSE"))) break;
                }
                var ty = TypeOf(x.GetRange(i + 1, j - i - 1), scope, e, tables, map);
                if (ty != null) return ty;
            }
            return null;
        }
        // column references: col, alias.col, [alias].[col]
        if (x.All(k => k.IsName || k.IsOp(".")) && x[^1].IsName)
        {
            string col = x[^1].Text;
            string qual = x.Count >= 3 ? x[^3].Text : null;
            string decl = null;
            try
            {
                if (qual != null && tables.TryGetValue(qual, out var tb)) decl = e.DeclaredType(tb, col);
                else if (qual == null) foreach (var tb2 in tables.Values.Distinct()) { decl = e.DeclaredType(tb2, col); if (decl != null) break; }
            }
            catch { }
            if (decl != null) return ColType.FromDecl(decl);
            if (map.TryGetValue(col, out var mt)) return mt;
        }
        return null;
    }
}
