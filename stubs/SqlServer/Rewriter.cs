// A stand-in for SQL Server: rewrites one T-SQL statement (as tokens) into SQLite's dialect.
namespace SqlServerStandIn;

static class Rewriter
{
    static readonly HashSet<string> Boundaries = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT","FROM","WHERE","AND","OR","NOT","AS","ON","WHEN","THEN","ELSE","END","SET","IS","IN","LIKE",
        "BETWEEN","VALUES","DISTINCT","TOP","ORDER","GROUP","BY","HAVING","JOIN","INNER","LEFT","RIGHT","OUTER","CROSS",
        "FULL","UNION","ALL","EXCEPT","INTERSECT","EXISTS","INTO","UPDATE","DELETE","INSERT","ASC","DESC","LIMIT","OFFSET",
        "ESCAPE","RETURN","IF","COLLATE","OVER","PARTITION","WITH","ROWS","FETCH","NEXT","ONLY","DEFAULT","PRIMARY","KEY",
        "REFERENCES","CONSTRAINT","CHECK","UNIQUE","FOREIGN","NULL"
    };

    static readonly Dictionary<string, string> Globals = new(StringComparer.OrdinalIgnoreCase)
    {
        ["@@IDENTITY"] = "last_insert_rowid()",
        ["@@ROWCOUNT"] = "@__rowcount",
        ["@@TRANCOUNT"] = "@__trancount",
        ["@@ERROR"] = "0",
        ["@@SPID"] = "51",
        ["@@LANGUAGE"] = "'us_english'",
        ["@@SERVERNAME"] = "'localhost'",
        ["@@SERVICENAME"] = "'MSSQLSERVER'",
        ["@@VERSION"] = "'" + Engine.Version + "'",
        ["@@DATEFIRST"] = "7",
        ["@@FETCH_STATUS"] = "-1",
    };

    static readonly Dictionary<string, string> Renames = new(StringComparer.OrdinalIgnoreCase)
    {
        ["ISNULL"] = "ifnull",
        ["COUNT_BIG"] = "count",
        ["SCOPE_IDENTITY"] = "last_insert_rowid",
        ["IDENT_CURRENT"] = "last_insert_rowid",
        ["LEN"] = "__len",
        ["LEFT"] = "__left",
        ["RIGHT"] = "__right",
        ["CHARINDEX"] = "__charindex",
        ["SUBSTRING"] = "__substring",
        ["GETDATE"] = "__getdate",
        ["SYSDATETIME"] = "__getdate",
        ["CURRENT_TIMESTAMP"] = "__getdate",
        ["GETUTCDATE"] = "__getutcdate",
        ["SYSUTCDATETIME"] = "__getutcdate",
        ["DATEADD"] = "__dateadd",
        ["DATEDIFF"] = "__datediff",
        ["DATEPART"] = "__datepart",
        ["DATENAME"] = "__datepart",
        ["YEAR"] = "__year",
        ["MONTH"] = "__month",
        ["DAY"] = "__day",
        ["NEWID"] = "__newid",
        ["NEWSEQUENTIALID"] = "__newid",
        ["REPLICATE"] = "__replicate",
        ["SPACE"] = "__space",
        ["REVERSE"] = "__reverse",
        ["CEILING"] = "__ceiling",
        ["FLOOR"] = "__floor",
        ["DATALENGTH"] = "__datalength",
        ["ISNUMERIC"] = "__isnumeric",
        ["STUFF"] = "__stuff",
        ["STR"] = "__str",
        ["EOMONTH"] = "__eomonth",
        ["DB_NAME"] = "__db_name",
        ["DB_ID"] = "__db_id",
        ["OBJECT_ID"] = "__object_id",
        ["SERVERPROPERTY"] = "__serverproperty",
        ["USER_NAME"] = "__user_name",
        ["SUSER_SNAME"] = "__user_name",
        ["SUSER_NAME"] = "__user_name",
        ["HOST_NAME"] = "__host_name",
        ["SQUARE"] = "__square",
        ["POWER"] = "__power",
        ["ROUND"] = "__round",
        ["ERROR_MESSAGE"] = "__error_message",
        ["ERROR_NUMBER"] = "__error_number",
    };

    static readonly HashSet<string> DatePartFuncs = new(StringComparer.OrdinalIgnoreCase) { "DATEADD", "DATEDIFF", "DATEPART", "DATENAME" };

    // Catalog names the stand-in answers from temporary tables of its own.
    static readonly Dictionary<string, string> Catalog = new(StringComparer.OrdinalIgnoreCase)
    {
        ["sysdatabases"] = "__sys_databases",
        ["databases"] = "__sys_databases",
        ["syslanguages"] = "__sys_languages",
        ["tables"] = "__sys_tables",
        ["objects"] = "__sys_objects",
        ["sysobjects"] = "__sys_objects",
        ["columns"] = "__sys_columns",
        ["indexes"] = "__sys_indexes",
        ["sysindexes"] = "__sys_indexes",
        ["procedures"] = "__sys_procedures",
        ["database_files"] = "__sys_database_files",
    };

    public static List<Token> Rewrite(List<Token> src)
    {
        var t = new List<Token>(src);
        Prefixes(t);
        Simple(t);
        Top(t);
        Plus(t, 0, t.Count);
        return t;
    }

    static bool IsSchemaOrDb(Token x) => x.IsName && (x.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) || x.Text.Equals("sys", StringComparison.OrdinalIgnoreCase) || x.Text.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase));

    /// <summary>Drops database and dbo. prefixes and points catalog views at the stand-in's tables.</summary>
    static void Prefixes(List<Token> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            // db..name  /  db.dbo.name
            if (t[i].IsName && i + 3 < t.Count && t[i + 1].IsOp(".") && t[i + 2].IsOp(".") && t[i + 3].IsName)
            { t.RemoveRange(i, 3); i--; continue; }
            if (t[i].IsName && i + 4 < t.Count && t[i + 1].IsOp(".") && IsSchemaOrDb(t[i + 2]) && t[i + 3].IsOp(".") && t[i + 4].IsName && !(i > 0 && t[i - 1].IsOp(".")))
            { t.RemoveRange(i, 2); i--; continue; }
            if (IsSchemaOrDb(t[i]) && i + 2 < t.Count && t[i + 1].IsOp(".") && t[i + 2].IsName && !(i > 0 && t[i - 1].IsOp(".")))
            {
                bool sys = !t[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase);
                bool info = t[i].Text.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase);
                t.RemoveRange(i, 2);
                if (info && (t[i].Text.Equals("tables", StringComparison.OrdinalIgnoreCase) || t[i].Text.Equals("columns", StringComparison.OrdinalIgnoreCase)))
                    t[i] = new Token(Tk.Word, "__is_" + t[i].Text.ToLowerInvariant());
                else if (sys && Catalog.TryGetValue(t[i].Text, out var cat)) t[i] = new Token(Tk.Word, cat);
                continue;
            }
            if (t[i].IsName && (t[i].Text.Equals("sysdatabases", StringComparison.OrdinalIgnoreCase) || t[i].Text.Equals("syslanguages", StringComparison.OrdinalIgnoreCase) || t[i].Text.Equals("sysobjects", StringComparison.OrdinalIgnoreCase) || t[i].Text.Equals("sysindexes", StringComparison.OrdinalIgnoreCase)) && !(i > 0 && t[i - 1].IsOp(".")))
                t[i] = new Token(Tk.Word, Catalog[t[i].Text]);
        }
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

    static void Simple(List<Token> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i];
            bool call = i + 1 < t.Count && t[i + 1].IsOp("(");
            bool afterDot = i > 0 && t[i - 1].IsOp(".");
            if (x.Kind == Tk.Var && x.Text.StartsWith("@@") && Globals.TryGetValue(x.Text, out var g))
            {
                t.RemoveAt(i);
                t.InsertRange(i, Token.Lex(g));
                continue;
            }
            if (x.Kind == Tk.Word && x.Text.StartsWith("#")) { t[i] = new Token(Tk.Quoted, x.Text); continue; }
            if (x.Kind == Tk.Str && InComparison(t, i) && DateLiteral.IsMatch(x.Text) && DateTime.TryParse(x.Text, Values.Inv, System.Globalization.DateTimeStyles.None, out var lit))
            {
                // dates are kept as 'yyyy-MM-dd HH:mm:ss.fff' text: a compared literal takes the same form
                t[i] = new Token(Tk.Str, Values.DateText(lit));
                continue;
            }
            if (x.Kind == Tk.Word && x.Is("CURRENT_TIMESTAMP")) { t[i] = new Token(Tk.Word, "__getdate"); t.Insert(i + 1, new Token(Tk.Op, "(")); t.Insert(i + 2, new Token(Tk.Op, ")")); continue; }
            // WITH (NOLOCK) and other table hints
            if ((x.Is("WITH") && call && i + 2 < t.Count && IsHint(t[i + 2])) || (x.IsOp("(") && i + 1 < t.Count && IsHint(t[i + 1]) && i > 0 && t[i - 1].IsName))
            {
                int open = x.IsOp("(") ? i : i + 1;
                int close = Close(t, open);
                t.RemoveRange(i, close - i + 1);
                i--;
                continue;
            }
            // (max) sizes in type names
            if (x.IsOp("(") && i + 2 < t.Count && t[i + 1].Is("max") && t[i + 2].IsOp(")") && i > 0 && t[i - 1].Kind == Tk.Word)
            {
                t.RemoveRange(i, 3); i--; continue;
            }
            if (x.Is("INSERT") && i + 1 < t.Count && !t[i + 1].Is("INTO")) { t.Insert(i + 1, new Token(Tk.Word, "INTO")); continue; }
            if (x.Is("DELETE") && i + 1 < t.Count && !t[i + 1].Is("FROM") && !(i > 0 && t[i - 1].Is("ON"))) { t.Insert(i + 1, new Token(Tk.Word, "FROM")); continue; }
            if (x.Is("OFFSET") && i + 2 < t.Count && (t[i + 2].Is("ROWS") || t[i + 2].Is("ROW")))
            {
                // OFFSET a ROWS FETCH NEXT b ROWS ONLY  ->  LIMIT b OFFSET a
                var a = t[i + 1];
                if (i + 6 < t.Count && t[i + 3].Is("FETCH"))
                {
                    var b = t[i + 5];
                    t.RemoveRange(i, 8);
                    t.InsertRange(i, new[] { new Token(Tk.Word, "LIMIT"), b, new Token(Tk.Word, "OFFSET"), a });
                }
                else
                {
                    t.RemoveRange(i, 3);
                    t.InsertRange(i, new[] { new Token(Tk.Word, "LIMIT"), new Token(Tk.Num, "-1"), new Token(Tk.Word, "OFFSET"), a });
                }
                continue;
            }
            if (x.Kind == Tk.Word && call && !afterDot)
            {
                // TRY_CONVERT is rewritten exactly like CONVERT and gets no handling of its own
                // for a failed conversion, which SQL Server turns into NULL instead of an error.
                if (x.Is("CONVERT") || x.Is("TRY_CONVERT"))
                {
                    int close = Close(t, i + 1);
                    var args = SplitArgs(t, i + 1, close);
                    if (args.Count >= 2)
                    {
                        var type = t.GetRange(args[0].Item1, args[0].Item2 - args[0].Item1);
                        var expr = t.GetRange(args[1].Item1, args[1].Item2 - args[1].Item1);
                        var rep = new List<Token>();
                        if (args.Count >= 3)
                        {
                            var style = t.GetRange(args[2].Item1, args[2].Item2 - args[2].Item1);
                            rep.AddRange(Token.Lex("__convert('" + Token.Join(type).Replace("'", "") + "',"));
                            rep.AddRange(expr); rep.Add(new Token(Tk.Op, ",")); rep.AddRange(style); rep.Add(new Token(Tk.Op, ")"));
                        }
                        else
                        {
                            rep.Add(new Token(Tk.Word, "CAST")); rep.Add(new Token(Tk.Op, "("));
                            rep.AddRange(expr); rep.Add(new Token(Tk.Word, "AS")); rep.AddRange(type); rep.Add(new Token(Tk.Op, ")"));
                        }
                        t.RemoveRange(i, close - i + 1);
                        t.InsertRange(i, rep);
                        i--;
                        continue;
                    }
                }
                if (x.Is("CAST"))
                {
                    int close = Close(t, i + 1);
                    // CAST(x AS date) keeps only the date, CAST(x AS datetime) normalises the text
                    int asAt = -1, d = 0;
                    for (int k = i + 1; k < close; k++) { if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--; else if (d == 1 && t[k].Is("AS")) asAt = k; }
                    if (asAt > 0 && asAt + 1 < close)
                    {
                        string ty = t[asAt + 1].Text.ToLowerInvariant();
                        string fn = ty switch { "date" => "__todate", "datetime" or "datetime2" or "smalldatetime" => "__todatetime", "uniqueidentifier" => "__toguid", "bit" => "__tobit", "xml" => "__toxml", "varbinary" or "binary" or "image" => "__tobinary", "nvarchar" or "varchar" or "char" or "nchar" or "text" or "ntext" => "__totext", _ => null };
                        if (fn != null)
                        {
                            // varchar(n) keeps n characters
                            Token size = fn == "__totext" && asAt + 4 < close && t[asAt + 2].IsOp("(") && t[asAt + 3].Kind == Tk.Num ? t[asAt + 3] : null;
                            t.RemoveRange(asAt, close - asAt);
                            if (size != null) { t.Insert(asAt, new Token(Tk.Op, ",")); t.Insert(asAt + 1, size); }
                            t[i] = new Token(Tk.Word, fn);
                            continue;
                        }
                    }
                }
                if (DatePartFuncs.Contains(x.Text) && i + 2 < t.Count && t[i + 2].IsName)
                    t[i + 2] = new Token(Tk.Str, t[i + 2].Text.ToLowerInvariant());
                if (Renames.TryGetValue(x.Text, out var r)) t[i] = new Token(Tk.Word, r);
            }
        }
    }

    internal static readonly System.Text.RegularExpressions.Regex DateLiteral = new(@"^\d{4}-\d{2}-\d{2}([ T]\d{2}:\d{2}(:\d{2}(\.\d{1,7})?)?)?$");

    static bool IsCompare(Token x) => x.Kind == Tk.Op && x.Text is "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=";

    static bool InComparison(List<Token> t, int i)
    {
        if (i > 0 && (IsCompare(t[i - 1]) || t[i - 1].Is("BETWEEN"))) return true;
        if (i + 1 < t.Count && IsCompare(t[i + 1])) return true;
        if (i > 2 && t[i - 1].Is("AND") && t[i - 3].Is("BETWEEN")) return true;
        return false;
    }

    static bool IsHint(Token x) => x.Is("NOLOCK") || x.Is("READUNCOMMITTED") || x.Is("ROWLOCK") || x.Is("UPDLOCK") || x.Is("HOLDLOCK") || x.Is("READPAST") || x.Is("TABLOCK") || x.Is("TABLOCKX") || x.Is("NOWAIT") || x.Is("XLOCK") || x.Is("PAGLOCK");

    public static List<(int, int)> SplitArgs(List<Token> t, int open, int close)
    {
        var res = new List<(int, int)>();
        int d = 0, start = open + 1;
        for (int k = open + 1; k < close; k++)
        {
            if (t[k].IsOp("(")) d++;
            else if (t[k].IsOp(")")) d--;
            else if (d == 0 && t[k].IsOp(",")) { res.Add((start, k)); start = k + 1; }
        }
        if (close > start) res.Add((start, close));
        return res;
    }

    /// <summary>SELECT TOP (n) ... becomes SELECT ... LIMIT n at the end of the same level.</summary>
    static void Top(List<Token> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("TOP")) continue;
            int s = i + 1;
            List<Token> n;
            int end;
            if (s < t.Count && t[s].IsOp("(")) { int c = Close(t, s); n = t.GetRange(s + 1, c - s - 1); end = c + 1; }
            else { n = new List<Token> { t[s] }; end = s + 1; }
            // The PERCENT keyword is dropped, so TOP 10 PERCENT keeps 10 rows rather than SQL
            // Server's ten percent of the result.
            if (end < t.Count && t[end].Is("PERCENT")) end++;
            // WITH TIES is dropped as well, so rows that tie with the last kept row under ORDER BY
            // are not added, unlike in SQL Server.
            if (end + 1 < t.Count && t[end].Is("WITH") && t[end + 1].Is("TIES")) end += 2;
            t.RemoveRange(i, end - i);
            // end of this level: the unmatched ')' or the end of the statement
            int d = 0, k = i;
            for (; k < t.Count; k++)
            {
                if (t[k].IsOp("(")) d++;
                else if (t[k].IsOp(")")) { if (d == 0) break; d--; }
                else if (d == 0 && (t[k].Is("UNION") || t[k].Is("EXCEPT") || t[k].Is("INTERSECT"))) break;
            }
            var lim = new List<Token> { new Token(Tk.Word, "LIMIT"), new Token(Tk.Op, "(") };
            lim.AddRange(n); lim.Add(new Token(Tk.Op, ")"));
            t.InsertRange(k, lim);
            i--;
        }
    }

    /// <summary>T-SQL's + adds numbers and joins strings: binary + becomes __add(a, b), which decides at run time.</summary>
    static void Plus(List<Token> t, int from, int to)
    {
        // recurse into parenthesised groups first
        for (int i = from; i < to; i++)
        {
            if (t[i].IsOp("("))
            {
                int c = Close(t, i);
                int before = t.Count;
                Plus(t, i + 1, c);
                int delta = t.Count - before;
                to += delta;
                i = c + delta;
            }
        }
        // split the level into segments at boundaries, handling CASE ... END as an operand
        int segStart = from;
        int k = from;
        while (k <= to)
        {
            bool boundary = k == to || IsBoundary(t, k);
            if (boundary)
            {
                int before = t.Count;
                RewriteSegment(t, segStart, k);
                int delta = t.Count - before;
                k += delta; to += delta;
                segStart = k + 1;
            }
            if (k < to && t[k].IsOp("(")) { k = Close(t, k) + 1; continue; }
            if (k < to && t[k].Is("CASE"))
            {
                int en = CaseEnd(t, k);
                int before = t.Count;
                Plus(t, k + 1, en);
                int delta = t.Count - before;
                to += delta;
                k = en + delta + 1;
                continue;
            }
            k++;
        }
    }

    static int CaseEnd(List<Token> t, int k)
    {
        int d = 0;
        for (int i = k; i < t.Count; i++)
        {
            if (t[i].Is("CASE")) d++;
            else if (t[i].Is("END")) { d--; if (d == 0) return i; }
        }
        return t.Count - 1;
    }

    static bool IsBoundary(List<Token> t, int k)
    {
        var x = t[k];
        if (x.Kind == Tk.Op)
            return x.Text is "," or ";" or "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=" or "!<" or "!>";
        if (x.Kind == Tk.Word && Boundaries.Contains(x.Text))
        {
            if (k + 1 < t.Count && t[k + 1].IsOp("(") && (x.Is("LEFT") || x.Is("RIGHT"))) return false;
            return true;
        }
        return false;
    }

    static void RewriteSegment(List<Token> t, int s, int e)
    {
        if (e - s < 3) return;
        // find binary + / - at this level
        var ops = new List<int>();
        bool anyPlus = false;
        for (int k = s; k < e; k++)
        {
            if (t[k].IsOp("(")) { k = Close(t, k); continue; }
            if (t[k].Is("CASE")) { k = CaseEnd(t, k); continue; }
            if ((t[k].IsOp("+") || t[k].IsOp("-")) && k > s && !IsOperator(t[k - 1]))
            {
                ops.Add(k);
                if (t[k].IsOp("+")) anyPlus = true;
            }
        }
        if (!anyPlus) return;
        var terms = new List<List<Token>>();
        int st = s;
        foreach (var o in ops) { terms.Add(t.GetRange(st, o - st)); st = o + 1; }
        terms.Add(t.GetRange(st, e - st));
        if (terms.Any(x => x.Count == 0)) return;
        var acc = terms[0];
        for (int j = 0; j < ops.Count; j++)
        {
            var next = new List<Token>();
            var rhs = terms[j + 1];
            if (t[ops[j]].IsOp("+") && !(acc.Count == 1 && acc[0].Kind == Tk.Num && rhs.Count == 1 && rhs[0].Kind == Tk.Num))
            {
                next.Add(new Token(Tk.Word, "__add")); next.Add(new Token(Tk.Op, "("));
                next.AddRange(acc); next.Add(new Token(Tk.Op, ",")); next.AddRange(rhs); next.Add(new Token(Tk.Op, ")"));
            }
            else
            {
                next.Add(new Token(Tk.Op, "(")); next.AddRange(acc); next.Add(new Token(Tk.Op, ")"));
                next.Add(t[ops[j]]);
                next.Add(new Token(Tk.Op, "(")); next.AddRange(rhs); next.Add(new Token(Tk.Op, ")"));
            }
            acc = next;
        }
        t.RemoveRange(s, e - s);
        t.InsertRange(s, acc);
    }

    static bool IsOperator(Token x) => x.Kind == Tk.Op && x.Text != ")";
}
