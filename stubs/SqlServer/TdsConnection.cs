// A stand-in for SQL Server: one client connection: TDS packets (with MARS SMP framing), PRELOGIN, LOGIN7, batches, RPC, transactions, attention.
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

sealed class RpcParam
{
    public string Name;
    public bool Output;
    public ColType Type;
    public object Value;   // .NET value: long, double, decimal, string, byte[], DateTime, Guid, bool, null
}

sealed class TdsConnection
{
    readonly Stream stream;
    readonly Engine engine;
    int packetSize = 4096;
    bool marsOffered, mars;
    readonly object writeLock = new();

    sealed class Session
    {
        public ushort Id;
        public uint SendSeq, RecvSeq;
        public MemoryStream Message = new();
        public byte MessageType;
    }
    readonly Dictionary<ushort, Session> sessions = new();
    readonly Session plain = new();

    public TdsConnection(Stream s, string dataFolder) { stream = s; engine = new Engine(dataFolder); }

    public void Run()
    {
        try
        {
            while (true)
            {
                int first = stream.ReadByte();
                if (first < 0) break;
                if (mars && first == 0x53)
                {
                    var h = new byte[16]; h[0] = 0x53; ReadFull(h, 1, 15);
                    byte flags = h[1];
                    ushort sid = BitConverter.ToUInt16(h, 2);
                    int len = BitConverter.ToInt32(h, 4);
                    uint seq = BitConverter.ToUInt32(h, 8);
                    var payload = new byte[len - 16]; ReadFull(payload, 0, payload.Length);
                    if ((flags & 0x01) != 0) { sessions[sid] = new Session { Id = sid }; continue; }
                    if ((flags & 0x04) != 0) { sessions.Remove(sid); continue; }
                    if ((flags & 0x08) == 0) continue; // ACK
                    if (!sessions.TryGetValue(sid, out var ses)) sessions[sid] = ses = new Session { Id = sid };
                    ses.RecvSeq = seq;
                    if (Feed(ses, payload, 0, payload.Length) == false) SendSmp(ses, 0x02, Array.Empty<byte>());
                }
                else
                {
                    var h = new byte[8]; h[0] = (byte)first; ReadFull(h, 1, 7);
                    int len = (h[2] << 8) | h[3];
                    var packet = new byte[len]; Array.Copy(h, packet, 8); ReadFull(packet, 8, len - 8);
                    Feed(plain, packet, 0, len);
                }
            }
        }
        catch (IOException) { }
        catch (Exception ex) { Console.Error.WriteLine("connection error: " + ex); }
        finally { engine.Dispose(); try { stream.Dispose(); } catch { } }
    }

    void ReadFull(byte[] b, int off, int count)
    {
        while (count > 0)
        {
            int r = stream.Read(b, off, count);
            if (r <= 0) throw new IOException("closed");
            off += r; count -= r;
        }
    }

    /// <summary>Adds one TDS packet to the session's message; runs the message when it is complete.</summary>
    bool Feed(Session ses, byte[] packet, int off, int len)
    {
        byte type = packet[off];
        byte status = packet[off + 1];
        ses.MessageType = type;
        if (ses.Message.Length == 0 && (status & 0x18) != 0 && type != 0x10 && type != 0x12) engine.Reset((status & 0x10) != 0);
        ses.Message.Write(packet, off + 8, len - 8);
        if ((status & 0x01) == 0) return false;
        var msg = ses.Message.ToArray();
        ses.Message = new MemoryStream();
        Handle(ses, type, msg);
        return true;
    }

    void Handle(Session ses, byte type, byte[] msg)
    {
        var w = new TdsWriter();
        try
        {
        switch (type)
        {
            case 0x12: PreLogin(msg, w); break;
            case 0x10: Login(msg, w); break;
            case 0x01:
                {
                    int p = AllHeadersLength(msg);
                    string sql = Encoding.Unicode.GetString(msg, p, msg.Length - p);
                    engine.RunBatch(sql, w);
                    break;
                }
            case 0x03: Rpc(msg, w); break;
            case 0x0E: engine.TransactionRequest(msg, AllHeadersLength(msg), w); break;
            case 0x06: w.Done(0xFD, TdsWriter.DoneAttn, 0, 0); break;
            default:
                // Any message type not listed above, such as a bulk load request, is refused with
                // an error here, whereas SQL Server accepts bulk load.
                w.Message(true, 40000, 1, 16, "Unsupported TDS message type " + type);
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                break;
        }
        }
        catch (Exception e) when (type != 0x12 && type != 0x10)
        {
            Console.Error.WriteLine("request failed: " + e);
            w = new TdsWriter();
            w.Message(true, 50000, 1, 16, e.Message);
            w.Done(type == 0x03 ? (byte)0xFE : (byte)0xFD, TdsWriter.DoneError, 0, 0);
        }
        Send(ses, w.ToArray());
        if (type == 0x12 && marsOffered) mars = true;
    }

    static int AllHeadersLength(byte[] msg) => msg.Length >= 4 ? BitConverter.ToInt32(msg, 0) : 0;

    void PreLogin(byte[] msg, TdsWriter w)
    {
        // read the client's options: MARS (4)
        int i = 0;
        while (i < msg.Length && msg[i] != 0xFF)
        {
            byte tok = msg[i];
            int off = (msg[i + 1] << 8) | msg[i + 2];
            int len = (msg[i + 3] << 8) | msg[i + 4];
            if (tok == 4 && len >= 1) marsOffered = msg[off] == 1;
            i += 5;
        }
        // The encryption option is fixed at not supported and the version is fixed, whatever the
        // client sends, whereas SQL Server can negotiate TLS encryption in its PRELOGIN reply.
        var opts = new List<(byte, byte[])>
        {
            (0, new byte[] { 15, 0, 0x10, 0x00, 0, 0 }),
            (1, new byte[] { 0x02 }),
            (2, new byte[] { 0 }),
            (3, Array.Empty<byte>()),
            (4, new byte[] { (byte)(marsOffered ? 1 : 0) }),
        };
        int headerLen = opts.Count * 5 + 1;
        var ms = new MemoryStream();
        int offset = headerLen;
        foreach (var (tok, data) in opts)
        {
            ms.WriteByte(tok); ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
            ms.WriteByte((byte)(data.Length >> 8)); ms.WriteByte((byte)data.Length);
            offset += data.Length;
        }
        ms.WriteByte(0xFF);
        foreach (var (_, data) in opts) ms.Write(data);
        w.Ms.Write(ms.ToArray());
    }

    static string LoginString(byte[] m, int at)
    {
        int off = BitConverter.ToUInt16(m, at), len = BitConverter.ToUInt16(m, at + 2);
        return Encoding.Unicode.GetString(m, off, len * 2);
    }

    void Login(byte[] m, TdsWriter w)
    {
        int requested = BitConverter.ToInt32(m, 8);
        string user = LoginString(m, 40);
        string app = LoginString(m, 48);
        string db = LoginString(m, 68);
        try
        {
            // The password in LOGIN7 is never read, and engine.Login gets only the user and
            // database names, whereas SQL Server rejects a login whose password does not match.
            engine.Login(user, db);
        }
        catch (SqlError e)
        {
            Console.WriteLine($"login failed: user={user} app={app} database=[{db}] {string.Join(",", db.Select(ch => (int)ch))} exists={engine.DatabaseExists(db)}: {e.Message}");
            w.Message(true, e.Number, 1, e.Class, e.Message);
            w.Message(true, 18456, 1, 14, "Login failed for user '" + user + "'.");
            w.Done(0xFD, TdsWriter.DoneError, 0, 0);
            return;
        }
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        w.EnvChange(1, engine.Database, "master");
        w.Message(false, 5701, 2, 0, "Changed database context to '" + engine.Database + "'.");
        w.EnvChangeBytes(7, TdsWriter.Collation, Array.Empty<byte>());
        // The language is always reported as us_english because the language field of LOGIN7 is
        // never read, whereas SQL Server applies the language the client requests.
        w.EnvChange(2, "us_english", "");
        w.LoginAck();
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
        if (Program.Verbose) Console.WriteLine($"login: user={user} app={app} database={engine.Database} mars={marsOffered}");
    }

    void Rpc(byte[] m, TdsWriter w)
    {
        int p = AllHeadersLength(m);
        while (p < m.Length)
        {
            string name;
            ushort nameLen = BitConverter.ToUInt16(m, p); p += 2;
            if (nameLen == 0xFFFF)
            {
                ushort id = BitConverter.ToUInt16(m, p); p += 2;
                name = id switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "sp_" + id };
            }
            else { name = Encoding.Unicode.GetString(m, p, nameLen * 2); p += nameLen * 2; }
            p += 2; // option flags
            var pars = new List<RpcParam>();
            while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF && m[p] != 0xFE)
            {
                var rp = new RpcParam();
                int nl = m[p++];
                rp.Name = Encoding.Unicode.GetString(m, p, nl * 2); p += nl * 2;
                byte st = m[p++];
                rp.Output = (st & 0x01) != 0;
                ReadParam(m, ref p, rp);
                pars.Add(rp);
            }
            engine.RunRpc(name, pars, w);
            if (p < m.Length) p++; // batch separator
        }
    }

    static ulong U64(byte[] m, int p) => BitConverter.ToUInt64(m, p);

    static byte[] ReadPlp(byte[] m, ref int p)
    {
        ulong total = U64(m, p); p += 8;
        if (total == 0xFFFFFFFFFFFFFFFF) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int chunk = BitConverter.ToInt32(m, p); p += 4;
            if (chunk == 0) break;
            ms.Write(m, p, chunk); p += chunk;
        }
        return ms.ToArray();
    }

    static Encoding Ansi()
    {
        try { return Encoding.GetEncoding(1254); } catch { return Encoding.Latin1; }
    }

    static void ReadParam(byte[] m, ref int p, RpcParam rp)
    {
        byte t = m[p++];
        switch (t)
        {
            case 0x26: // INTN
                {
                    int size = m[p++]; int len = m[p++];
                    rp.Type = new ColType(size switch { 1 => SqlType.TinyInt, 2 => SqlType.SmallInt, 8 => SqlType.BigInt, _ => SqlType.Int });
                    rp.Value = len switch { 0 => null, 1 => (long)m[p], 2 => (long)BitConverter.ToInt16(m, p), 4 => (long)BitConverter.ToInt32(m, p), _ => BitConverter.ToInt64(m, p) };
                    p += len; break;
                }
            case 0x38: rp.Type = new ColType(SqlType.Int); rp.Value = (long)BitConverter.ToInt32(m, p); p += 4; break;
            case 0x7F: rp.Type = new ColType(SqlType.BigInt); rp.Value = BitConverter.ToInt64(m, p); p += 8; break;
            case 0x34: rp.Type = new ColType(SqlType.SmallInt); rp.Value = (long)BitConverter.ToInt16(m, p); p += 2; break;
            case 0x30: rp.Type = new ColType(SqlType.TinyInt); rp.Value = (long)m[p]; p += 1; break;
            case 0x32: rp.Type = new ColType(SqlType.Bit); rp.Value = m[p] != 0; p += 1; break;
            case 0x68: // BITN
                {
                    p++; int len = m[p++];
                    rp.Type = new ColType(SqlType.Bit);
                    rp.Value = len == 0 ? null : m[p] != 0; p += len; break;
                }
            case 0x6A: case 0x6C: // DECIMALN / NUMERICN
                {
                    p++; byte prec = m[p++], scale = m[p++];
                    rp.Type = new ColType(SqlType.Decimal, prec, scale);
                    int len = m[p++];
                    if (len == 0) { rp.Value = null; break; }
                    bool pos = m[p] == 1;
                    var mag = new byte[len - 1]; Array.Copy(m, p + 1, mag, 0, len - 1);
                    var big = new System.Numerics.BigInteger(mag, isUnsigned: true, isBigEndian: false);
                    // A decimal parameter whose magnitude exceeds the range of System.Decimal
                    // overflows on this cast and fails the whole RPC, although SQL Server accepts
                    // decimals of precision up to 38.
                    decimal d = (decimal)big;
                    for (int i = 0; i < scale; i++) d /= 10m;
                    rp.Value = pos ? d : -d;
                    p += len; break;
                }
            case 0x6D: // FLTN
                {
                    p++; int len = m[p++];
                    rp.Type = new ColType(SqlType.Float);
                    rp.Value = len == 0 ? null : len == 4 ? (double)BitConverter.ToSingle(m, p) : BitConverter.ToDouble(m, p);
                    p += len; break;
                }
            case 0x3E: rp.Type = new ColType(SqlType.Float); rp.Value = BitConverter.ToDouble(m, p); p += 8; break;
            case 0x6E: // MONEYN
                {
                    p++; int len = m[p++];
                    rp.Type = new ColType(SqlType.Money);
                    if (len == 0) rp.Value = null;
                    else if (len == 4) rp.Value = BitConverter.ToInt32(m, p) / 10000m;
                    else rp.Value = (((long)BitConverter.ToInt32(m, p) << 32) | BitConverter.ToUInt32(m, p + 4)) / 10000m;
                    p += len; break;
                }
            case 0x6F: // DATETIMN
                {
                    p++; int len = m[p++];
                    rp.Type = new ColType(SqlType.DateTime);
                    if (len == 0) rp.Value = null;
                    else if (len == 4) rp.Value = new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, p)).AddMinutes(BitConverter.ToUInt16(m, p + 2));
                    else rp.Value = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, p)).AddTicks((long)Math.Round(BitConverter.ToUInt32(m, p + 4) * (TimeSpan.TicksPerMillisecond * 10 / 3.0)));
                    p += len; break;
                }
            case 0x28: // DATE
                {
                    int len = m[p++];
                    rp.Type = new ColType(SqlType.Date);
                    rp.Value = len == 0 ? null : DateTime.MinValue.AddDays(m[p] | (m[p + 1] << 8) | (m[p + 2] << 16));
                    p += len; break;
                }
            case 0x29: case 0x2A: case 0x2B: // TIME, DATETIME2, DATETIMEOFFSET
                {
                    byte scale = m[p++]; int len = m[p++];
                    // TIME parameters become text, and DATETIMEOFFSET parameters become a DateTime
                    // with the offset minutes added and the offset itself dropped, whereas SQL
                    // Server keeps both as their own types.
                    rp.Type = new ColType(t == 0x29 ? SqlType.NVarChar : SqlType.DateTime);
                    if (len == 0) { rp.Value = null; break; }
                    int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0;
                    for (int i = tlen - 1; i >= 0; i--) units = (units << 8) | m[p + i];
                    long ticks = units; for (int i = scale; i < 7; i++) ticks *= 10;
                    var time = new TimeSpan(ticks);
                    if (t == 0x29) rp.Value = time.ToString();
                    else
                    {
                        int q = p + tlen;
                        var date = DateTime.MinValue.AddDays(m[q] | (m[q + 1] << 8) | (m[q + 2] << 16));
                        var dt = date + time;
                        if (t == 0x2B) dt = dt.AddMinutes(BitConverter.ToInt16(m, q + 3));
                        rp.Value = dt;
                    }
                    p += len; break;
                }
            case 0x24: // GUIDN
                {
                    p++; int len = m[p++];
                    rp.Type = new ColType(SqlType.Guid);
                    if (len == 0) rp.Value = null; else { var g = new byte[16]; Array.Copy(m, p, g, 0, 16); rp.Value = new Guid(g); }
                    p += len; break;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR, NCHAR, VARCHAR, CHAR
                {
                    // The five collation bytes are skipped, so non-Unicode text is decoded with
                    // the fixed code page from Ansi rather than, as SQL Server does, with the code
                    // page of the collation the client sent.
                    int max = BitConverter.ToUInt16(m, p); p += 2; p += 5;
                    bool unicode = t == 0xE7 || t == 0xEF;
                    rp.Type = new ColType(SqlType.NVarChar);
                    byte[] data;
                    if (max == 0xFFFF) data = ReadPlp(m, ref p);
                    else { int len = BitConverter.ToUInt16(m, p); p += 2; if (len == 0xFFFF) data = null; else { data = new byte[len]; Array.Copy(m, p, data, 0, len); p += len; } }
                    rp.Value = data == null ? null : unicode ? Encoding.Unicode.GetString(data) : Ansi().GetString(data);
                    break;
                }
            case 0xA5: case 0xAD: // VARBINARY, BINARY
                {
                    int max = BitConverter.ToUInt16(m, p); p += 2;
                    rp.Type = new ColType(SqlType.VarBinary);
                    if (max == 0xFFFF) rp.Value = ReadPlp(m, ref p);
                    else { int len = BitConverter.ToUInt16(m, p); p += 2; if (len == 0xFFFF) rp.Value = null; else { var d = new byte[len]; Array.Copy(m, p, d, 0, len); rp.Value = d; p += len; } }
                    break;
                }
            case 0xF1: // XML
                {
                    byte schema = m[p++];
                    if (schema == 1)
                    {
                        int l1 = m[p++]; p += l1 * 2; int l2 = m[p++]; p += l2 * 2; int l3 = BitConverter.ToUInt16(m, p); p += 2 + l3 * 2;
                    }
                    rp.Type = new ColType(SqlType.Xml);
                    var data = ReadPlp(m, ref p);
                    rp.Value = data == null ? null : Encoding.Unicode.GetString(data).TrimStart('\uFEFF');
                    break;
                }
            case 0x63: case 0x23: case 0x22: // NTEXT, TEXT, IMAGE
                {
                    p += 4; if (t != 0x22) p += 5;
                    int len = BitConverter.ToInt32(m, p); p += 4;
                    if (len == -1) { rp.Value = null; }
                    else
                    {
                        var d = new byte[len]; Array.Copy(m, p, d, 0, len); p += len;
                        rp.Value = t == 0x63 ? Encoding.Unicode.GetString(d) : t == 0x23 ? Ansi().GetString(d) : d;
                    }
                    rp.Type = new ColType(t == 0x22 ? SqlType.VarBinary : SqlType.NVarChar);
                    break;
                }
            default:
                // Table-valued, sql_variant and user-defined type parameters end here with an
                // error, although SQL Server accepts all of them.
                throw new SqlError(8016, "Unsupported parameter type 0x" + t.ToString("X2"));
        }
    }

    void Send(Session ses, byte[] data)
    {
        lock (writeLock)
        {
            int max = packetSize - 8;
            int off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var pk = new byte[n + 8];
                pk[0] = 0x04; pk[1] = (byte)(last ? 1 : 0);
                pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8);
                // The SPID in every response packet is fixed at 51, whereas SQL Server puts the
                // session's own SPID there.
                pk[4] = 0; pk[5] = 51; pk[6] = id++; pk[7] = 0;
                Array.Copy(data, off, pk, 8, n);
                if (ses == plain) stream.Write(pk, 0, pk.Length);
                else SendSmp(ses, 0x08, pk);
                off += n;
            } while (off < data.Length);
            stream.Flush();
        }
    }

    void SendSmp(Session ses, byte flags, byte[] payload)
    {
        var h = new byte[16 + payload.Length];
        h[0] = 0x53; h[1] = flags;
        BitConverter.GetBytes(ses.Id).CopyTo(h, 2);
        BitConverter.GetBytes(h.Length).CopyTo(h, 4);
        if (flags == 0x08) ses.SendSeq++;
        BitConverter.GetBytes(ses.SendSeq).CopyTo(h, 8);
        BitConverter.GetBytes(ses.RecvSeq + 64).CopyTo(h, 12);
        Array.Copy(payload, 0, h, 16, payload.Length);
        stream.Write(h, 0, h.Length);
        if (flags != 0x08) stream.Flush();
    }
}
