// A stand-in for SQL Server: the column and parameter types it speaks in TDS, and their values.
using System.Globalization;
using System.Text;

namespace SqlServerStandIn;

enum SqlType { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Float, Money, DateTime, Date, NVarChar, VarBinary, Guid, Xml }

sealed class ColType
{
    public SqlType Type;
    public byte Precision = 18, Scale;
    public ColType(SqlType t, byte p = 18, byte s = 0) { Type = t; Precision = p; Scale = s; }

    /// <summary>The declared T-SQL type of a column or variable (as SQLite keeps it), or null.</summary>
    public static ColType FromDecl(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        string d = decl.Trim().ToLowerInvariant();
        int paren = d.IndexOf('(');
        string name = (paren >= 0 ? d.Substring(0, paren) : d).Trim();
        int sp = name.IndexOf(' ');
        if (sp > 0) name = name.Substring(0, sp);
        switch (name)
        {
            case "int": case "integer": return new ColType(SqlType.Int);
            case "bigint": return new ColType(SqlType.BigInt);
            case "smallint": return new ColType(SqlType.SmallInt);
            case "tinyint": return new ColType(SqlType.TinyInt);
            case "bit": return new ColType(SqlType.Bit);
            case "decimal": case "numeric":
                {
                    byte p = 18, s = 0;
                    if (paren >= 0)
                    {
                        var parts = d.Substring(paren + 1).TrimEnd(')', ' ').Split(',');
                        byte.TryParse(parts[0].Trim(), out p);
                        if (parts.Length > 1) byte.TryParse(parts[1].Trim(), out s);
                        if (p == 0) p = 18;
                    }
                    return new ColType(SqlType.Decimal, p, s);
                }
            case "float": case "real": case "double": return new ColType(SqlType.Float);
            case "money": case "smallmoney": return new ColType(SqlType.Money);
            // datetime2, smalldatetime and datetimeoffset all collapse to one DateTime type, and
            // time below becomes NVarChar, whereas SQL Server keeps each as its own type with its
            // own range and precision.
            case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": return new ColType(SqlType.DateTime);
            case "date": return new ColType(SqlType.Date);
            case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": case "time": return new ColType(SqlType.NVarChar);
            case "xml": return new ColType(SqlType.Xml);
            case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": case "blob": return new ColType(SqlType.VarBinary);
            case "uniqueidentifier": return new ColType(SqlType.Guid);
        }
        return null;
    }

    public static ColType FromValue(object v)
    {
        switch (v)
        {
            // A long is reported as int whenever it fits, so the reported type follows the value
            // rather than a declared column type as it would in SQL Server.
            case long l: return l >= int.MinValue && l <= int.MaxValue ? new ColType(SqlType.Int) : new ColType(SqlType.BigInt);
            case int: return new ColType(SqlType.Int);
            case double: return new ColType(SqlType.Float);
            case decimal: return new ColType(SqlType.Decimal, 38, 10);
            case byte[]: return new ColType(SqlType.VarBinary);
            case bool: return new ColType(SqlType.Bit);
            case DateTime: return new ColType(SqlType.DateTime);
            case Guid: return new ColType(SqlType.Guid);
            case string s when LooksLikeDateTime(s): return new ColType(SqlType.DateTime);
            default: return new ColType(SqlType.NVarChar);
        }
    }

    public static bool LooksLikeDateTime(string s) =>
        s.Length >= 19 && s.Length <= 27 && s[4] == '-' && s[7] == '-' && s[10] == ' ' && s[13] == ':' && s[16] == ':' && char.IsDigit(s[0]) && char.IsDigit(s[18]);

    public override string ToString() => Type == SqlType.Decimal ? $"decimal({Precision},{Scale})" : Type.ToString();
}

static class Values
{
    public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly string[] DateFormats = {
        "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
        "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "yyyy-dd-MM HH:mm:ss", "yyyy.MM.dd", "yyyy.MM.dd HH:mm:ss", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss" };

    public static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

    public static bool TryDate(object v, out DateTime d)
    {
        d = default;
        switch (v)
        {
            case DateTime dt: d = dt; return true;
            case string s:
                s = s.Trim();
                if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
                return DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
            case long l: d = new DateTime(1900, 1, 1).AddDays(l); return true;
            case double x: d = new DateTime(1900, 1, 1).AddDays(x); return true;
        }
        return false;
    }

    /// <summary>Turns a SQLite value into the .NET value of the column type sent to the client.</summary>
    public static object ToClr(object v, ColType t)
    {
        if (v == null || v is DBNull) return null;
        switch (t.Type)
        {
            case SqlType.Int: case SqlType.BigInt: case SqlType.SmallInt: case SqlType.TinyInt:
                if (v is string si) return long.TryParse(si, NumberStyles.Integer, Inv, out var li) ? li : (long)decimal.Parse(si, Inv);
                return Convert.ToInt64(v, Inv);
            case SqlType.Bit:
                if (v is string sb) return sb == "1" || sb.Equals("true", StringComparison.OrdinalIgnoreCase);
                return Convert.ToDouble(v, Inv) != 0;
            case SqlType.Decimal: case SqlType.Money:
                if (v is string sd) return decimal.Parse(sd, NumberStyles.Float, Inv);
                if (v is double dd) return (decimal)dd;
                return Convert.ToDecimal(v, Inv);
            case SqlType.Float:
                if (v is string sf) return double.Parse(sf, NumberStyles.Float, Inv);
                return Convert.ToDouble(v, Inv);
            case SqlType.DateTime: case SqlType.Date:
                if (TryDate(v, out var d)) return t.Type == SqlType.Date ? d.Date : d;
                throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
            case SqlType.Guid:
                if (v is byte[] gb && gb.Length == 16) return new Guid(gb);
                return Guid.Parse(Convert.ToString(v, Inv));
            case SqlType.VarBinary:
                if (v is byte[] b) return b;
                if (v is string sv) return Encoding.Unicode.GetBytes(sv);
                return Encoding.Unicode.GetBytes(Convert.ToString(v, Inv));
            default:
                if (v is byte[] bs) return Encoding.Unicode.GetString(bs);
                if (v is double dv) return dv.ToString("R", Inv);
                return Convert.ToString(v, Inv);
        }
    }

    /// <summary>Turns a client's value into what SQLite keeps.</summary>
    public static object ToSqlite(object v)
    {
        switch (v)
        {
            case null: return DBNull.Value;
            case DBNull: return v;
            case bool b: return b ? 1L : 0L;
            case DateTime d: return DateText(d);
            // Only the clock time is kept and the offset is lost, unlike a SQL Server
            // datetimeoffset column.
            case DateTimeOffset o: return DateText(o.DateTime);
            case Guid g: return g.ToString("D").ToUpperInvariant();
            // Decimals are stored as double, so digits beyond double precision are rounded,
            // whereas SQL Server stores a decimal exactly.
            case decimal m: return (double)m;
            case int i: return (long)i;
            case short s: return (long)s;
            case byte y: return (long)y;
            case float f: return (double)f;
            default: return v;
        }
    }
}

sealed class SqlError : Exception
{
    public int Number;
    public byte Class;
    public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
}
