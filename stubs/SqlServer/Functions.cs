// A stand-in for SQL Server: T-SQL's built-in functions, registered on each SQLite connection.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Functions
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static bool Null(object o) => o == null || o is DBNull;
    static string S(object o) => o switch { null or DBNull => null, string s => s, double d => d.ToString("R", Inv), byte[] b => Encoding.Unicode.GetString(b), _ => Convert.ToString(o, Inv) };
    static long L(object o) => o switch { long l => l, double d => (long)d, string s => (long)double.Parse(s, Inv), _ => Convert.ToInt64(o, Inv) };
    static double D(object o) => o switch { long l => l, double d => d, string s => double.Parse(s, NumberStyles.Float, Inv), _ => Convert.ToDouble(o, Inv) };
    static DateTime Dt(object o)
    {
        if (Values.TryDate(o, out var d)) return d;
        throw new FormatException("Conversion failed when converting date and/or time from character string.");
    }
    static bool IsNum(object o) => o is long || o is double;
    static bool TryNum(string s, out double d) => double.TryParse(s, NumberStyles.Float, Inv, out d);

    public static void Register(SqliteConnection c, Engine e)
    {
        c.CreateCollation("NOCASE", CompareFolded);
        void F(string name, Func<object[], object> f) => c.CreateFunction<object>(name, a => { var r = f(a); return r ?? DBNull.Value; }, false);

        F("__add", a =>
        {
            object x = a[0], y = a[1];
            if (Null(x) || Null(y)) return null;
            if (x is byte[] bx && y is byte[] by) { var cat = new byte[bx.Length + by.Length]; bx.CopyTo(cat, 0); by.CopyTo(cat, bx.Length); return cat; }
            if (IsNum(x) && IsNum(y)) return x is long lx && y is long ly ? lx + ly : D(x) + D(y);
            if (x is string sx && y is string sy) return sx + sy;
            if (x is string s1 && IsNum(y)) { if (TryNum(s1, out var d1)) return y is long && d1 == Math.Floor(d1) ? (object)((long)d1 + (long)y) : d1 + D(y); return s1 + S(y); }
            if (y is string s2 && IsNum(x)) { if (TryNum(s2, out var d2)) return x is long && d2 == Math.Floor(d2) ? (object)((long)x + (long)d2) : D(x) + d2; return S(x) + s2; }
            return S(x) + S(y);
        });
        F("__len", a => Null(a[0]) ? null : (object)(long)S(a[0]).TrimEnd(' ').Length);
        F("__datalength", a => Null(a[0]) ? null : a[0] is byte[] b ? b.LongLength : (object)(long)(S(a[0]).Length * 2));
        // A negative length gives an empty string here through the clamp to zero, while SQL
        // Server's LEFT and RIGHT raise an invalid-length error.
        F("__left", a => Null(a[0]) || Null(a[1]) ? null : S(a[0]).Substring(0, (int)Math.Max(0, Math.Min(L(a[1]), S(a[0]).Length))));
        F("__right", a => { if (Null(a[0]) || Null(a[1])) return null; var s = S(a[0]); int n = (int)Math.Max(0, Math.Min(L(a[1]), s.Length)); return s.Substring(s.Length - n); });
        F("__charindex", a =>
        {
            if (Null(a[0]) || Null(a[1])) return null;
            int start = a.Length > 2 && !Null(a[2]) ? (int)Math.Max(1, L(a[2])) : 1;
            var s = S(a[1]);
            if (start > s.Length) return 0L;
            return (long)(Fold(s).IndexOf(Fold(S(a[0])), start - 1, StringComparison.Ordinal) + 1);
        });
        // A negative length gives an empty result here, because the end falls at or before the
        // start, while SQL Server's SUBSTRING raises an invalid-length error.
        F("__substring", a =>
        {
            if (Null(a[0]) || Null(a[1]) || Null(a[2])) return null;
            if (a[0] is byte[] bytes)
            {
                long bs = L(a[1]) - 1, be = bs + L(a[2]);
                bs = Math.Max(0, bs); be = Math.Min(bytes.Length, be);
                return be <= bs ? Array.Empty<byte>() : bytes.Skip((int)bs).Take((int)(be - bs)).ToArray();
            }
            var s = S(a[0]);
            long st = L(a[1]) - 1, en = st + L(a[2]);
            st = Math.Max(0, st); en = Math.Min(s.Length, en);
            return en <= st ? "" : s.Substring((int)st, (int)(en - st));
        });
        F("replace", a =>
        {
            if (Null(a[0]) || Null(a[1]) || Null(a[2])) return null;
            var find = S(a[1]);
            if (find.Length == 0) return S(a[0]);
            return Regex.Replace(S(a[0]), Regex.Escape(find), S(a[2]).Replace("$", "$$"), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        });
        F("like", a =>
        {
            if (Null(a[0]) || Null(a[1])) return null;
            string esc = a.Length > 2 && !Null(a[2]) ? S(a[2]) : null;
            return LikeRegex(S(a[0]), esc).IsMatch(Fold(S(a[1]))) ? 1L : 0L;
        });
        F("upper", a => Null(a[0]) ? null : new string(S(a[0]).Select(ch => ch switch { 'i' => 'İ', 'ı' => 'I', _ => char.ToUpperInvariant(ch) }).ToArray()));
        F("lower", a => Null(a[0]) ? null : new string(S(a[0]).Select(ch => ch switch { 'I' => 'ı', 'İ' => 'i', _ => char.ToLowerInvariant(ch) }).ToArray()));
        // A negative count gives an empty string here, and so does SPACE below, while SQL Server
        // returns NULL for both.
        F("__replicate", a => Null(a[0]) || Null(a[1]) ? null : string.Concat(Enumerable.Repeat(S(a[0]), (int)Math.Max(0, L(a[1])))));
        F("__space", a => Null(a[0]) ? null : new string(' ', (int)Math.Max(0, L(a[0]))));
        F("__reverse", a => Null(a[0]) ? null : new string(S(a[0]).Reverse().ToArray()));
        // A start one past the end appends the new text here, and a negative length throws from
        // Remove, while SQL Server's STUFF returns NULL in both cases.
        F("__stuff", a =>
        {
            if (Null(a[0])) return null;
            var s = S(a[0]); int st = (int)L(a[1]) - 1, n = (int)L(a[2]);
            if (st < 0 || st > s.Length) return null;
            n = Math.Min(n, s.Length - st);
            return s.Remove(st, n).Insert(st, S(a[3]) ?? "");
        });
        // A number wider than the length comes back in full here, while SQL Server's STR fills the
        // field with asterisks.
        F("__str", a =>
        {
            if (Null(a[0])) return null;
            int len = a.Length > 1 ? (int)L(a[1]) : 10, dec = a.Length > 2 ? (int)L(a[2]) : 0;
            return Math.Round(D(a[0]), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv).PadLeft(len);
        });
        F("__ceiling", a => Null(a[0]) ? null : a[0] is long ? a[0] : Math.Ceiling(D(a[0])));
        F("__floor", a => Null(a[0]) ? null : a[0] is long ? a[0] : Math.Floor(D(a[0])));
        F("__square", a => Null(a[0]) ? null : D(a[0]) * D(a[0]));
        F("__power", a => Null(a[0]) || Null(a[1]) ? null : a[0] is long && a[1] is long ? (object)(long)Math.Pow(D(a[0]), D(a[1])) : Math.Pow(D(a[0]), D(a[1])));
        F("__round", a =>
        {
            if (Null(a[0])) return null;
            int n = a.Length > 1 && !Null(a[1]) ? (int)L(a[1]) : 0;
            bool trunc = a.Length > 2 && !Null(a[2]) && L(a[2]) != 0;
            if (a[0] is long l && n >= 0) return l;
            double v = D(a[0]), f = Math.Pow(10, n);
            double r = trunc ? Math.Truncate(v * f) / f : Math.Round((double)((decimal)v * (decimal)f), MidpointRounding.AwayFromZero) / f;
            return r;
        });
        // A string counts only if it parses as a double, so a lone sign or currency symbol gives 0
        // here, while SQL Server's ISNUMERIC returns 1 for it.
        F("__isnumeric", a => Null(a[0]) ? 0L : IsNum(a[0]) ? 1L : TryNum(S(a[0]).Trim(), out _) ? 1L : 0L);
        F("__getdate", a => Values.DateText(DateTime.Now));
        F("__getutcdate", a => Values.DateText(DateTime.UtcNow));
        F("__newid", a => Guid.NewGuid().ToString("D").ToUpperInvariant());
        // An unknown datepart adds days here, and the same fallback counts days in DATEDIFF and
        // returns the day of the month in DATEPART, while SQL Server rejects the datepart.
        F("__dateadd", a =>
        {
            if (Null(a[1]) || Null(a[2])) return null;
            var d = Dt(a[2]); long n = L(a[1]);
            d = Part(S(a[0])) switch
            {
                "year" => d.AddYears((int)n), "quarter" => d.AddMonths((int)n * 3), "month" => d.AddMonths((int)n),
                "day" => d.AddDays(n), "week" => d.AddDays(7 * n), "hour" => d.AddHours(n), "minute" => d.AddMinutes(n),
                "second" => d.AddSeconds(n), "millisecond" => d.AddMilliseconds(n), _ => d.AddDays(n)
            };
            return Values.DateText(d);
        });
        F("__datediff", a =>
        {
            if (Null(a[1]) || Null(a[2])) return null;
            var x = Dt(a[1]); var y = Dt(a[2]);
            return Part(S(a[0])) switch
            {
                "year" => (long)(y.Year - x.Year),
                "quarter" => (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3),
                "month" => (long)((y.Year - x.Year) * 12 + y.Month - x.Month),
                "week" => (long)Math.Floor((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7),
                "hour" => (long)(Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
                "minute" => (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
                "second" => (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
                "millisecond" => (long)(y - x).TotalMilliseconds,
                _ => (long)(y.Date - x.Date).TotalDays
            };
        });
        F("__datepart", a =>
        {
            if (Null(a[1])) return null;
            var d = Dt(a[1]);
            return Part(S(a[0])) switch
            {
                "year" => (long)d.Year, "quarter" => (long)((d.Month - 1) / 3 + 1), "month" => (long)d.Month, "day" => (long)d.Day,
                "dayofyear" => (long)d.DayOfYear, "weekday" => (long)d.DayOfWeek + 1, "hour" => (long)d.Hour, "minute" => (long)d.Minute,
                "second" => (long)d.Second, "millisecond" => (long)d.Millisecond,
                "week" => (long)CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
                _ => (long)d.Day
            };
        });
        F("__year", a => Null(a[0]) ? null : (long)Dt(a[0]).Year);
        F("__month", a => Null(a[0]) ? null : (long)Dt(a[0]).Month);
        F("__day", a => Null(a[0]) ? null : (long)Dt(a[0]).Day);
        F("__eomonth", a => { if (Null(a[0])) return null; var d = Dt(a[0]).Date; d = new DateTime(d.Year, d.Month, 1).AddMonths(1 + (a.Length > 1 ? (int)L(a[1]) : 0)).AddDays(-1); return Values.DateText(d); });
        F("__todate", a => Null(a[0]) ? null : Values.DateText(Dt(a[0]).Date));
        F("__todatetime", a => Null(a[0]) ? null : Values.DateText(Dt(a[0])));
        F("__toguid", a => Null(a[0]) ? null : (a[0] is byte[] g && g.Length == 16 ? new Guid(g) : Guid.Parse(S(a[0]))).ToString("D").ToUpperInvariant());
        F("__tobit", a =>
        {
            if (Null(a[0])) return null;
            if (a[0] is string s) { s = s.Trim(); if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L; if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L; return D(s) != 0 ? 1L : 0L; }
            return D(a[0]) != 0 ? 1L : 0L;
        });
        F("__xvalue", a => Null(a[0]) ? null : Engine.XValue(S(a[0]) is string xs && a[0] is byte[] xb ? DecodeBytes(xb) : S(a[0]), S(a[1]), S(a[2])));
        F("__toxml", a => Null(a[0]) ? null : a[0] is byte[] b ? DecodeBytes(b) : S(a[0]));
        F("__tobinary", a => Null(a[0]) ? null : a[0] is byte[] ? a[0] : a[0] is string bs ? Encoding.Unicode.GetBytes(bs) : (object)BitConverter.GetBytes(L(a[0])).Reverse().ToArray());
        F("__totext", a => { if (Null(a[0])) return null; var s = S(a[0]); return a.Length > 1 && s.Length > L(a[1]) ? s.Substring(0, (int)L(a[1])) : s; });
        F("__convert", a =>
        {
            string type = S(a[0]).ToLowerInvariant();
            object v = a[1];
            if (Null(v)) return null;
            int style = a.Length > 2 && !Null(a[2]) ? (int)L(a[2]) : 0;
            var ct = ColType.FromDecl(type);
            if (ct == null) return v;
            switch (ct.Type)
            {
                case SqlType.NVarChar: case SqlType.Xml:
                    if (v is byte[] bytes) return DecodeBytes(bytes);
                    string text = v is string sv && Values.TryDate(sv, out var dv) && ColType.LooksLikeDateTime(sv) || v is string sv2 && sv2.Length == 10 && Values.TryDate(sv2, out dv) ? FormatDate(dv, style) : S(v);
                    var m = Regex.Match(type, @"\((\d+)\)");
                    return m.Success && text.Length > int.Parse(m.Groups[1].Value) ? text.Substring(0, int.Parse(m.Groups[1].Value)) : text;
                case SqlType.DateTime:
                    if (v is string ds) { var d = ParseStyled(ds, style); return Values.DateText(d); }
                    return Values.DateText(Dt(v));
                case SqlType.Date:
                    return Values.DateText((v is string ds2 ? ParseStyled(ds2, style) : Dt(v)).Date);
                case SqlType.VarBinary:
                    return v is byte[] ? v : Encoding.Unicode.GetBytes(S(v));
                // Strings are parsed as doubles and truncated, so '1.5' becomes 1 here, while SQL
                // Server fails to convert that string to an integer type.
                case SqlType.Int: case SqlType.BigInt: case SqlType.SmallInt: case SqlType.TinyInt: return L(v);
                // The strings 'true' and 'false' throw a FormatException here, while SQL Server
                // converts them to 1 and 0.
                case SqlType.Bit: return D(v) != 0 ? 1L : 0L;
                default: return D(v);
            }
        });
        F("__db_name", a => a.Length == 0 || Null(a[0]) ? e.Database : e.DatabaseNames().Select((n, i) => (n, i)).Where(x => (x.i == 0 ? 1 : x.i + 4) == L(a[0])).Select(x => x.n).FirstOrDefault());
        F("__db_id", a =>
        {
            if (a.Length == 0 || Null(a[0])) return (long)DbId(e, e.Database);
            var id = DbId(e, S(a[0]));
            return id < 0 ? null : (object)(long)id;
        });
        F("__object_id", a => Null(a[0]) ? null : e.ObjectIdOf(S(a[0])));
        // Every answer comes from a fixed table, so edition, version, collation and server name
        // never change, unlike SQL Server.
        F("__serverproperty", a => S(a[0])?.ToLowerInvariant() switch
        {
            "engineedition" => 3L, "edition" => "Developer Edition (64-bit)", "productversion" => "15.0.4096.1", "productlevel" => "RTM",
            "collation" => "Turkish_CI_AS", "servername" or "machinename" => "localhost", "isintegratedsecurityonly" => 0L, _ => null
        });
        // Always dbo, with any id argument ignored, while SQL Server's USER_NAME reports the
        // current or given user.
        F("__user_name", a => "dbo");
        F("__error_message", a => e.LastErrorMessage);
        F("__error_number", a => e.LastErrorNumber);
        F("__host_name", a => Environment.MachineName);
    }

    static char FoldChar(char ch) => ch switch { 'I' or 'İ' or 'ı' => 'i', _ => ch < 128 ? (ch >= 'A' && ch <= 'Z' ? (char)(ch + 32) : ch) : char.ToLowerInvariant(ch) };

    /// <summary>The NOCASE collation: case-folded, trailing spaces ignored, without allocating.</summary>
    static int CompareFolded(string a, string b)
    {
        int la = a.Length, lb = b.Length;
        while (la > 0 && a[la - 1] == ' ') la--;
        while (lb > 0 && b[lb - 1] == ' ') lb--;
        int n = Math.Min(la, lb);
        for (int i = 0; i < n; i++)
        {
            char x = FoldChar(a[i]), y = FoldChar(b[i]);
            if (x != y) return x < y ? -1 : 1;
        }
        return la.CompareTo(lb);
    }

    /// <summary>Case folding for Turkish_CI_AS: the dotted and dotless i's all compare equal, other letters without case.</summary>
    public static string Fold(string s)
    {
        if (s == null) return null;
        var sb = new StringBuilder(s.Length);
        foreach (var ch in s)
            sb.Append(FoldChar(ch));
        return sb.ToString();
    }

    static readonly Dictionary<string, Regex> likeCache = new();

    static Regex LikeRegex(string pattern, string esc)
    {
        string key = pattern + "\u0001" + esc;
        lock (likeCache) if (likeCache.TryGetValue(key, out var cached)) return cached;
        var sb = new StringBuilder("^");
        var p = Fold(pattern);
        for (int i = 0; i < p.Length; i++)
        {
            char ch = p[i];
            if (esc != null && esc.Length > 0 && ch == Fold(esc)[0] && i + 1 < p.Length) { sb.Append(Regex.Escape(p[++i].ToString())); continue; }
            if (ch == '%') sb.Append(".*");
            else if (ch == '_') sb.Append('.');
            else if (ch == '[')
            {
                int close = p.IndexOf(']', i + 1);
                if (close < 0) { sb.Append("\\["); continue; }
                string inner = p.Substring(i + 1, close - i - 1);
                sb.Append('[').Append(inner.StartsWith("^") ? "^" + Regex.Escape(inner.Substring(1)).Replace("\\-", "-") : Regex.Escape(inner).Replace("\\-", "-")).Append(']');
                i = close;
            }
            else sb.Append(Regex.Escape(ch.ToString()));
        }
        sb.Append('$');
        var r = new Regex(sb.ToString(), RegexOptions.Singleline | RegexOptions.CultureInvariant);
        lock (likeCache) { if (likeCache.Count > 1000) likeCache.Clear(); likeCache[key] = r; }
        return r;
    }

    static int DbId(Engine e, string name)
    {
        int i = 0;
        foreach (var n in e.DatabaseNames())
        {
            if (n.Equals(name, StringComparison.OrdinalIgnoreCase)) return i == 0 ? 1 : i + 4;
            i++;
        }
        return -1;
    }

    static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;

    static string Part(string p) => (p ?? "").ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
        "dw" or "w" or "weekday" => "weekday", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
        "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond", var x => x
    };

    static string DecodeBytes(byte[] b)
    {
        if (b.Length >= 2 && b[0] == 0xFF && b[1] == 0xFE) return Encoding.Unicode.GetString(b, 2, b.Length - 2);
        if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
        // UTF-16 text has zero bytes in every other place for Latin text
        if (b.Length >= 2 && b[1] == 0 && b[0] != 0) return Encoding.Unicode.GetString(b);
        return Encoding.UTF8.GetString(b);
    }

    /// <summary>
    /// Style 0 and unknown styles give ISO text here, while SQL Server's style 0 is the 'mon dd
    /// yyyy hh:miAM' form and an unknown style raises an error.
    /// </summary>
    static string FormatDate(DateTime d, int style) => style switch
    {
        101 => d.ToString("MM/dd/yyyy", Inv), 1 => d.ToString("MM/dd/yy", Inv),
        102 => d.ToString("yyyy.MM.dd", Inv), 2 => d.ToString("yy.MM.dd", Inv),
        103 => d.ToString("dd/MM/yyyy", Inv), 3 => d.ToString("dd/MM/yy", Inv),
        104 => d.ToString("dd.MM.yyyy", Inv), 4 => d.ToString("dd.MM.yy", Inv),
        105 => d.ToString("dd-MM-yyyy", Inv), 5 => d.ToString("dd-MM-yy", Inv),
        108 or 8 or 24 => d.ToString("HH:mm:ss", Inv),
        110 => d.ToString("MM-dd-yyyy", Inv),
        111 => d.ToString("yyyy/MM/dd", Inv),
        112 => d.ToString("yyyyMMdd", Inv), 12 => d.ToString("yyMMdd", Inv),
        120 or 20 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv),
        121 or 21 or 25 or 0 => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
        126 or 127 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv),
        23 => d.ToString("yyyy-MM-dd", Inv),
        _ => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv)
    };

    static DateTime ParseStyled(string s, int style)
    {
        s = s.Trim();
        string[] f = style switch
        {
            103 or 3 => new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yy" },
            104 or 4 => new[] { "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "dd.MM.yy" },
            105 or 5 => new[] { "dd-MM-yyyy", "dd-MM-yy" },
            101 or 1 => new[] { "MM/dd/yyyy", "MM/dd/yy" },
            112 => new[] { "yyyyMMdd" },
            _ => Array.Empty<string>()
        };
        if (f.Length > 0 && DateTime.TryParseExact(s, f, Inv, DateTimeStyles.None, out var d)) return d;
        return Dt(s);
    }
}
