// A stand-in for SQL Server: the T-SQL tokenizer the stand-in uses to split batches and rewrite them for SQLite.
using System.Text;

namespace SqlServerStandIn;

enum Tk { Word, Quoted, Str, Num, Var, Op, Blob }

sealed class Token
{
    public Tk Kind;
    public string Text;   // Word: identifier as written; Quoted: identifier without brackets; Str: the value; Var: @name
    public Token(Tk kind, string text) { Kind = kind; Text = text; }
    public bool Is(string word) => Kind == Tk.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == Tk.Op && Text == op;
    public bool IsName => Kind == Tk.Word || Kind == Tk.Quoted;
    public string Upper => Text.ToUpperInvariant();
    public override string ToString() => Sql();

    public string Sql()
    {
        switch (Kind)
        {
            case Tk.Quoted: return "\"" + Text.Replace("\"", "\"\"") + "\"";
            case Tk.Str: return "'" + Text.Replace("'", "''") + "'";
            default: return Text;
        }
    }

    public static List<Token> Lex(string sql)
    {
        var list = new List<Token>();
        int i = 0, n = sql.Length;
        while (i < n)
        {
            char c = sql[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && sql[i + 1] == '*')
            {
                int depth = 0;
                while (i < n)
                {
                    if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { depth++; i += 2; }
                    else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                    else i++;
                }
                continue;
            }
            if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
            // An unclosed string runs to the end of the batch and is still kept as a token. SQL
            // Server instead raises an unclosed-quotation-mark error.
            if (c == '\'')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                list.Add(new Token(Tk.Str, sb.ToString())); continue;
            }
            if (c == '[')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == ']') { if (i + 1 < n && sql[i + 1] == ']') { sb.Append(']'); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                list.Add(new Token(Tk.Quoted, sb.ToString())); continue;
            }
            // Double quotes always give an identifier here, as in SQL Server with
            // QUOTED_IDENTIFIER ON. With that setting OFF, SQL Server reads them as a string
            // literal.
            if (c == '"')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == '"') { if (i + 1 < n && sql[i + 1] == '"') { sb.Append('"'); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                list.Add(new Token(Tk.Quoted, sb.ToString())); continue;
            }
            if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
            {
                int s = i; i += 2;
                while (i < n && Uri.IsHexDigit(sql[i])) i++;
                list.Add(new Token(Tk.Blob, sql.Substring(s + 2, i - s - 2))); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
            {
                int s = i;
                while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '-' || sql[i + 1] == '+') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                {
                    i += 2; while (i < n && char.IsDigit(sql[i])) i++;
                }
                list.Add(new Token(Tk.Num, sql.Substring(s, i - s))); continue;
            }
            if (c == '@' || c == '#' || c == '_' || c == '$' || char.IsLetter(c))
            {
                int s = i; i++;
                if (c == '@' && i < n && sql[i] == '@') i++;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                string w = sql.Substring(s, i - s);
                list.Add(new Token(c == '@' ? Tk.Var : Tk.Word, w)); continue;
            }
            string two = i + 1 < n ? sql.Substring(i, 2) : "";
            if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "||" || two == "+=" || two == "-=" || two == "::")
            {
                list.Add(new Token(Tk.Op, two)); i += 2; continue;
            }
            list.Add(new Token(Tk.Op, c.ToString())); i++;
        }
        return list;
    }

    public static string Join(IEnumerable<Token> tokens)
    {
        var sb = new StringBuilder();
        Token prev = null;
        foreach (var t in tokens)
        {
            if (prev != null && !(t.IsOp(".") || prev.IsOp(".") || t.IsOp(",") || t.IsOp(")") || prev.IsOp("(")))
                sb.Append(' ');
            sb.Append(t.Sql());
            prev = t;
        }
        return sb.ToString();
    }
}
