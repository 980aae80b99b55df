// A stand-in for SQL Server: writes the TDS response tokens (results, DONE, ERROR, ENVCHANGE, LOGINACK, ...).
using System.Text;

namespace SqlServerStandIn;

sealed class ResultSet
{
    public List<string> Names = new();
    public List<ColType> Types = new();
    public List<object[]> Rows = new();
}

sealed class TdsWriter
{
    public readonly MemoryStream Ms = new();
    // Turkish_CI_AS: LCID 0x041F, ignore case, kana and width
    public static readonly byte[] Collation = { 0x1F, 0x04, 0x90, 0x01, 0x00 };

    void B(byte b) => Ms.WriteByte(b);
    void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
    void U32(uint v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
    void I32(int v) => U32((uint)v);
    void U64(ulong v) { U32((uint)v); U32((uint)(v >> 32)); }
    void Bytes(byte[] b) => Ms.Write(b, 0, b.Length);
    void BVarChar(string s) { s ??= ""; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    void UsVarChar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        var nv = Encoding.Unicode.GetBytes(newValue ?? ""); var ov = Encoding.Unicode.GetBytes(oldValue ?? "");
        B(0xE3); U16(1 + 1 + nv.Length + 1 + ov.Length);
        B(type); B((byte)(newValue ?? "").Length); Bytes(nv); B((byte)(oldValue ?? "").Length); Bytes(ov);
    }

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
    {
        B(0xE3); U16(1 + 1 + newValue.Length + 1 + oldValue.Length);
        B(type); B((byte)newValue.Length); Bytes(newValue); B((byte)oldValue.Length); Bytes(oldValue);
    }

    public void LoginAck()
    {
        string prog = "SQL Server stand-in";
        B(0xAD); U16(1 + 4 + 1 + prog.Length * 2 + 4);
        // TDS 7.4 is always acknowledged, whatever version the client's LOGIN7 asks for, whereas
        // SQL Server answers with a version the client supports.
        B(1); B(0x74); B(0x00); B(0x00); B(0x04);
        BVarChar(prog);
        B(15); B(0); B(0x10); B(0x00); // 15.0.4096
    }

    public void Message(bool error, int number, byte state, byte cls, string text, string proc = "", int line = 1)
    {
        // The server name in every ERROR and INFO token is fixed, whereas SQL Server sends its own
        // name.
        string server = "localhost";
        B(error ? (byte)0xAA : (byte)0xAB);
        U16(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + proc.Length * 2 + 4);
        I32(number); B(state); B(cls); UsVarChar(text); BVarChar(server); BVarChar(proc); I32(line);
    }

    public const ushort DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;

    public void Done(byte token, ushort status, ushort cmd, long count)
    {
        B(token); U16(status); U16(cmd); U64((ulong)count);
    }

    public void ReturnStatus(int v) { B(0x79); I32(v); }

    public void ReturnValue(ushort ordinal, string name, ColType t, object value)
    {
        B(0xAC); U16(ordinal); BVarChar(name); B(0x01); U32(0); U16(0);
        TypeInfo(t);
        Value(t, Values.ToClr(value, t));
    }

    public void Results(ResultSet rs)
    {
        B(0x81); U16(rs.Names.Count);
        for (int i = 0; i < rs.Names.Count; i++)
        {
            U32(0);
            U16(0x0001 | 0x0008); // nullable, updateable unknown
            TypeInfo(rs.Types[i]);
            BVarChar(rs.Names[i]);
        }
        foreach (var row in rs.Rows)
        {
            B(0xD1);
            for (int i = 0; i < row.Length; i++) Value(rs.Types[i], row[i]);
        }
    }

    void TypeInfo(ColType t)
    {
        switch (t.Type)
        {
            case SqlType.Int: B(0x26); B(4); break;
            case SqlType.BigInt: B(0x26); B(8); break;
            case SqlType.SmallInt: B(0x26); B(2); break;
            case SqlType.TinyInt: B(0x26); B(1); break;
            case SqlType.Bit: B(0x68); B(1); break;
            case SqlType.Decimal: B(0x6A); B(17); B(t.Precision); B(t.Scale); break;
            case SqlType.Float: B(0x6D); B(8); break;
            case SqlType.Money: B(0x6E); B(8); break;
            case SqlType.DateTime: B(0x6F); B(8); break;
            case SqlType.Date: B(0x28); break;
            case SqlType.Guid: B(0x24); B(16); break;
            // Every binary column is described as varbinary(max), and in the default case below
            // every text column as nvarchar(max) with the fixed collation, whatever its declared
            // length, whereas SQL Server sends the declared length.
            case SqlType.VarBinary: B(0xA5); U16(0xFFFF); break;
            case SqlType.Xml: B(0xF1); B(0); break;
            default: B(0xE7); U16(0xFFFF); Bytes(Collation); break;
        }
    }

    void Plp(byte[] data)
    {
        U64((ulong)data.Length);
        if (data.Length > 0) { U32((uint)data.Length); Bytes(data); }
        U32(0);
    }

    void Value(ColType t, object v)
    {
        if (v == null)
        {
            switch (t.Type)
            {
                case SqlType.NVarChar: case SqlType.VarBinary: case SqlType.Xml: U64(0xFFFFFFFFFFFFFFFF); break;
                default: B(0); break;
            }
            return;
        }
        switch (t.Type)
        {
            case SqlType.Int: B(4); I32(unchecked((int)Convert.ToInt64(v))); break;
            case SqlType.BigInt: B(8); U64((ulong)Convert.ToInt64(v)); break;
            case SqlType.SmallInt: B(2); U16((int)Convert.ToInt64(v)); break;
            case SqlType.TinyInt: B(1); B((byte)Convert.ToInt64(v)); break;
            case SqlType.Bit: B(1); B((bool)v ? (byte)1 : (byte)0); break;
            case SqlType.Float: B(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); break;
            case SqlType.Money:
                {
                    long m = (long)decimal.Round((decimal)v * 10000m);
                    B(8); I32((int)(m >> 32)); I32((int)(m & 0xFFFFFFFF));
                    break;
                }
            case SqlType.Decimal:
                {
                    decimal d = decimal.Round((decimal)v, Math.Min((int)t.Scale, 28));
                    var bits = decimal.GetBits(d);
                    int scale = (bits[3] >> 16) & 0xFF;
                    // bring the value to the column's scale
                    var big = new System.Numerics.BigInteger(new decimal(bits[0], bits[1], bits[2], false, 0));
                    for (int s = scale; s < t.Scale; s++) big *= 10;
                    bool neg = d < 0;
                    var mag = big.ToByteArray(isUnsigned: true, isBigEndian: false);
                    var buf = new byte[16];
                    Array.Copy(mag, buf, Math.Min(mag.Length, 16));
                    B(17); B(neg ? (byte)0 : (byte)1); Bytes(buf);
                    break;
                }
            case SqlType.DateTime:
                {
                    var d = (DateTime)v;
                    // Dates before 1753-01-01 are clamped to that day, whereas SQL Server refuses
                    // datetime values outside its range with an error.
                    if (d < new DateTime(1753, 1, 1)) d = new DateTime(1753, 1, 1);
                    int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                    uint ticks = (uint)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerMillisecond * 10 / 3.0));
                    B(8); I32(days); U32(ticks);
                    break;
                }
            case SqlType.Date:
                {
                    int days = (((DateTime)v).Date - DateTime.MinValue).Days;
                    B(3); B((byte)days); B((byte)(days >> 8)); B((byte)(days >> 16));
                    break;
                }
            case SqlType.Guid: B(16); Bytes(((Guid)v).ToByteArray()); break;
            case SqlType.VarBinary: Plp((byte[])v); break;
            default: Plp(Encoding.Unicode.GetBytes(Convert.ToString(v, Values.Inv))); break;
        }
    }

    public byte[] ToArray() => Ms.ToArray();
}
