// A stand-in for SQL Server: runs T-SQL batches, RPCs and procedures of one connection against SQLite files (one per database).
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class Var
{
    public ColType Type;
    public object Value;
    public bool Output;
}

sealed class Scope
{
    public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public bool InProc;
    public int? Return;
    public bool Returned;
}

sealed partial class Engine : IDisposable
{
    public const string Version = "SQL Server stand-in 15.0.4096 (X64) on SQLite";
    readonly string folder;
    public string Database = "master";
    public string User = "";
    SqliteConnection conn;
    int tranCount;
    long rowCount;
    bool noCount;

    public Engine(string dataFolder) { folder = dataFolder; }

    public void Dispose() { try { if (tranCount > 0) Exec("ROLLBACK"); } catch { } conn?.Dispose(); }

    string PathOf(string db) => Path.Combine(folder, db + ".sqlite");

    public bool DatabaseExists(string db) => DatabaseNames().Any(n => n.Equals(db, StringComparison.OrdinalIgnoreCase));

    public IEnumerable<string> DatabaseNames()
    {
        var names = new List<string> { "master" };
        // The list is master plus one name per .sqlite file in the folder; tempdb, model and msdb,
        // which SQL Server always lists, appear only if such a file exists.
        foreach (var f in Directory.GetFiles(folder, "*.sqlite").OrderBy(f => File.GetCreationTimeUtc(f)).ThenBy(f => f))
        {
            var n = Path.GetFileNameWithoutExtension(f);
            if (!n.Equals("master", StringComparison.OrdinalIgnoreCase)) names.Add(n);
        }
        return names;
    }

    string RealName(string db)
    {
        foreach (var n in DatabaseNames()) if (n.Equals(db, StringComparison.OrdinalIgnoreCase)) return n;
        return db;
    }

    string loginDatabase = "master";

    /// <summary>A pooled connection handed out again: back to the login's database and options, open transaction rolled back.</summary>
    public void Reset(bool keepTransaction)
    {
        if (!keepTransaction && tranCount > 0) { tranCount = 0; try { Exec("ROLLBACK"); } catch (SqliteException) { } }
        noCount = false;
        // When the database already is the login's, the connection stays open, so temporary tables
        // made earlier survive the reset, while SQL Server's connection reset drops them.
        if (!Database.Equals(loginDatabase, StringComparison.OrdinalIgnoreCase) && tranCount == 0 && DatabaseExists(loginDatabase)) Use(loginDatabase, 4060, "");
    }

    public void Login(string user, string db)
    {
        User = user;
        if (string.IsNullOrEmpty(db)) db = "master";
        loginDatabase = db;
        Use(db, 4060, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
    }

    void Use(string db, int errNo, string errText)
    {
        if (!DatabaseExists(db)) throw new SqlError(errNo, errText, errNo == 4060 ? (byte)11 : (byte)16);
        if (tranCount > 0) throw new SqlError(226, "USE statement is not allowed within a transaction.");
        db = RealName(db);
        conn?.Dispose();
        conn = Open(db);
        Database = db;
    }

    SqliteConnection Open(string db)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = PathOf(db), Pooling = false, DefaultTimeout = 30 }.ToString());
        c.Open();
        Functions.Register(c, this);
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = "PRAGMA busy_timeout=30000; PRAGMA journal_mode=WAL; CREATE TABLE IF NOT EXISTS __procedures(name TEXT PRIMARY KEY COLLATE NOCASE, text TEXT); CREATE TABLE IF NOT EXISTS __identity(tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, type TEXT);";
            cmd.ExecuteNonQuery();
        }
        return c;
    }

    public long LastRowCount => rowCount;
    public int TranCount => tranCount;
    public SqliteConnection Conn => conn;

    // ---------------------------------------------------------------- requests

    /// <summary>Makes a database and runs a script (GO lines split its batches) into it, outside any connection; false when a statement failed.</summary>
    public bool Load(string db, string script)
    {
        Open(db).Dispose();
        Use(db, 911, "");
        return !RunText(script, new Scope(), new TdsWriter(), inProc: false).Error;
    }

    public void RunBatch(string sql, TdsWriter w)
    {
        if (Program.Verbose) Console.WriteLine("batch: " + sql);
        var scope = new Scope();
        var outcome = RunText(sql, scope, w, inProc: false);
        FinishRequest(w, outcome, 0xFD);
    }

    void FinishRequest(TdsWriter w, Outcome o, byte token)
    {
        // the last DONE of the request: without the MORE bit
        if (o.LastDoneAt >= 0)
        {
            var buf = w.Ms.GetBuffer();
            if (o.LastDoneAt + 1 < w.Ms.Length && buf[o.LastDoneAt] == token && token != 0xFE)
            {
                buf[o.LastDoneAt + 1] &= 0xFE;
                return;
            }
        }
        w.Done(token, o.Error ? TdsWriter.DoneError : (ushort)0, 0, 0);
    }

    public void RunRpc(string name, List<RpcParam> pars, TdsWriter w)
    {
        if (Program.Verbose) Console.WriteLine("rpc: " + name + " " + string.Join(", ", pars.Select(p => p.Name + "=" + (p.Value is string s && s.Length > 300 ? s.Substring(0, 300) + "..." : p.Value))));
        var scope = new Scope { InProc = true };
        int status = 0;
        var outcome = new Outcome();
        try
        {
            string bare = ProcName(name);
            if (bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string stmt = pars.Count > 0 ? Convert.ToString(pars[0].Value) : "";
                foreach (var p in pars.Skip(2))
                    scope.Vars[p.Name] = new Var { Type = p.Type, Value = p.Value, Output = p.Output };
                if (Program.Verbose) Console.WriteLine("  stmt: " + stmt);
                outcome = RunText(stmt, scope, w, inProc: true);
            }
            else
            {
                var args = pars.Select(p => (p.Name, (object)p.Value, p.Output, p.Type)).ToList();
                outcome = CallProcedure(bare, args, w, out status, out var outs);
                if (!outcome.Error)
                {
                    ushort ord = 0;
                    foreach (var p in pars)
                    {
                        if (p.Output && outs.TryGetValue(p.Name, out var v)) w.ReturnValue(ord, p.Name, p.Type, v.Value);
                        ord++;
                    }
                }
            }
        }
        catch (SqlError e)
        {
            w.Message(true, e.Number, 1, e.Class, e.Message);
            outcome.Error = true;
        }
        catch (Exception e) when (e is SqliteException || e is FormatException || e is InvalidCastException || e is System.Xml.XmlException || e is ArgumentException || e is InvalidOperationException)
        {
            var (num, text) = e is SqliteException se ? Translate(se) : (50000, e.Message);
            w.Message(true, num, 1, 16, text);
            outcome.Error = true;
        }
        w.ReturnStatus(status);
        w.Done(0xFE, outcome.Error ? TdsWriter.DoneError : (ushort)0, 0, 0);
    }

    static string ProcName(string name)
    {
        var toks = Token.Lex(name);
        return toks.Count == 0 ? name : toks[^1].Text;
    }

    public void TransactionRequest(byte[] m, int p, TdsWriter w)
    {
        int type = BitConverter.ToUInt16(m, p);
        try
        {
            switch (type)
            {
                case 5: BeginTran(w); break;
                case 7: CommitTran(w); if (p + 2 < m.Length && ReadFlagsBegin(m, p + 2)) BeginTran(w); break;
                case 8: RollbackTran(w); if (p + 2 < m.Length && ReadFlagsBegin(m, p + 2)) BeginTran(w); break;
                // A savepoint request is accepted and does nothing, and a rollback request always
                // undoes the whole transaction; SQL Server keeps the savepoint and can roll back
                // to it.
                case 9: break;
                default: throw new SqlError(40000, "Unsupported transaction request " + type);
            }
            w.Done(0xFD, 0, 0, 0);
        }
        catch (SqlError e)
        {
            w.Message(true, e.Number, 1, e.Class, e.Message);
            w.Done(0xFD, TdsWriter.DoneError, 0, 0);
        }
    }

    static bool ReadFlagsBegin(byte[] m, int p)
    {
        int nameLen = m[p];
        int q = p + 1 + nameLen * 2;
        return q < m.Length && (m[q] & 0x01) != 0;
    }

    static readonly byte[] TxId = { 1, 0, 0, 0, 0, 0, 0, 0 };

    void BeginTran(TdsWriter w)
    {
        if (tranCount == 0) { Exec("BEGIN IMMEDIATE"); w?.EnvChangeBytes(8, TxId, Array.Empty<byte>()); }
        tranCount++;
    }

    void CommitTran(TdsWriter w)
    {
        if (tranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        tranCount--;
        if (tranCount == 0) { Exec("COMMIT"); w?.EnvChangeBytes(9, Array.Empty<byte>(), TxId); }
    }

    void RollbackTran(TdsWriter w)
    {
        if (tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        tranCount = 0;
        Exec("ROLLBACK");
        w?.EnvChangeBytes(10, Array.Empty<byte>(), TxId);
    }

    void Exec(string sql)
    {
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    // ---------------------------------------------------------------- batches

    sealed class Outcome { public bool Error; public long LastDoneAt = -1; }

    Outcome RunText(string sql, Scope scope, TdsWriter w, bool inProc)
    {
        var outcome = new Outcome();
        List<Token> toks;
        try { toks = Token.Lex(sql); }
        catch (Exception e) { w.Message(true, 102, 1, 15, "Incorrect syntax: " + e.Message); outcome.Error = true; return outcome; }
        // GO lines split batches
        var batches = new List<List<Token>> { new() };
        // GO is taken as a batch separator wherever it appears as a word token, even inside a
        // statement; SQL Server itself does not know GO and reports a syntax error, leaving the
        // split to client tools.
        foreach (var t in toks) { if (t.Is("GO")) batches.Add(new List<Token>()); else batches[^1].Add(t); }
        // One scope, and so one set of variables, serves every batch, so a variable declared
        // before GO is still defined after it; in SQL Server variables end with their batch.
        var ctx = new Ctx { Scope = scope, W = w, InProc = inProc, Outcome = outcome };
        foreach (var b in batches)
        {
            if (b.Count == 0) continue;
            ctx.T = b; ctx.Pos = 0;
            try
            {
                while (ctx.Pos < b.Count && !scope.Returned) Statement(ctx);
            }
            catch (SqlError e)
            {
                if (Program.Verbose) Console.WriteLine("  error " + e.Number + ": " + e.Message);
                w.Message(true, e.Number, 1, e.Class, e.Message, inProc ? "" : "", 1);
                Done(ctx, TdsWriter.DoneError, 0, 0, false);
                outcome.Error = true;
                // Any error ends this batch and all later batches in the text; SQL Server goes on
                // with the next statement after most statement-level errors and still runs later
                // batches.
                break;
            }
            catch (Exception e) when (e is SqliteException || e is FormatException || e is InvalidCastException || e is OverflowException || e is System.Xml.XmlException || e is ArgumentException || e is InvalidOperationException || e is System.Xml.XPath.XPathException)
            {
                var (num, text) = e is SqliteException se ? Translate(se) : (50000, e.Message);
                if (Program.Verbose) Console.WriteLine("  sqlite error: " + e.Message);
                w.Message(true, num, 1, 16, text);
                Done(ctx, TdsWriter.DoneError, 0, 0, false);
                outcome.Error = true;
                break;
            }
        }
        return outcome;
    }

    static (int, string) Translate(SqliteException e)
    {
        string m = e.Message;
        if (m.Contains("no such table")) return (208, "Invalid object name '" + After(m, "no such table:") + "'.");
        if (m.Contains("no such column")) return (207, "Invalid column name '" + After(m, "no such column:") + "'.");
        if (m.Contains("UNIQUE constraint failed") || m.Contains("PRIMARY KEY")) return (2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key. " + m);
        if (m.Contains("CHECK constraint failed: __len_")) return (8152, "String or binary data would be truncated.");
        if (m.Contains("NOT NULL constraint failed")) return (515, "Cannot insert the value NULL into column '" + After(m, "NOT NULL constraint failed:") + "'; column does not allow nulls. INSERT fails.");
        if (m.Contains("FOREIGN KEY constraint failed")) return (547, "The statement conflicted with a FOREIGN KEY constraint. " + m);
        if (m.Contains("already exists")) return (2714, "There is already an object named in the database. " + m);
        if (m.Contains("syntax error")) return (102, "Incorrect syntax. " + m);
        return (50000, m);
    }

    static string After(string m, string key)
    {
        int i = m.IndexOf(key, StringComparison.Ordinal);
        return i < 0 ? m : m.Substring(i + key.Length).Trim().TrimEnd('.').Trim('\'');
    }

    sealed class Ctx
    {
        public List<Token> T;
        public int Pos;
        public Scope Scope;
        public TdsWriter W;
        public bool InProc;
        public Outcome Outcome;
        public Token Cur => Pos < T.Count ? T[Pos] : null;
        public Token Peek(int k) => Pos + k < T.Count ? T[Pos + k] : null;
    }

    void Done(Ctx ctx, ushort status, ushort cmd, long count, bool hasCount)
    {
        if (hasCount && !noCount) status |= TdsWriter.DoneCount;
        ctx.Outcome.LastDoneAt = ctx.W.Ms.Length;
        ctx.W.Done(ctx.InProc ? (byte)0xFF : (byte)0xFD, (ushort)(status | TdsWriter.DoneMore), cmd, count);
    }

    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase)
    {
        "INSERT","DECLARE","EXEC","EXECUTE","IF","WHILE","BEGIN","END","RETURN","PRINT","CREATE","DROP","ALTER","USE",
        "COMMIT","ROLLBACK","TRUNCATE","ELSE","DBCC","CHECKPOINT","RAISERROR","BREAK","CONTINUE","MERGE","UPDATE","DELETE","SET","SELECT","WITH","OPEN","CLOSE","DEALLOCATE","FETCH"
    };

    /// <summary>Index just past the statement that starts at 'start'.</summary>
    static int StatementEnd(List<Token> t, int start)
    {
        var kind = t[start].Upper;
        int depth = 0, caseDepth = 0;
        bool sawValues = false, sawSelect = kind == "SELECT", sawSet = false;
        for (int i = start + 1; i < t.Count; i++)
        {
            var x = t[i];
            if (x.IsOp("(")) { depth++; continue; }
            if (x.IsOp(")")) { depth--; continue; }
            if (depth > 0) continue;
            if (x.Is("CASE")) { caseDepth++; continue; }
            if (x.Is("END") && caseDepth > 0) { caseDepth--; continue; }
            if (caseDepth > 0) continue;
            if (x.IsOp(";")) return i;
            if (x.Kind != Tk.Word || !Starters.Contains(x.Text)) { if (x.Is("VALUES")) sawValues = true; continue; }
            var prev = t[i - 1];
            switch (x.Upper)
            {
                case "SELECT":
                    if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.IsOp("(") || prev.Is("AS") || prev.Is("FOR")) continue;
                    if (kind == "INSERT" && !sawValues && !sawSelect) { sawSelect = true; continue; }
                    if (kind == "WITH" && !sawSelect) { sawSelect = true; continue; }
                    return i;
                case "SET":
                    if (kind == "UPDATE" && !sawSet) { sawSet = true; continue; }
                    if (prev.Is("DELETE") || prev.Is("UPDATE")) continue;
                    return i;
                case "UPDATE": case "DELETE":
                    if (prev.Is("ON") || prev.Is("FOR")) continue;
                    if (kind == "WITH") { kind = x.Upper; continue; }
                    return i;
                case "INSERT":
                    if (kind == "WITH") { kind = x.Upper; continue; }
                    return i;
                case "WITH":
                    if (i + 2 < t.Count && t[i + 1].IsName && (t[i + 2].Is("AS") || t[i + 2].IsOp("("))) return i;
                    continue;
                case "FETCH":
                    if (prev.Is("ROWS") || prev.Is("ROW") || prev.IsName || prev.Kind == Tk.Num || prev.Kind == Tk.Var) continue;
                    return i;
                default:
                    return i;
            }
        }
        return t.Count;
    }

    void Statement(Ctx c)
    {
        var x = c.Cur;
        if (x.IsOp(";")) { c.Pos++; return; }
        switch (x.Upper)
        {
            case "BEGIN":
                if (c.Peek(1) != null && (c.Peek(1).Is("TRAN") || c.Peek(1).Is("TRANSACTION")))
                {
                    c.Pos += 2; if (c.Cur != null && c.Cur.IsName && !Starters.Contains(c.Cur.Text)) c.Pos++;
                    BeginTran(c.W); return;
                }
                if (c.Peek(1) != null && c.Peek(1).Is("TRY")) { TryCatch(c); return; }
                if (c.Peek(1) != null && c.Peek(1).Is("CATCH")) { c.Pos += 2; return; }
                c.Pos++;
                while (c.Cur != null && !c.Cur.Is("END") && !c.Scope.Returned) Statement(c);
                if (c.Scope.Returned) return;
                c.Pos++;
                if (c.Cur != null && (c.Cur.Is("TRY") || c.Cur.Is("CATCH"))) c.Pos++;
                return;
            case "END":
                // END TRY / END CATCH and stray ENDs
                c.Pos++;
                if (c.Cur != null && (c.Cur.Is("TRY") || c.Cur.Is("CATCH"))) c.Pos++;
                return;
            case "COMMIT":
                c.Pos++; SkipTranName(c); CommitTran(c.W); return;
            case "ROLLBACK":
                // A name after ROLLBACK TRAN is skipped and the whole transaction is rolled back;
                // in SQL Server a savepoint name rolls back only to that savepoint.
                c.Pos++; SkipTranName(c); RollbackTran(c.W); return;
            case "IF": If(c); return;
            case "WHILE": While(c); return;
            case "DECLARE": Declare(c); return;
            case "SET": Set(c); return;
            case "RETURN":
                {
                    c.Pos++;
                    int end = StatementEnd(c.T, c.Pos - 1);
                    if (end > c.Pos) c.Scope.Return = Convert.ToInt32(Eval(c.T.GetRange(c.Pos, end - c.Pos), c.Scope) ?? 0L);
                    c.Pos = end;
                    c.Scope.Returned = true;
                    return;
                }
            case "PRINT": case "RAISERROR":
                {
                    int end = StatementEnd(c.T, c.Pos);
                    if (x.Is("RAISERROR"))
                    {
                        var args = Rewriter.SplitArgs(c.T, c.Pos + 1, Close(c.T, c.Pos + 1));
                        string msg = Convert.ToString(Eval(c.T.GetRange(args[0].Item1, args[0].Item2 - args[0].Item1), c.Scope));
                        // Only the message and severity are used: the state and any substitution
                        // arguments are ignored and the message is not formatted, whereas SQL
                        // Server fills its placeholders from those arguments; a missing severity
                        // becomes 16 here, where SQL Server requires one.
                        int sev = args.Count > 1 ? Convert.ToInt32(Eval(c.T.GetRange(args[1].Item1, args[1].Item2 - args[1].Item1), c.Scope)) : 16;
                        c.Pos = end;
                        if (sev > 10) throw new SqlError(50000, msg, (byte)sev);
                        c.W.Message(false, 50000, 1, 0, msg);
                    }
                    else
                    {
                        string msg = Convert.ToString(Eval(c.T.GetRange(c.Pos + 1, end - c.Pos - 1), c.Scope));
                        c.W.Message(false, 0, 1, 0, msg);
                        c.Pos = end;
                    }
                    return;
                }
            case "EXEC": case "EXECUTE": ExecStatement(c); return;
            case "USE":
                {
                    string db = c.Peek(1).Text;
                    c.Pos += 2;
                    string old = Database;
                    Use(db, 911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
                    c.W.EnvChange(1, Database, old);
                    c.W.Message(false, 5701, 1, 0, "Changed database context to '" + Database + "'.");
                    Done(c, 0, 0, 0, false);
                    return;
                }
            case "CREATE": case "ALTER":
                if (c.Peek(1) != null && (c.Peek(1).Is("PROC") || c.Peek(1).Is("PROCEDURE"))) { CreateProcedure(c); return; }
                if (c.Peek(1) != null && c.Peek(1).Is("DATABASE") && x.Is("CREATE")) { CreateDatabase(c); return; }
                break;
            case "DROP":
                if (c.Peek(1) != null && (c.Peek(1).Is("PROC") || c.Peek(1).Is("PROCEDURE"))) { DropProcedure(c); return; }
                if (c.Peek(1) != null && c.Peek(1).Is("DATABASE")) { DropDatabase(c); return; }
                break;
            case "BREAK": case "CONTINUE":
                c.Pos++; throw new LoopJump(x.Is("BREAK"));
            case "OPEN": case "CLOSE": case "DEALLOCATE": case "DBCC": case "CHECKPOINT":
                // These are passed over without effect, and DECLARE ... CURSOR is skipped as well,
                // so no cursor ever exists; SQL Server opens, closes and frees cursors and runs
                // DBCC and CHECKPOINT.
                c.Pos = StatementEnd(c.T, c.Pos); return;
        }
        int stop = StatementEnd(c.T, c.Pos);
        var stmt = c.T.GetRange(c.Pos, stop - c.Pos);
        c.Pos = stop;
        Simple(stmt, c);
    }

    /// <summary>BEGIN TRY ... END TRY BEGIN CATCH ... END CATCH: the catch block runs only after an error.</summary>
    void TryCatch(Ctx c)
    {
        c.Pos += 2;
        Exception error = null;
        try
        {
            while (c.Cur != null && !(c.Cur.Is("END") && c.Peek(1) != null && c.Peek(1).Is("TRY")) && !c.Scope.Returned) Statement(c);
        }
        catch (Exception e) when (e is SqlError || e is SqliteException || e is FormatException || e is InvalidCastException || e is System.Xml.XmlException)
        {
            // Only these exception types reach the catch block; others, such as an
            // OverflowException, pass through it, whereas SQL Server sends every error above
            // severity 10 to CATCH.
            error = e;
            while (c.Cur != null && !(c.Cur.Is("END") && c.Peek(1) != null && c.Peek(1).Is("TRY"))) SkipStatement(c);
        }
        if (c.Scope.Returned) return;
        c.Pos += 2; // END TRY
        if (!(c.Cur != null && c.Cur.Is("BEGIN") && c.Peek(1) != null && c.Peek(1).Is("CATCH"))) return;
        c.Pos += 2;
        if (error == null)
        {
            while (c.Cur != null && !(c.Cur.Is("END") && c.Peek(1) != null && c.Peek(1).Is("CATCH"))) SkipStatement(c);
        }
        else
        {
            // lastError keeps this error after the CATCH block ends, so LastErrorMessage and
            // LastErrorNumber still return it later; SQL Server's ERROR_MESSAGE and ERROR_NUMBER
            // return NULL outside a CATCH block.
            lastError = error is SqlError se ? (se.Number, se.Message) : error is SqliteException sq ? Translate(sq) : (50000, error.Message);
            while (c.Cur != null && !(c.Cur.Is("END") && c.Peek(1) != null && c.Peek(1).Is("CATCH")) && !c.Scope.Returned) Statement(c);
            if (c.Scope.Returned) return;
        }
        c.Pos += 2; // END CATCH
    }

    (int Number, string Message) lastError;
    public string LastErrorMessage => lastError.Message;
    public object LastErrorNumber => lastError.Message == null ? null : (long)lastError.Number;

    sealed class LoopJump : Exception { public bool Break; public LoopJump(bool b) { Break = b; } }

    void SkipTranName(Ctx c)
    {
        if (c.Cur != null && (c.Cur.Is("TRAN") || c.Cur.Is("TRANSACTION") || c.Cur.Is("WORK"))) c.Pos++;
        if (c.Cur != null && (c.Cur.Kind == Tk.Quoted || (c.Cur.Kind == Tk.Word && !Starters.Contains(c.Cur.Text)))) c.Pos++;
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

    /// <summary>The end of an IF/WHILE condition: the first statement keyword at depth 0.</summary>
    static int ConditionEnd(List<Token> t, int start)
    {
        int depth = 0, caseDepth = 0;
        for (int i = start; i < t.Count; i++)
        {
            var x = t[i];
            if (x.IsOp("(")) depth++;
            else if (x.IsOp(")")) depth--;
            else if (depth == 0 && x.Is("CASE")) caseDepth++;
            else if (depth == 0 && x.Is("END") && caseDepth > 0) caseDepth--;
            else if (depth == 0 && caseDepth == 0 && x.Kind == Tk.Word && Starters.Contains(x.Text)) return i;
        }
        return t.Count;
    }

    void If(Ctx c)
    {
        c.Pos++;
        int end = ConditionEnd(c.T, c.Pos);
        bool cond = Condition(c.T.GetRange(c.Pos, end - c.Pos), c.Scope);
        c.Pos = end;
        if (cond)
        {
            Statement(c);
            if (c.Scope.Returned) return;
            if (c.Cur != null && c.Cur.IsOp(";")) c.Pos++;
            if (c.Cur != null && c.Cur.Is("ELSE")) { c.Pos++; SkipStatement(c); }
        }
        else
        {
            SkipStatement(c);
            if (c.Cur != null && c.Cur.IsOp(";")) c.Pos++;
            if (c.Cur != null && c.Cur.Is("ELSE")) { c.Pos++; Statement(c); }
        }
    }

    void While(Ctx c)
    {
        c.Pos++;
        int condStart = c.Pos;
        int end = ConditionEnd(c.T, c.Pos);
        var cond = c.T.GetRange(condStart, end - condStart);
        int guard = 0;
        while (true)
        {
            c.Pos = end;
            if (!Condition(cond, c.Scope)) { SkipStatement(c); return; }
            try { Statement(c); }
            catch (LoopJump j) { if (j.Break) { c.Pos = end; SkipStatement(c); return; } }
            if (c.Scope.Returned) return;
            // SQL Server sets no such limit; here a loop passing a million iterations is stopped
            // with error 50000.
            if (++guard > 1000000) throw new SqlError(50000, "WHILE loop runs too long.");
        }
    }

    /// <summary>Moves past one statement (a BEGIN ... END block, an IF with its ELSE) without running it.</summary>
    void SkipStatement(Ctx c)
    {
        var x = c.Cur;
        if (x == null) return;
        if (x.Is("BEGIN") && !(c.Peek(1) != null && (c.Peek(1).Is("TRAN") || c.Peek(1).Is("TRANSACTION"))))
        {
            bool tryCatch = c.Peek(1) != null && (c.Peek(1).Is("TRY") || c.Peek(1).Is("CATCH"));
            c.Pos += tryCatch ? 2 : 1;
            while (c.Cur != null && !c.Cur.Is("END")) SkipStatement(c);
            c.Pos++;
            if (c.Cur != null && (c.Cur.Is("TRY") || c.Cur.Is("CATCH"))) c.Pos++;
            return;
        }
        if (x.Is("IF"))
        {
            c.Pos = ConditionEnd(c.T, c.Pos + 1);
            SkipStatement(c);
            if (c.Cur != null && c.Cur.IsOp(";")) c.Pos++;
            if (c.Cur != null && c.Cur.Is("ELSE")) { c.Pos++; SkipStatement(c); }
            return;
        }
        if (x.Is("WHILE")) { c.Pos = ConditionEnd(c.T, c.Pos + 1); SkipStatement(c); return; }
        if (x.IsOp(";")) { c.Pos++; return; }
        if (x.Is("BEGIN") || x.Is("COMMIT") || x.Is("ROLLBACK"))
        {
            c.Pos++; SkipTranName(c); return;
        }
        c.Pos = Math.Max(c.Pos + 1, StatementEnd(c.T, c.Pos));
    }

    void Declare(Ctx c)
    {
        c.Pos++;
        while (c.Cur != null && c.Cur.Kind == Tk.Var)
        {
            string name = c.Cur.Text; c.Pos++;
            if (c.Cur != null && c.Cur.Is("AS")) c.Pos++;
            if (c.Cur != null && c.Cur.Is("CURSOR")) { c.Pos = StatementEnd(c.T, c.Pos - 2); return; }
            // Table variables raise an error here, while SQL Server supports DECLARE @t TABLE
            // (...).
            if (c.Cur != null && c.Cur.Is("TABLE")) throw new SqlError(50000, "Table variables are not supported by the stand-in.");
            int typeStart = c.Pos; c.Pos++;
            if (c.Cur != null && c.Cur.IsOp("(")) c.Pos = Close(c.T, c.Pos) + 1;
            string typeText = Token.Join(c.T.GetRange(typeStart, c.Pos - typeStart));
            // When ColType.FromDecl gives null the variable silently becomes nvarchar; SQL Server
            // rejects a type name it does not know.
            var v = new Var { Type = ColType.FromDecl(typeText) ?? new ColType(SqlType.NVarChar) };
            if (c.Cur != null && c.Cur.IsOp("="))
            {
                c.Pos++;
                int end = ExprEnd(c.T, c.Pos);
                v.Value = Coerce(Eval(c.T.GetRange(c.Pos, end - c.Pos), c.Scope), v.Type);
                c.Pos = end;
            }
            // Declaring a name again replaces the variable; SQL Server rejects a second DECLARE of
            // the same name in one batch.
            c.Scope.Vars[name] = v;
            if (c.Cur != null && c.Cur.IsOp(",")) c.Pos++; else break;
        }
    }

    /// <summary>End of an expression inside a DECLARE list or a SET: a ',' at depth 0 or the statement's end.</summary>
    static int ExprEnd(List<Token> t, int start)
    {
        int depth = 0, caseDepth = 0;
        for (int i = start; i < t.Count; i++)
        {
            var x = t[i];
            if (x.IsOp("(")) depth++;
            else if (x.IsOp(")")) { if (depth == 0) return i; depth--; }
            else if (depth > 0) continue;
            else if (x.Is("CASE")) caseDepth++;
            else if (x.Is("END") && caseDepth > 0) caseDepth--;
            else if (caseDepth == 0 && (x.IsOp(",") || x.IsOp(";"))) return i;
            else if (caseDepth == 0 && x.Kind == Tk.Word && Starters.Contains(x.Text) && i > start) return i;
        }
        return t.Count;
    }

    static object Coerce(object v, ColType t)
    {
        if (v == null || v is DBNull) return null;
        try
        {
            switch (t.Type)
            {
                case SqlType.NVarChar: case SqlType.Xml:
                    // The declared length is not applied, so a value longer than an nvarchar(n)
                    // variable keeps its full text; SQL Server cuts it to n characters on
                    // assignment.
                    return v is byte[] b ? Encoding.Unicode.GetString(b) : v is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
                case SqlType.Int: case SqlType.BigInt: case SqlType.SmallInt: case SqlType.TinyInt: case SqlType.Bit:
                    return Values.ToClr(v, t) is bool bb ? (bb ? 1L : 0L) : Convert.ToInt64(Values.ToClr(v, t));
                case SqlType.DateTime: case SqlType.Date:
                    return Values.ToClr(v, t);
                default:
                    return Values.ToClr(v, t);
            }
        }
        catch (FormatException) { throw new SqlError(245, "Conversion failed when converting the value '" + v + "' to data type " + t + "."); }
    }

    void Set(Ctx c)
    {
        var n = c.Peek(1);
        if (n != null && n.Kind == Tk.Var && c.Peek(2) != null && (c.Peek(2).IsOp("=") || c.Peek(2).IsOp("+=") || c.Peek(2).IsOp("-=")))
        {
            string op = c.Peek(2).Text;
            c.Pos += 3;
            int end = ExprEnd(c.T, c.Pos);
            var expr = c.T.GetRange(c.Pos, end - c.Pos);
            c.Pos = end;
            if (!c.Scope.Vars.TryGetValue(n.Text, out var v)) throw new SqlError(137, "Must declare the scalar variable \"" + n.Text + "\".");
            if (op != "=")
            {
                var e = new List<Token> { n, new Token(Tk.Op, op.Substring(0, 1)), new Token(Tk.Op, "(") };
                e.AddRange(expr); e.Add(new Token(Tk.Op, ")")); expr = e;
            }
            v.Value = Coerce(Eval(expr, c.Scope), v.Type);
            return;
        }
        // SET NOCOUNT ON and other session options
        int stop = StatementEnd(c.T, c.Pos);
        // Only NOCOUNT is kept; every other SET option, such as XACT_ABORT, ANSI_NULLS or
        // DATEFORMAT, is read and ignored, unlike SQL Server.
        if (n != null && n.Is("NOCOUNT")) noCount = c.Peek(2) != null && c.Peek(2).Is("ON");
        c.Pos = stop;
    }

    // ---------------------------------------------------------------- expressions

    object Eval(List<Token> expr, Scope scope)
    {
        var sel = new List<Token> { new Token(Tk.Word, "SELECT") };
        sel.AddRange(expr);
        var rs = Query(sel, scope, out _, out _);
        return rs != null && rs.Rows.Count > 0 ? rs.Rows[0][0] : null;
    }

    bool Condition(List<Token> cond, Scope scope)
    {
        var sel = new List<Token> { new Token(Tk.Word, "SELECT"), new Token(Tk.Word, "CASE"), new Token(Tk.Word, "WHEN") };
        sel.AddRange(cond);
        sel.AddRange(Token.Lex("THEN 1 ELSE 0 END"));
        var rs = Query(sel, scope, out _, out _);
        return rs != null && rs.Rows.Count > 0 && Convert.ToInt64(rs.Rows[0][0]) == 1;
    }

    // ---------------------------------------------------------------- plain statements

    void Simple(List<Token> stmt, Ctx c)
    {
        if (stmt.Count == 0) return;
        stmt = XmlMethods(stmt, c.Scope);
        var head = stmt[0].Upper;
        if (Program.Verbose && c.InProc) Console.WriteLine("  stmt: " + Token.Join(stmt));
        switch (head)
        {
            case "SELECT":
            case "WITH" when stmt.Any(t => t.Is("SELECT")) && !stmt.Any(t => t.Is("INSERT") || t.Is("UPDATE") || t.Is("DELETE")):
                {
                    // SELECT @a = x, @b = y ... assigns variables
                    if (stmt.Count > 4 && stmt[1].Is("TOP"))
                    {
                        // SELECT TOP (n) @a = x ...: the variables take the n-th row (or the last when fewer)
                        int at = stmt[2].IsOp("(") ? Close(stmt, 2) + 1 : 3;
                        if (at + 1 < stmt.Count && stmt[at].Kind == Tk.Var && stmt[at + 1].IsOp("="))
                        {
                            var rest = new List<Token> { stmt[0] };
                            rest.AddRange(stmt.Skip(at));
                            var count = stmt[2].IsOp("(") ? stmt.GetRange(3, at - 4) : new List<Token> { stmt[2] };
                            SelectAssign(rest, c, Convert.ToInt32(Eval(count, c.Scope)));
                            return;
                        }
                    }
                    if (stmt.Count > 2 && stmt[1].Kind == Tk.Var && stmt[2].IsOp("=")) { SelectAssign(stmt, c); return; }
                    if (stmt.Any(t => t.Is("INTO")) && IntoTable(stmt, c)) return;
                    var rs = Query(stmt, c.Scope, out var hints, out _);
                    c.W.Results(rs);
                    rowCount = rs.Rows.Count;
                    Done(c, 0, 0xC1, rs.Rows.Count, true);
                    return;
                }
            case "INSERT": case "UPDATE": case "DELETE": case "MERGE": case "WITH":
                {
                    long n = NonQuery(stmt, c.Scope);
                    rowCount = n;
                    Done(c, 0, (ushort)(head == "INSERT" ? 0xC3 : head == "DELETE" ? 0xC4 : 0xC5), n, true);
                    return;
                }
            case "CREATE": case "ALTER": case "DROP": case "TRUNCATE":
                Ddl(stmt, c);
                Done(c, 0, 0, 0, false);
                return;
            default:
                throw new SqlError(102, "Incorrect syntax near '" + stmt[0].Text + "'.");
        }
    }

    void SelectAssign(List<Token> stmt, Ctx c, int top = int.MaxValue)
    {
        // split items: @v = expr, ...
        int fromAt = -1, depth = 0;
        var items = new List<(string, int, int)>();
        int i = 1;
        int start = 1;
        for (; i < stmt.Count; i++)
        {
            var x = stmt[i];
            if (x.IsOp("(")) depth++;
            else if (x.IsOp(")")) depth--;
            else if (depth == 0 && (x.IsOp(",") || x.Is("FROM") || x.Is("WHERE") || x.Is("ORDER")))
            {
                items.Add((stmt[start].Text, start + 2, i));
                start = i + 1;
                if (!x.IsOp(",")) { fromAt = i; break; }
            }
        }
        if (fromAt < 0) items.Add((stmt[start].Text, start + 2, stmt.Count));
        var sel = new List<Token> { new Token(Tk.Word, "SELECT") };
        for (int k = 0; k < items.Count; k++)
        {
            if (k > 0) sel.Add(new Token(Tk.Op, ","));
            sel.AddRange(stmt.GetRange(items[k].Item2, items[k].Item3 - items[k].Item2));
        }
        if (fromAt >= 0) sel.AddRange(stmt.GetRange(fromAt, stmt.Count - fromAt));
        var rs = Query(sel, c.Scope, out _, out _);
        if (rs.Rows.Count > 0)
        {
            var row = rs.Rows[Math.Min(top, rs.Rows.Count) - 1];
            for (int k = 0; k < items.Count; k++)
            {
                if (!c.Scope.Vars.TryGetValue(items[k].Item1, out var v)) throw new SqlError(137, "Must declare the scalar variable \"" + items[k].Item1 + "\".");
                v.Value = Coerce(row[k], v.Type);
            }
        }
        rowCount = rs.Rows.Count;
    }

    /// <summary>SELECT ... INTO #t FROM ...: creates the table from the query.</summary>
    bool IntoTable(List<Token> stmt, Ctx c)
    {
        int depth = 0;
        for (int i = 1; i < stmt.Count - 1; i++)
        {
            if (stmt[i].IsOp("(")) depth++;
            else if (stmt[i].IsOp(")")) depth--;
            else if (depth == 0 && stmt[i].Is("INTO"))
            {
                var name = stmt[i + 1];
                var rest = new List<Token>(stmt); rest.RemoveRange(i, 2);
                var sql = Token.Lex("CREATE " + (name.Text.StartsWith("#") ? "TEMP " : "") + "TABLE");
                sql.Add(name); sql.Add(new Token(Tk.Word, "AS"));
                sql.AddRange(rest);
                long n = NonQuery(sql, c.Scope);
                Done(c, 0, 0xC3, n, true);
                return true;
            }
        }
        return false;
    }

    // ---------------------------------------------------------------- running SQL on SQLite

    SqliteCommand Command(List<Token> rewritten, Scope scope)
    {
        var cmd = conn.CreateCommand();
        var bound = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < rewritten.Count; i++)
        {
            var t = rewritten[i];
            if (t.Kind != Tk.Var) continue;
            string name = t.Text.ToLowerInvariant();
            rewritten[i] = new Token(Tk.Var, name);
            if (!bound.Add(name)) continue;
            object val;
            if (name == "@__rowcount") val = rowCount;
            else if (name == "@__trancount") val = (long)tranCount;
            else if (scope.Vars.TryGetValue(name, out var v)) val = Values.ToSqlite(v.Value);
            else throw new SqlError(137, "Must declare the scalar variable \"" + t.Text + "\".");
            cmd.Parameters.AddWithValue(name, val ?? DBNull.Value);
        }
        CompareWithoutCase(rewritten, cmd);
        string sql = Token.Join(rewritten);
        if (sql.Contains("__sys_") || sql.Contains("__is_")) RefreshCatalog();
        cmd.CommandText = sql;
        if (Program.Verbose) Console.WriteLine("    sqlite: " + sql);
        return cmd;
    }

    static bool IsCompare(Token x) => x.Kind == Tk.Op && x.Text is "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=";

    /// <summary>
    /// Text literals and text parameters that are compared get COLLATE NOCASE, so that comparisons with
    /// expressions (not only with text columns, which are declared NOCASE) ignore case as Turkish_CI_AS does.
    /// </summary>
    static void CompareWithoutCase(List<Token> t, SqliteCommand cmd)
    {
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i];
            bool text = x.Kind == Tk.Str || (x.Kind == Tk.Var && cmd.Parameters.Contains(x.Text) && cmd.Parameters[x.Text].Value is string);
            if (!text) continue;
            if (!((i > 0 && IsCompare(t[i - 1])) || (i + 1 < t.Count && IsCompare(t[i + 1])))) continue;
            if (i + 1 < t.Count && t[i + 1].Is("COLLATE")) continue;
            // SQLite's NOCASE folds only ASCII letters, so letters outside ASCII, such as Turkish
            // ı, İ, ç and ş or accented letters, still compare with case, unlike a
            // case-insensitive SQL Server collation.
            t.Insert(i + 1, new Token(Tk.Word, "COLLATE"));
            t.Insert(i + 2, new Token(Tk.Word, "NOCASE"));
            i += 2;
        }
    }

    long NonQuery(List<Token> stmt, Scope scope)
    {
        InsertedDates(stmt);
        var rw = Rewriter.Rewrite(stmt);
        rw = JoinDml(rw);
        using var cmd = Command(rw, scope);
        return cmd.ExecuteNonQuery();
    }

    /// <summary>INSERT ... VALUES: a date literal ('2026-12-13', '2026-12-13 00:00:00') for a datetime or date column is stored in the one text form the comparisons use.</summary>
    void InsertedDates(List<Token> t)
    {
        int values = t.FindIndex(x => x.Is("VALUES")), open = t.FindIndex(x => x.IsOp("("));
        if (values < 0 || !t[0].Is("INSERT") || !t.Skip(values).Any(x => x.Kind == Tk.Str && Rewriter.DateLiteral.IsMatch(x.Text))) return;
        bool named = open > 0 && open < values;
        string table = t[(named ? open : values) - 1].Text;
        var types = named ? Rewriter.SplitArgs(t, open, Close(t, open)).Select(a => DeclaredType(table, t[a.Item1].Text)).ToList() : TableColumns(table);
        for (int i = values + 1; i < t.Count; i++)
        {
            if (!t[i].IsOp("(")) continue;
            var args = Rewriter.SplitArgs(t, i, Close(t, i));
            for (int k = 0; k < args.Count && k < types.Count; k++)
                if (args[k].Item2 - args[k].Item1 == 1 && t[args[k].Item1].Kind == Tk.Str && Rewriter.DateLiteral.IsMatch(t[args[k].Item1].Text)
                    && ColType.FromDecl(types[k]) is { Type: SqlType.DateTime or SqlType.Date } && Values.TryDate(t[args[k].Item1].Text, out var d))
                    t[args[k].Item1] = new Token(Tk.Str, Values.DateText(d));
            i = Close(t, i);
        }
    }

    ResultSet Query(List<Token> stmt, Scope scope, out Dictionary<string, ColType> hints, out List<ColType> positional)
    {
        stmt = Apply.Rewrite(stmt);
        (hints, positional) = Hints.Analyse(stmt, scope, this);
        var rw = Rewriter.Rewrite(stmt);
        using var cmd = Command(rw, scope);
        var rs = new ResultSet();
        using var r = cmd.ExecuteReader();
        int n = r.FieldCount;
        var decl = new ColType[n];
        for (int i = 0; i < n; i++)
        {
            string name = r.GetName(i);
            rs.Names.Add(NiceName(name, stmt, i));
            string dt = null;
            try { dt = r.GetDataTypeName(i); } catch { }
            if (dt != null && dt != "INTEGER" && dt != "REAL" && dt != "TEXT" && dt != "BLOB") decl[i] = ColType.FromDecl(dt);
            if (decl[i] != null && decl[i].Type == SqlType.Decimal && !dt.Contains('('))
            {
                // SQLite hands back "decimal" without (p, s): take them from the table's declaration
                if (i < positional.Count && positional[i] != null && positional[i].Type == SqlType.Decimal) decl[i] = positional[i];
                else if (hints.TryGetValue(name, out var hd) && hd.Type == SqlType.Decimal) decl[i] = hd;
                else decl[i] = new ColType(SqlType.Decimal, 38, 255);
            }
            if (decl[i] == null && i < positional.Count && positional[i] != null) decl[i] = positional[i];
            if (decl[i] == null && hints.TryGetValue(rs.Names[i], out var h)) decl[i] = h;
        }
        var raw = new List<object[]>();
        while (r.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
            raw.Add(row);
        }
        for (int i = 0; i < n; i++)
        {
            if (decl[i] == null) decl[i] = Infer(raw, i);
            if (decl[i].Type == SqlType.Decimal && decl[i].Scale == 255)
            {
                byte scale = 0;
                foreach (var row in raw) if (row[i] is double dv) scale = Math.Max(scale, (byte)((decimal.GetBits((decimal)dv)[3] >> 16) & 0xFF));
                decl[i] = new ColType(SqlType.Decimal, 38, Math.Min(scale, (byte)10));
            }
            rs.Types.Add(decl[i]);
        }
        foreach (var row in raw)
        {
            var o = new object[n];
            for (int i = 0; i < n; i++)
            {
                try { o[i] = Values.ToClr(row[i], decl[i]); }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                {
                    throw new SqlError(245, "Conversion failed when converting the value '" + row[i] + "' to data type " + decl[i] + ".");
                }
            }
            rs.Rows.Add(o);
        }
        return rs;
    }

    static string NiceName(string name, List<Token> stmt, int i)
    {
        // SQLite names an unnamed expression column after its text; SQL Server leaves it empty
        if (name.Contains('(') || name.Contains(' ') || name.StartsWith("'") || (name.Length > 0 && (char.IsDigit(name[0]) || name[0] == '-' || name[0] == '@'))) return "";
        return name;
    }

    static ColType Infer(List<object[]> rows, int i)
    {
        ColType best = null;
        bool allDates = true, anyText = false;
        foreach (var row in rows)
        {
            var v = row[i];
            if (v == null) continue;
            var t = ColType.FromValue(v);
            if (v is string s) { anyText = true; if (!ColType.LooksLikeDateTime(s)) allDates = false; continue; }
            if (best == null || (best.Type == SqlType.Int && t.Type == SqlType.BigInt) || ((best.Type == SqlType.Int || best.Type == SqlType.BigInt) && t.Type == SqlType.Float)) best = t;
        }
        if (anyText) return best == null && allDates ? new ColType(SqlType.DateTime) : new ColType(SqlType.NVarChar);
        if (best != null && best.Type == SqlType.Decimal)
        {
            byte scale = 0;
            foreach (var row in rows) if (row[i] is double dv) scale = Math.Max(scale, (byte)((decimal.GetBits((decimal)dv)[3] >> 16) & 0xFF));
            return new ColType(SqlType.Decimal, 38, Math.Min(scale, (byte)10));
        }
        return best ?? new ColType(SqlType.Int);
    }

    public List<string> TableColumns(string table)
    {
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT CASE WHEN type = 'INTEGER' THEN IFNULL((SELECT i.type FROM __identity i WHERE i.tbl = @t AND i.col = p.name), 'int') ELSE type END FROM pragma_table_info(@t) p ORDER BY cid";
        cmd.Parameters.AddWithValue("@t", table);
        var res = new List<string>();
        using var r = cmd.ExecuteReader();
        while (r.Read()) res.Add(r.GetString(0));
        return res;
    }

    public string DeclaredType(string table, string column)
    {
        using var cmd = conn.CreateCommand();
        // identity columns are kept as INTEGER PRIMARY KEY; __identity remembers a bigint/smallint declaration
        cmd.CommandText = "SELECT CASE WHEN type = 'INTEGER' THEN IFNULL((SELECT i.type FROM __identity i WHERE i.tbl = @t AND i.col = @c), 'int') ELSE type END FROM pragma_table_info(@t) WHERE name = @c COLLATE NOCASE";
        cmd.Parameters.AddWithValue("@t", table);
        cmd.Parameters.AddWithValue("@c", column);
        return cmd.ExecuteScalar() as string;
    }
}
