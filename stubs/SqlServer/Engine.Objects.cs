// A stand-in for SQL Server: DDL, databases, catalog views, stored procedures and EXEC for the engine.
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed partial class Engine
{
    /// <summary>
    /// Runs SQL Server DDL and procedures on SQLite. Table, index and view statements are reshaped
    /// into SQLite syntax, and each database is its own file. Catalog views come from temp tables
    /// that RefreshCatalog refills, procedures are stored as text and re-parsed at every EXEC, and
    /// UPDATE or DELETE with joins becomes rowid subqueries. These text types get COLLATE NOCASE,
    /// which folds only ASCII letters, unlike SQL Server's case-insensitive collations.
    /// </summary>
    static readonly HashSet<string> TextTypes = new(StringComparer.OrdinalIgnoreCase) { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname", "uniqueidentifier", "xml" };

    // ---------------------------------------------------------------- databases

    void CreateDatabase(Ctx c)
    {
        int end = StatementEnd(c.T, c.Pos);
        string name = c.T[c.Pos + 2].Text;
        c.Pos = end;
        if (DatabaseExists(name)) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
        if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new SqlError(102, "Incorrect database name '" + name + "'.");
        Open(name).Dispose();
        Done(c, 0, 0, 0, false);
    }

    void DropDatabase(Ctx c)
    {
        int end = StatementEnd(c.T, c.Pos);
        string name = c.T[c.Pos + 2].Text;
        c.Pos = end;
        if (name.Equals(Database, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3702, "Cannot drop database \"" + name + "\" because it is currently in use.");
        if (!DatabaseExists(name)) throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
        // Pools are cleared so that no pooled connection holds the file; the file and its -wal and
        // -shm companions are then deleted, and any deletion error is ignored.
        SqliteConnection.ClearAllPools();
        foreach (var suffix in new[] { "", "-wal", "-shm" }) { try { File.Delete(PathOf(RealName(name)) + suffix); } catch { } }
        Done(c, 0, 0, 0, false);
    }

    // ---------------------------------------------------------------- catalog

    public static long ObjectId(string name)
    {
        // a stable positive id per name, case-insensitive
        uint h = 2166136261;
        // FNV-1a over the upper-cased characters, masked to 30 bits plus 1000. Ids lie in
        // 1000..1073742823 and are the same in every run and database, unlike SQL Server's
        // allocated ids, and two names can share one.
        foreach (char ch in name.ToUpperInvariant()) { h ^= ch; h *= 16777619; }
        return (h & 0x3FFFFFFF) + 1000;
    }

    public long? ObjectIdOf(string name)
    {
        var toks = Token.Lex(name ?? "");
        if (toks.Count == 0) return null;
        // Only the last part of a dotted name is looked up, so schema and database prefixes are
        // ignored.
        string bare = toks[^1].Text;
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT name FROM sqlite_master WHERE name = @n COLLATE NOCASE UNION ALL SELECT name FROM __procedures WHERE name = @n";
        cmd.Parameters.AddWithValue("@n", bare);
        var r = cmd.ExecuteScalar() as string;
        if (r == null && bare.StartsWith("#"))
        {
            cmd.CommandText = "SELECT name FROM temp.sqlite_master WHERE name = @n COLLATE NOCASE";
            r = cmd.ExecuteScalar() as string;
        }
        return r == null ? null : ObjectId(r);
    }

    void RefreshCatalog()
    {
        var sb = new StringBuilder();
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __sys_databases(name TEXT COLLATE NOCASE, database_id INTEGER, dbid INTEGER, state INTEGER, state_desc TEXT, collation_name TEXT, compatibility_level INTEGER);");
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __sys_languages(name TEXT COLLATE NOCASE, alias TEXT, dateformat TEXT, datefirst INTEGER, langid INTEGER);");
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __sys_objects(name TEXT COLLATE NOCASE, object_id INTEGER, id INTEGER, type TEXT, xtype TEXT, type_desc TEXT, schema_id INTEGER, parent_object_id INTEGER);");
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __sys_tables(name TEXT COLLATE NOCASE, object_id INTEGER, type TEXT, schema_id INTEGER);");
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __sys_procedures(name TEXT COLLATE NOCASE, object_id INTEGER, type TEXT);");
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __sys_indexes(name TEXT COLLATE NOCASE, object_id INTEGER, index_id INTEGER, is_unique INTEGER);");
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __sys_columns(name TEXT COLLATE NOCASE, object_id INTEGER, column_id INTEGER);");
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __sys_database_files(file_id INTEGER, name TEXT COLLATE NOCASE, type INTEGER, physical_name TEXT, size INTEGER);");
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __is_tables(TABLE_CATALOG TEXT, TABLE_SCHEMA TEXT, TABLE_NAME TEXT COLLATE NOCASE, TABLE_TYPE TEXT);");
        sb.Append("CREATE TEMP TABLE IF NOT EXISTS __is_columns(TABLE_CATALOG TEXT, TABLE_SCHEMA TEXT, TABLE_NAME TEXT COLLATE NOCASE, COLUMN_NAME TEXT COLLATE NOCASE, ORDINAL_POSITION INTEGER, DATA_TYPE TEXT, IS_NULLABLE TEXT);");
        sb.Append("DELETE FROM __sys_databases; DELETE FROM __sys_languages; DELETE FROM __sys_objects; DELETE FROM __sys_tables; DELETE FROM __sys_procedures; DELETE FROM __sys_indexes; DELETE FROM __sys_columns; DELETE FROM __sys_database_files; DELETE FROM __is_tables; DELETE FROM __is_columns;");
        sb.Append("INSERT INTO __sys_languages VALUES ('us_english', 'English', 'mdy', 7, 0);");
        using (var cmd = conn.CreateCommand()) { cmd.CommandText = sb.ToString(); cmd.ExecuteNonQuery(); }
        using (var cmd = conn.CreateCommand())
        {
            // Every database gets the same fixed values: collation Turkish_CI_AS, compatibility
            // level 150 and state ONLINE.
            cmd.CommandText = "INSERT INTO __sys_databases VALUES (@n, @i, @i, 0, 'ONLINE', 'Turkish_CI_AS', 150)";
            var pn = cmd.Parameters.Add("@n", SqliteType.Text); var pi = cmd.Parameters.Add("@i", SqliteType.Integer);
            int id = 1;
            // Ids run 1, 5, 6, 7 and so on: the first database gets 1 and each later one id + 3,
            // so 2 to 4 are never given out.
            foreach (var n in DatabaseNames()) { pn.Value = n; pi.Value = id == 1 ? 1 : id + 3; id++; cmd.ExecuteNonQuery(); }
            cmd.Parameters.Clear();
            cmd.CommandText = "INSERT INTO __sys_database_files VALUES (1, @n, 0, @p, 1024), (2, @l, 1, @p, 128)";
            cmd.Parameters.AddWithValue("@n", Database); cmd.Parameters.AddWithValue("@l", Database + "_log"); cmd.Parameters.AddWithValue("@p", PathOf(Database));
            cmd.ExecuteNonQuery();
        }
        var objects = new List<(string name, string type)>();
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = "SELECT name, type, tbl_name FROM sqlite_master WHERE name NOT LIKE 'sqlite%' AND substr(name, 1, 2) <> '__' UNION ALL SELECT name, 'proc', '' FROM __procedures";
            using var r = cmd.ExecuteReader();
            while (r.Read()) objects.Add((r.GetString(0), r.GetString(1) + "|" + r.GetString(2)));
        }
        using (var cmd = conn.CreateCommand())
        {
            var ins = new StringBuilder();
            int k = 0;
            foreach (var (name, typeAndTable) in objects)
            {
                var parts = typeAndTable.Split('|');
                string kind = parts[0], tbl = parts[1];
                string pn = "@p" + k++;
                cmd.Parameters.AddWithValue(pn, name);
                long id = ObjectId(name);
                switch (kind)
                {
                    case "table":
                        ins.Append($"INSERT INTO __sys_objects VALUES ({pn}, {id}, {id}, 'U', 'U', 'USER_TABLE', 1, 0);");
                        ins.Append($"INSERT INTO __sys_tables VALUES ({pn}, {id}, 'U', 1);");
                        ins.Append($"INSERT INTO __is_tables VALUES ('{Database.Replace("'", "''")}', 'dbo', {pn}, 'BASE TABLE');");
                        // DATA_TYPE is the declared text, for example nvarchar(50), where SQL
                        // Server reports nvarchar alone; positions are cid + 1, so they are
                        // 1-based.
                        ins.Append($"INSERT INTO __is_columns SELECT '{Database.Replace("'", "''")}', 'dbo', {pn}, name, cid + 1, type, CASE WHEN \"notnull\" THEN 'NO' ELSE 'YES' END FROM pragma_table_info({pn});");
                        ins.Append($"INSERT INTO __sys_columns SELECT name, {id}, cid + 1 FROM pragma_table_info({pn});");
                        break;
                    case "view":
                        ins.Append($"INSERT INTO __sys_objects VALUES ({pn}, {id}, {id}, 'V', 'V', 'VIEW', 1, 0);");
                        ins.Append($"INSERT INTO __is_tables VALUES ('{Database.Replace("'", "''")}', 'dbo', {pn}, 'VIEW');");
                        break;
                    case "index":
                        // index_id is the name's hash mod 1000 plus 2, so it lies in 2..1001, and
                        // is_unique is 0 even for unique indexes.
                        ins.Append($"INSERT INTO __sys_indexes VALUES ({pn}, {ObjectId(tbl)}, {id % 1000 + 2}, 0);");
                        break;
                    case "proc":
                        ins.Append($"INSERT INTO __sys_objects VALUES ({pn}, {id}, {id}, 'P', 'P', 'SQL_STORED_PROCEDURE', 1, 0);");
                        ins.Append($"INSERT INTO __sys_procedures VALUES ({pn}, {id}, 'P');");
                        break;
                }
            }
            if (ins.Length > 0) { cmd.CommandText = ins.ToString(); cmd.ExecuteNonQuery(); }
        }
    }

    // ---------------------------------------------------------------- DDL

    void Ddl(List<Token> stmt, Ctx c)
    {
        string sql;
        // CREATE TABLE is matched before the test for any INDEX token, since a table definition
        // can hold INDEX clauses.
        if (stmt[0].Is("CREATE") && stmt.Count > 2 && stmt[1].Is("TABLE")) sql = CreateTable(stmt);
        else if (stmt[0].Is("CREATE") && stmt.Any(t => t.Is("INDEX"))) sql = CreateIndex(stmt);
        else if (stmt[0].Is("ALTER") && stmt.Count > 3 && stmt[1].Is("TABLE"))
        {
            sql = AlterTable(stmt);
            if (sql == null) return;
        }
        else if (stmt[0].Is("TRUNCATE")) sql = "DELETE FROM " + Token.Join(Rewriter.Rewrite(stmt.Skip(2).ToList()));
        else if (stmt[0].Is("DROP") && stmt.Count > 2 && (stmt[1].Is("TABLE") || stmt[1].Is("VIEW") || stmt[1].Is("INDEX")))
        {
            var rest = Rewriter.Rewrite(stmt.Skip(2).ToList());
            // DROP INDEX name ON table
            int on = rest.FindIndex(t => t.Is("ON"));
            if (on > 0) rest = rest.Take(on).ToList();
            if (rest.Count >= 3 && rest[1].IsOp(".") && stmt[1].Is("INDEX")) rest = rest.Skip(2).ToList();
            sql = "DROP " + stmt[1].Upper + " " + Token.Join(rest);
        }
        else if (stmt[0].Is("CREATE") && stmt.Count > 2 && stmt[1].Is("VIEW") || stmt[0].Is("ALTER") && stmt.Count > 2 && stmt[1].Is("VIEW"))
        {
            var rw = Rewriter.Rewrite(stmt.Skip(2).ToList());
            if (stmt[0].Is("ALTER")) { using var d = conn.CreateCommand(); d.CommandText = "DROP VIEW IF EXISTS " + rw[0].Sql(); d.ExecuteNonQuery(); }
            sql = "CREATE VIEW " + Token.Join(rw);
        }
        else if (stmt[0].Is("CREATE") || stmt[0].Is("ALTER") || stmt[0].Is("DROP"))
        {
            // triggers, functions, schemas, users, logins: accepted and ignored by the stand-in
            if (Program.Verbose) Console.WriteLine("  ignored: " + Token.Join(stmt));
            return;
        }
        else sql = Token.Join(Rewriter.Rewrite(stmt));
        if (Program.Verbose) Console.WriteLine("    sqlite: " + sql);
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    /// <summary>Skips T-SQL storage options: ON [PRIMARY], TEXTIMAGE_ON, WITH (...), CLUSTERED.</summary>
    static List<Token> DropStorage(List<Token> t)
    {
        var r = new List<Token>();
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i];
            if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED") || x.Is("ROWGUIDCOL")) continue;
            if ((x.Is("ON") || x.Is("TEXTIMAGE_ON") || x.Is("FILESTREAM_ON")) && i + 1 < t.Count && (t[i + 1].Is("PRIMARY") && (i + 2 >= t.Count || !t[i + 2].Is("KEY")) || t[i + 1].Kind == Tk.Quoted && t[i + 1].Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)))
            { i++; continue; }
            if (x.Is("WITH") && i + 1 < t.Count && t[i + 1].IsOp("(")) { i = Close(t, i + 1); continue; }
            // SQL Server collation names do not exist in SQLite, so COLLATE and its name are
            // dropped; ColumnDef adds NOCASE by type instead.
            if (x.Is("COLLATE") && i + 1 < t.Count) { i++; continue; }
            if (x.Is("NOT") && i + 2 < t.Count && t[i + 1].Is("FOR") && t[i + 2].Is("REPLICATION")) { i += 2; continue; }
            r.Add(x);
        }
        return r;
    }

    string CreateTable(List<Token> stmt)
    {
        var t = DropStorage(stmt);
        // CREATE TABLE name ( defs )
        int open = t.FindIndex(x => x.IsOp("("));
        var nameToks = Rewriter.Rewrite(t.GetRange(2, open - 2));
        bool temp = nameToks.Count > 0 && nameToks[^1].Text.StartsWith("#");
        int close = Close(t, open);
        var defs = Rewriter.SplitArgs(t, open, close);
        var cols = new List<List<Token>>();
        var constraints = new List<List<Token>>();
        string identityCol = null;
        foreach (var (s, e) in defs)
        {
            var d = t.GetRange(s, e - s);
            if (d.Count == 0) continue;
            if (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("FOREIGN") || d[0].Is("UNIQUE") || d[0].Is("CHECK") || d[0].Is("INDEX")) constraints.Add(d);
            else
            {
                if (d.Any(x => x.Is("IDENTITY"))) identityCol = d[0].Text;
                cols.Add(d);
            }
        }
        var outDefs = new List<string>();
        foreach (var d in cols) outDefs.Add(ColumnDef(d, identityCol != null && d[0].Text == identityCol));
        foreach (var d in constraints)
        {
            var k = d.ToList();
            if (k[0].Is("CONSTRAINT")) k.RemoveRange(0, 2);
            if (k[0].Is("INDEX")) continue;
            if (k[0].Is("PRIMARY") && identityCol != null)
            {
                int po = k.FindIndex(x => x.IsOp("("));
                var pkCols = k.Skip(po + 1).TakeWhile(x => !x.IsOp(")")).Where(x => x.IsName && !x.Is("ASC") && !x.Is("DESC")).ToList();
                // A primary key on the identity column alone is dropped, since that column is
                // INTEGER PRIMARY KEY already. Any other primary key becomes UNIQUE: for example,
                // PRIMARY KEY (A, B) with identity Id gives UNIQUE (A, B).
                if (pkCols.Count == 1 && pkCols[0].Text.Equals(identityCol, StringComparison.OrdinalIgnoreCase)) continue;
                k[0] = new Token(Tk.Word, "UNIQUE"); k.RemoveAt(1);
            }
            outDefs.Add(Token.Join(Rewriter.Rewrite(k)));
        }
        string create = "CREATE " + (temp ? "TEMP " : "") + "TABLE " + Token.Join(nameToks) + " (" + string.Join(", ", outDefs) + ")";
        var idType = identityCol == null ? null : cols.First(d => d[0].Text == identityCol)[1].Text.ToLowerInvariant();
        if (idType != null && idType != "int" && !temp)
            create += "; INSERT INTO __identity VALUES ('" + nameToks[^1].Text.Replace("'", "''") + "', '" + identityCol.Replace("'", "''") + "', '" + idType.Replace("'", "''") + "')";
        return create;
    }

    string ColumnDef(List<Token> d, bool identity)
    {
        var name = d[0];
        int i = 1;
        // type name with optional (n) / (p, s) / (max)
        var type = new StringBuilder();
        string baseType = "";
        if (i < d.Count && (d[i].Kind == Tk.Word || d[i].Kind == Tk.Quoted) && !d[i].Is("AS"))
        {
            baseType = d[i].Text.ToLowerInvariant();
            type.Append(baseType); i++;
            if (i < d.Count && d[i].IsOp("("))
            {
                int cl = Close(d, i);
                var inner = d.GetRange(i + 1, cl - i - 1);
                if (!(inner.Count == 1 && inner[0].Is("max"))) type.Append("(" + Token.Join(inner) + ")");
                i = cl + 1;
            }
        }
        // IDENTITY seed and increment are not kept: AUTOINCREMENT numbers from 1 in steps of 1.
        if (identity) return new Token(Tk.Quoted, name.Text).Sql() + " INTEGER PRIMARY KEY AUTOINCREMENT";
        var rest = new List<Token>();
        for (; i < d.Count; i++)
        {
            if (d[i].Is("IDENTITY")) { if (i + 1 < d.Count && d[i + 1].IsOp("(")) i = Close(d, i + 1); continue; }
            if (d[i].Is("CONSTRAINT")) { i++; continue; }
            rest.Add(d[i]);
        }
        var rw = Rewriter.Rewrite(rest);
        // DEFAULT getdate() needs parentheses in SQLite
        for (int k = 0; k < rw.Count - 1; k++)
        {
            if (rw[k].Is("DEFAULT") && !rw[k + 1].IsOp("(") && rw[k + 1].Kind == Tk.Word && k + 2 < rw.Count && rw[k + 2].IsOp("("))
            {
                int cl = Close(rw, k + 2);
                rw.Insert(cl + 1, new Token(Tk.Op, ")")); rw.Insert(k + 1, new Token(Tk.Op, "("));
            }
        }
        string collate = TextTypes.Contains(baseType) ? " COLLATE NOCASE" : "";
        // nvarchar(n) and the like hold at most n characters: longer values fail as SQL Server's 8152
        string check = "";
        // Unlike SQL Server, char(n) values are not padded to n; only the length is capped, so
        // nvarchar(50) on Name adds CHECK (length("Name") <= 50).
        var size = System.Text.RegularExpressions.Regex.Match(type.ToString(), @"^(n?var)?n?char\((\d+)\)$");
        if (size.Success) check = " CONSTRAINT " + new Token(Tk.Quoted, "__len_" + name.Text).Sql() + " CHECK (length(" + new Token(Tk.Quoted, name.Text).Sql() + ") <= " + size.Groups[2].Value + ")";
        var binSize = System.Text.RegularExpressions.Regex.Match(type.ToString(), @"^(var)?binary\((\d+)\)$");
        if (binSize.Success) check = " CONSTRAINT " + new Token(Tk.Quoted, "__len_" + name.Text).Sql() + " CHECK (length(" + new Token(Tk.Quoted, name.Text).Sql() + ") <= " + binSize.Groups[2].Value + ")";
        return new Token(Tk.Quoted, name.Text).Sql() + " " + type + collate + (rw.Count > 0 ? " " + Token.Join(rw) : "") + check;
    }

    string CreateIndex(List<Token> stmt)
    {
        var t = DropStorage(stmt);
        int inc = t.FindIndex(x => x.Is("INCLUDE"));
        if (inc > 0) { int cl = Close(t, inc + 1); t.RemoveRange(inc, cl - inc + 1); }
        int where = t.FindIndex(x => x.Is("WHERE"));
        bool unique = t.Any(x => x.Is("UNIQUE"));
        int idx = t.FindIndex(x => x.Is("INDEX"));
        var rw = Rewriter.Rewrite(t.Skip(idx + 1).ToList());
        // With IF NOT EXISTS, creating an index whose name already exists succeeds silently, where
        // SQL Server raises an error; INCLUDE columns were already cut out.
        return "CREATE " + (unique ? "UNIQUE " : "") + "INDEX IF NOT EXISTS " + Token.Join(rw);
    }

    string AlterTable(List<Token> stmt)
    {
        var t = DropStorage(stmt);
        var table = Rewriter.Rewrite(t.GetRange(2, 1 + (t.Count > 4 && t[3].IsOp(".") ? 2 : 0)));
        int at = 2 + table.Count + (t.Count > 4 && t[3].IsOp(".") ? 2 : 0);
        at = t.FindIndex(2, x => x.Is("ADD") || x.Is("DROP") || x.Is("ALTER") || x.Is("CHECK") || x.Is("NOCHECK") || x.Is("WITH"));
        if (at < 0) return null;
        if (t[at].Is("ADD"))
        {
            if (t[at + 1].Is("CONSTRAINT") || t[at + 1].Is("PRIMARY") || t[at + 1].Is("FOREIGN") || t[at + 1].Is("UNIQUE") || t[at + 1].Is("CHECK") || t[at + 1].Is("DEFAULT"))
                return null; // constraints added later are accepted; SQLite cannot add them
            var defs = Rewriter.SplitArgs(t, at, t.Count);
            var sb = new StringBuilder();
            foreach (var (s, e) in defs)
            {
                var d = t.GetRange(s, e - s);
                if (d.Count > 0 && d[0].Is("COLUMN")) d.RemoveAt(0);
                sb.Append("ALTER TABLE " + Token.Join(table) + " ADD COLUMN " + ColumnDef(d, false) + ";");
            }
            return sb.ToString();
        }
        if (t[at].Is("DROP") && at + 1 < t.Count && t[at + 1].Is("COLUMN"))
            return "ALTER TABLE " + Token.Join(table) + " DROP COLUMN " + t[at + 2].Sql();
        // ALTER COLUMN, CHECK, NOCHECK and the other forms land here and are accepted with no
        // change to the table.
        return null;
    }

    // ---------------------------------------------------------------- procedures

    sealed class ProcParam { public string Name; public ColType Type; public List<Token> Default; public bool Output; }

    void CreateProcedure(Ctx c)
    {
        bool alter = c.Cur.Is("ALTER");
        // the procedure is the rest of the batch
        var toks = c.T.GetRange(c.Pos, c.T.Count - c.Pos);
        c.Pos = c.T.Count;
        int nameAt = 2;
        var nameToks = new List<Token>();
        int i = nameAt;
        while (i < toks.Count && (toks[i].IsName || toks[i].IsOp(".")) && !toks[i].Is("AS")) { nameToks.Add(toks[i]); i++; if (i < toks.Count && !toks[i].IsOp(".") && !nameToks[^1].IsOp(".")) break; }
        string name = nameToks[^1].Text;
        string text = Token.Join(toks);
        using var cmd = conn.CreateCommand();
        cmd.CommandText = alter ? "INSERT OR REPLACE INTO __procedures(name, text) VALUES (@n, @t)" : "INSERT INTO __procedures(name, text) VALUES (@n, @t)";
        cmd.Parameters.AddWithValue("@n", name);
        cmd.Parameters.AddWithValue("@t", text);
        try { cmd.ExecuteNonQuery(); }
        catch (SqliteException) { throw new SqlError(2714, "There is already an object named '" + name + "' in the database."); }
        Done(c, 0, 0, 0, false);
    }

    void DropProcedure(Ctx c)
    {
        int end = StatementEnd(c.T, c.Pos);
        var toks = c.T.GetRange(c.Pos + 2, end - c.Pos - 2);
        c.Pos = end;
        bool ifExists = toks.Count > 2 && toks[0].Is("IF") && toks[1].Is("EXISTS");
        string name = toks[^1].Text;
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "DELETE FROM __procedures WHERE name = @n";
        cmd.Parameters.AddWithValue("@n", name);
        int n;
        n = cmd.ExecuteNonQuery();
        if (n == 0 && !ifExists) throw new SqlError(3701, "Cannot drop the procedure '" + name + "', because it does not exist or you do not have permission.");
        Done(c, 0, 0, 0, false);
    }

    (List<ProcParam>, List<Token>) LoadProcedure(string name)
    {
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT text FROM __procedures WHERE name = @n";
        cmd.Parameters.AddWithValue("@n", name);
        var text = cmd.ExecuteScalar() as string;
        if (text == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
        var t = Token.Lex(text);
        int i = 2;
        while (i < t.Count && (t[i].IsName || t[i].IsOp(".")) && !t[i].Is("AS")) { i++; if (i < t.Count && t[i].Kind == Tk.Var || t[i].IsOp("(")) break; }
        var pars = new List<ProcParam>();
        if (i < t.Count && t[i].IsOp("(")) i++;
        while (i < t.Count && t[i].Kind == Tk.Var)
        {
            var p = new ProcParam { Name = t[i].Text }; i++;
            if (t[i].Is("AS")) i++;
            int ts = i; i++;
            if (i < t.Count && t[i].IsOp("(")) i = Close(t, i) + 1;
            // Where FromDecl gives null, the parameter is typed nvarchar.
            p.Type = ColType.FromDecl(Token.Join(t.GetRange(ts, i - ts))) ?? new ColType(SqlType.NVarChar);
            if (i < t.Count && t[i].IsOp("="))
            {
                i++; int ds = i;
                while (i < t.Count && !t[i].IsOp(",") && !t[i].Is("AS") && !t[i].Is("OUT") && !t[i].Is("OUTPUT") && !t[i].IsOp(")")) i++;
                p.Default = t.GetRange(ds, i - ds);
            }
            while (i < t.Count && (t[i].Is("OUT") || t[i].Is("OUTPUT") || t[i].Is("READONLY"))) { p.Output = true; i++; }
            pars.Add(p);
            if (i < t.Count && t[i].IsOp(",")) i++;
        }
        if (i < t.Count && t[i].IsOp(")")) i++;
        while (i < t.Count && t[i].Is("WITH")) i += 2;
        if (i < t.Count && t[i].Is("AS")) i++;
        return (pars, t.GetRange(i, t.Count - i));
    }

    Outcome CallProcedure(string name, List<(string Name, object Value, bool Output, ColType Type)> args, TdsWriter w, out int status, out Dictionary<string, Var> outs)
    {
        var (pars, body) = LoadProcedure(name);
        var scope = new Scope { InProc = true };
        int pos = 0;
        foreach (var p in pars)
        {
            var v = new Var { Type = p.Type, Output = p.Output };
            var a = args.FirstOrDefault(x => x.Name != null && x.Name.Equals(p.Name, StringComparison.OrdinalIgnoreCase));
            if (a.Name == null && pos < args.Count && string.IsNullOrEmpty(args[pos].Name)) a = args[pos];
            pos++;
            if (a.Name != null || (a.Type != null)) v.Value = Coerce(a.Value, p.Type);
            else if (p.Default != null) v.Value = Coerce(Eval(p.Default, scope), p.Type);
            else throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + p.Name + "', which was not supplied.");
            scope.Vars[p.Name] = v;
        }
        if (Program.Verbose) Console.WriteLine("  proc " + name);
        var ctx = new Ctx { T = body, Pos = 0, Scope = scope, W = w, InProc = true, Outcome = new Outcome() };
        int savedNoCount = noCount ? 1 : 0;
        try
        {
            while (ctx.Pos < body.Count && !scope.Returned) Statement(ctx);
        }
        finally { noCount = savedNoCount == 1; }
        status = scope.Return ?? 0;
        outs = scope.Vars;
        return ctx.Outcome;
    }

    void ExecStatement(Ctx c)
    {
        int end = StatementEnd(c.T, c.Pos);
        var t = c.T.GetRange(c.Pos + 1, end - c.Pos - 1);
        c.Pos = end;
        if (t.Count == 0) return;
        // EXEC ('dynamic sql' + ...)
        if (t[0].IsOp("(") || t[0].Kind == Tk.Var && t.Count == 1)
        {
            string sql = Convert.ToString(Eval(t, c.Scope));
            var inner = new Ctx { T = Token.Lex(sql), Pos = 0, Scope = new Scope(), W = c.W, InProc = c.InProc, Outcome = c.Outcome };
            while (inner.Pos < inner.T.Count) Statement(inner);
            return;
        }
        // EXEC @rc = name args
        string rcVar = null;
        if (t[0].Kind == Tk.Var && t.Count > 2 && t[1].IsOp("=")) { rcVar = t[0].Text; t = t.Skip(2).ToList(); }
        int nameEnd = 0;
        while (nameEnd < t.Count && (t[nameEnd].IsName || t[nameEnd].IsOp(".")) && (nameEnd == 0 || t[nameEnd].IsOp(".") || t[nameEnd - 1].IsOp("."))) nameEnd++;
        string name = t[nameEnd - 1].Text;
        var argToks = t.Skip(nameEnd).ToList();
        var args = new List<(string Name, object Value, bool Output, ColType Type)>();
        var outMap = new List<(string param, string var)>();
        foreach (var (s, e) in Rewriter.SplitArgs(Wrap(argToks), 0, argToks.Count + 1))
        {
            var a = Wrap(argToks).GetRange(s, e - s);
            string pname = null;
            if (a.Count > 2 && a[0].Kind == Tk.Var && a[1].IsOp("=")) { pname = a[0].Text; a = a.Skip(2).ToList(); }
            bool output = a.Count > 0 && (a[^1].Is("OUTPUT") || a[^1].Is("OUT"));
            if (output) { a = a.Take(a.Count - 1).ToList(); if (a.Count == 1 && a[0].Kind == Tk.Var) outMap.Add((pname, a[0].Text)); }
            object v = a.Count == 1 && a[0].Is("DEFAULT") ? null : Eval(a, c.Scope);
            args.Add((pname, v, output, ColType.FromValue(v)));
        }
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            var scope = new Scope { InProc = true };
            // Arguments from the third on are bound by name and typed from their values. Unlike
            // SQL Server, the declaration string in the second is not read and OUTPUT values are
            // not copied back.
            for (int k = 2; k < args.Count; k++) if (args[k].Name != null) scope.Vars[args[k].Name] = new Var { Value = args[k].Value, Type = args[k].Type };
            var inner = new Ctx { T = Token.Lex(Convert.ToString(args[0].Value)), Pos = 0, Scope = scope, W = c.W, InProc = true, Outcome = c.Outcome };
            while (inner.Pos < inner.T.Count && !scope.Returned) Statement(inner);
            return;
        }
        var o = CallProcedure(name, args, c.W, out int status, out var outs);
        if (o.LastDoneAt >= 0) c.Outcome.LastDoneAt = o.LastDoneAt;
        if (rcVar != null && c.Scope.Vars.TryGetValue(rcVar, out var rv)) rv.Value = (long)status;
        for (int k = 0; k < args.Count; k++)
        {
            if (!args[k].Output) continue;
            // map by name, or by position
            var (pars, _) = LoadProcedure(name);
            string pn = args[k].Name ?? (k < pars.Count ? pars[k].Name : null);
            var target = outMap.FirstOrDefault(m => m.param == args[k].Name);
            if (pn != null && target.var != null && outs.TryGetValue(pn, out var ov) && c.Scope.Vars.TryGetValue(target.var, out var tv)) tv.Value = Coerce(ov.Value, tv.Type);
        }
    }

    /// <summary>
    /// UPDATE a SET ... FROM T a INNER JOIN U b ON cond WHERE w  becomes SQLite's own
    /// UPDATE T AS a SET ... FROM U AS b WHERE (cond) AND (w), when the target is the first table and one inner join follows.
    /// </summary>
    static string NativeUpdateFrom(List<Token> t, int setAt, int fromAt, List<Token> from, List<Token> where, string target)
    {
        int i = 0;
        if (from.Count < 6 || !from[0].IsName) return null;
        string table = from[0].Text; i = 1;
        if (from[i].Is("AS")) i++;
        string alias = table;
        if (from[i].IsName && !from[i].Is("INNER") && !from[i].Is("JOIN")) { alias = from[i].Text; i++; }
        if (!alias.Equals(target, StringComparison.OrdinalIgnoreCase) && !table.Equals(target, StringComparison.OrdinalIgnoreCase)) return null;
        if (from[i].Is("INNER")) i++;
        if (!from[i].Is("JOIN")) return null;
        i++;
        int d = 0, on = -1;
        for (int k = i; k < from.Count; k++)
        {
            if (from[k].IsOp("(")) d++; else if (from[k].IsOp(")")) d--;
            else if (d == 0 && (from[k].Is("JOIN") || from[k].Is("LEFT") || from[k].Is("RIGHT") || from[k].Is("CROSS") || from[k].IsOp(","))) return null;
            else if (d == 0 && from[k].Is("ON") && on < 0) on = k;
        }
        if (on < 0) return null;
        var joined = from.GetRange(i, on - i);
        var cond = from.GetRange(on + 1, from.Count - on - 1);
        var sets = Rewriter.SplitArgs(Wrap(t.GetRange(setAt + 1, fromAt - setAt - 1)), 0, fromAt - setAt);
        var wrapped = Wrap(t.GetRange(setAt + 1, fromAt - setAt - 1));
        var parts = new List<string>();
        foreach (var (s, e) in sets)
        {
            var a = wrapped.GetRange(s, e - s);
            int eq = a.FindIndex(x => x.IsOp("="));
            parts.Add(a[eq - 1].Sql() + " = " + Token.Join(a.Skip(eq + 1)));
        }
        string w = "WHERE (" + Token.Join(cond) + ")" + (where.Count > 0 ? " AND (" + Token.Join(where) + ")" : "");
        return $"UPDATE {new Token(Tk.Quoted, table).Sql()} AS {new Token(Tk.Quoted, alias).Sql()} SET {string.Join(", ", parts)} FROM {Token.Join(joined)} {w}";
    }

    static List<Token> Wrap(List<Token> t)
    {
        var r = new List<Token> { new Token(Tk.Op, "(") };
        r.AddRange(t); r.Add(new Token(Tk.Op, ")"));
        return r;
    }

    // ---------------------------------------------------------------- UPDATE / DELETE with FROM and JOIN

    /// <summary>
    /// UPDATE a SET x = e FROM T a JOIN ... WHERE w  becomes
    /// UPDATE T AS __u SET x = (SELECT e FROM T a JOIN ... WHERE (w) AND a.rowid = __u.rowid) WHERE __u.rowid IN (SELECT a.rowid FROM ... WHERE w);
    /// DELETE a FROM T a JOIN ... WHERE w  becomes  DELETE FROM T WHERE rowid IN (SELECT a.rowid FROM ... WHERE w).
    /// </summary>
    List<Token> JoinDml(List<Token> t)
    {
        if (t.Count < 4) return t;
        bool update = t[0].Is("UPDATE"), delete = t[0].Is("DELETE");
        if (!update && !delete) return t;
        int fromAt = -1, setAt = -1, whereAt = -1, depth = 0;
        for (int i = 1; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) depth++;
            else if (t[i].IsOp(")")) depth--;
            else if (depth == 0 && t[i].Is("SET") && setAt < 0) setAt = i;
            else if (depth == 0 && t[i].Is("FROM") && !(delete && i == 1)) { if (fromAt < 0) fromAt = i; }
            else if (depth == 0 && t[i].Is("WHERE") && fromAt >= 0 && whereAt < 0) whereAt = i;
        }
        if (fromAt < 0) return t;
        int targetAt = update ? 1 : (t[1].Is("FROM") ? 2 : 1);
        string target = t[targetAt].Text;
        var from = t.GetRange(fromAt + 1, (whereAt < 0 ? t.Count : whereAt) - fromAt - 1);
        var where = whereAt < 0 ? new List<Token>() : t.GetRange(whereAt + 1, t.Count - whereAt - 1);
        // find the target's table in FROM: "Table alias", "Table AS alias" or the table itself
        string table = target, alias = target;
        for (int i = 0; i < from.Count; i++)
        {
            if (!from[i].IsName) continue;
            int j = i + 1;
            if (j < from.Count && from[j].Is("AS")) j++;
            if (j < from.Count && from[j].IsName && from[j].Text.Equals(target, StringComparison.OrdinalIgnoreCase) && !(i > 0 && from[i - 1].IsOp("."))) { table = from[i].Text; alias = target; break; }
        }
        var whereTail = where.Count > 0 ? "WHERE (" + Token.Join(where) + ")" : "WHERE 1=1";
        string fromText = Token.Join(from);
        string aliasSql = new Token(Tk.Quoted, alias).Sql(), tableSql = new Token(Tk.Quoted, table).Sql();
        string sql;
        if (delete)
            sql = $"DELETE FROM {tableSql} WHERE rowid IN (SELECT {aliasSql}.rowid FROM {fromText} {whereTail})";
        else if (NativeUpdateFrom(t, setAt, fromAt, from, where, target) is string native)
            sql = native;
        else
        {
            var sets = Rewriter.SplitArgs(Wrap(t.GetRange(setAt + 1, fromAt - setAt - 1)), 0, fromAt - setAt);
            var wrapped = Wrap(t.GetRange(setAt + 1, fromAt - setAt - 1));
            var parts = new List<string>();
            foreach (var (s, e) in sets)
            {
                var a = wrapped.GetRange(s, e - s);
                int eq = a.FindIndex(x => x.IsOp("="));
                var col = a.Take(eq).ToList();
                string colName = col[^1].Sql();
                // SQLite's SET takes a bare column, so the qualifier is dropped: SET a.Qty = b.Qty
                // gives Qty = (SELECT b.Qty FROM ... AND a.rowid = __u.rowid).
                parts.Add($"{colName} = (SELECT {Token.Join(a.Skip(eq + 1))} FROM {fromText} {whereTail} AND {aliasSql}.rowid = __u.rowid)");
            }
            sql = $"UPDATE {tableSql} AS __u SET {string.Join(", ", parts)} WHERE __u.rowid IN (SELECT {aliasSql}.rowid FROM {fromText} {whereTail})";
        }
        return Token.Lex(sql);
    }
}
