// Stand-in for SQL Server written for this project's tests and runs: the TDS wire protocol
// (packets, pre-login without encryption, LOGIN7, SQL batch, RPC sp_executesql, transaction
// manager requests) and the response tokens (COLMETADATA, ROW, DONE, ERROR, ENVCHANGE, RETURNVALUE).
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

sealed class TdsConnection
{
    readonly Stream net;
    readonly Session session;
    readonly int spid;
    int packetSize = 4096;

    public TdsConnection(TcpClient client, string dataDir, int spid)
    {
        net = client.GetStream();
        this.spid = spid;
        session = new Session(dataDir, spid);
    }

    public void Run()
    {
        try
        {
            while (ReadMessage() is var (type, status, data))
            {
                if ((status & 0x18) != 0) session.Reset();
                switch (type)
                {
                    case 0x12: Send(PreLoginReply()); break;
                    case 0x10: Login(data); break;
                    case 0x01: Batch(data); break;
                    case 0x03: Rpc(data); break;
                    case 0x0E: TransactionRequest(data); break;
                    case 0x06: { var w = new TokenWriter(); w.Done(0xFD, 0x20, 0, null); Send(w); break; }
                    default: { var w = new TokenWriter(); w.Error(new SqlErr(50000, $"TDS message type {type} is not supported by the stand-in.")); w.Done(0xFD, 2, 0, null); Send(w); break; }
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine($"session {spid}: {e}"); }
        finally { session.Dispose(); net.Dispose(); }
    }

    (byte, byte, byte[])? ReadMessage()
    {
        var ms = new MemoryStream();
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            var h = ReadExact(8);
            if (h == null) return null;
            if (first) { type = h[0]; status = h[1]; }
            var body = ReadExact(BinaryPrimitives.ReadUInt16BigEndian(h.AsSpan(2)) - 8);
            if (body == null) return null;
            ms.Write(body);
            if ((h[1] & 1) != 0) return (type, status, ms.ToArray());
        }
    }

    byte[] ReadExact(int n)
    {
        var b = new byte[n];
        for (int got = 0; got < n;)
        {
            int r = net.Read(b, got, n - got);
            if (r <= 0) return null;
            got += r;
        }
        return b;
    }

    void Send(TokenWriter w) => Send(w.ToArray());

    void Send(byte[] payload)
    {
        int max = packetSize - 8;
        byte id = 1;
        for (int off = 0; off < payload.Length || off == 0; off += max)
        {
            int n = Math.Min(max, payload.Length - off);
            var h = new byte[8];
            h[0] = 4;
            h[1] = (byte)(off + n >= payload.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(h.AsSpan(2), (ushort)(n + 8));
            BinaryPrimitives.WriteUInt16BigEndian(h.AsSpan(4), (ushort)spid);
            h[6] = id++;
            net.Write(h);
            net.Write(payload, off, n);
            if (n == 0) break;
        }
        net.Flush();
    }

    static byte[] PreLoginReply()
    {
        // VERSION, ENCRYPTION = not supported, INSTOPT, THREADID (empty), MARS = off.
        var opts = new (byte token, byte[] data)[] { (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, Array.Empty<byte>()), (4, new byte[] { 0 }) };
        var ms = new MemoryStream();
        int off = opts.Length * 5 + 1;
        foreach (var (token, data) in opts)
        {
            ms.WriteByte(token);
            ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
            ms.WriteByte((byte)(data.Length >> 8)); ms.WriteByte((byte)data.Length);
            off += data.Length;
        }
        ms.WriteByte(0xFF);
        foreach (var (_, data) in opts) ms.Write(data);
        return ms.ToArray();
    }

    void Login(byte[] d)
    {
        string Str(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
        int requested = BitConverter.ToInt32(d, 8);
        // Only the database name is read from LOGIN7. User name and password are not checked, so
        // every login succeeds, unlike SQL Server, which refuses a failed login with error 18456.
        var db = Str(68);
        session.Login(string.IsNullOrEmpty(db) ? "master" : db);
        var w = new TokenWriter();
        w.EnvChange(1, session.Database, "master");
        // The collation is the same fixed value for every database, whereas SQL Server reports the
        // collation of the database the session lands in.
        w.EnvChangeBytes(7, Collation, Array.Empty<byte>());
        // LOGINACK: interface SQL, TDS 7.4, program name and version.
        var prog = "Microsoft SQL Server";
        w.B(0xAD); w.U16((ushort)(1 + 4 + 1 + prog.Length * 2 + 4)); w.B(1);
        w.Raw(new byte[] { 0x74, 0, 0, 4 }); w.BVarChar(prog); w.Raw(new byte[] { 15, 0, 0x07, 0xD0 });
        int size = requested is >= 512 and <= 32767 ? requested : 4096;
        w.EnvChange(4, size.ToString(), packetSize.ToString());
        w.Done(0xFD, 0, 0, null);
        Send(w);
        packetSize = size;
    }

    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    static int SkipAllHeaders(byte[] d) => d.Length >= 4 && BitConverter.ToInt32(d, 0) is var n && n >= 4 && n <= d.Length ? n : 0;

    void Batch(byte[] d)
    {
        int p = SkipAllHeaders(d);
        var sql = Encoding.Unicode.GetString(d, p, d.Length - p);
        var w = new TokenWriter();
        w.Outputs(session.RunBatch(sql, null), 0xFD);
        w.Done(0xFD, session.InError ? (ushort)2 : (ushort)0, 0, null);
        Send(w);
    }

    void Rpc(byte[] d)
    {
        var r = new TdsReader(d, SkipAllHeaders(d));
        var w = new TokenWriter();
        int nameLen = r.U16();
        string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Str(nameLen);
        r.U16(); // option flags
        var ps = new List<RpcParam>();
        while (r.Pos < d.Length && d[r.Pos] != 0x80 && d[r.Pos] != 0xFF)
        {
            var name = r.Str(r.U8());
            byte status = r.U8();
            var (type, value) = r.TypedValue();
            ps.Add(new RpcParam(name, (status & 1) != 0, type, value));
        }
        // Only sp_executesql runs, whether it is named or given as ProcID 10. Any other procedure
        // name or ProcID gets error 2812, whereas SQL Server runs any procedure that exists.
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || ps.Count == 0)
        {
            w.Error(new SqlErr(2812, $"Could not find stored procedure '{proc}'."));
            w.Done(0xFE, 2, 0, null);
            Send(w);
            return;
        }
        var sql = ps[0].Value as string ?? "";
        var args = ps.Skip(ps.Count > 1 && ps[1].Name is "" or "@params" ? 2 : 1).ToList();
        w.Outputs(session.RunBatch(sql, args), 0xFF);
        w.B(0x79); w.I32(session.InError ? -6 : 0); // RETURNSTATUS
        for (int i = 0; i < args.Count; i++)
        {
            if (!args[i].Output) continue;
            w.B(0xAC); w.U16((ushort)(i + 2)); w.BVarChar(args[i].Name); w.B(1); w.I32(0); w.U16(0);
            w.TypeInfo(args[i].Type); w.Value(args[i].Type, session.OutputValue(args[i]));
        }
        w.Done(0xFE, session.InError ? (ushort)2 : (ushort)0, 0, null);
        Send(w);
    }

    void TransactionRequest(byte[] d)
    {
        var r = new TdsReader(d, SkipAllHeaders(d));
        int kind = r.U16();
        var w = new TokenWriter();
        // The isolation level of a begin request is read past and never used, whereas SQL Server
        // starts the new transaction at that level.
        if (kind == 5) r.U8(); // isolation level
        string name = r.Pos < d.Length ? r.Str(r.U8() / 2) : ""; // SqlClient sends the name's length in bytes
        w.Outputs(session.TransactionRequest(kind, name), 0xFD);
        w.Done(0xFD, session.InError ? (ushort)2 : (ushort)0, 0, null);
        Send(w);
    }
}

record RpcParam(string Name, bool Output, SqlType Type, object Value);

/// <summary>Reads the parts of client messages (RPC parameters) the stand-in needs.</summary>
sealed class TdsReader(byte[] d, int pos)
{
    public int Pos = pos;
    public byte U8() => d[Pos++];
    public ushort U16() { var v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
    public int I32() { var v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
    public byte[] Bytes(int n) { var b = d.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

    byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(d, Pos); Pos += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) > 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }

    static DateTime Days(byte[] b, int at) => new DateTime(1, 1, 1).AddDays(b[at] | b[at + 1] << 8 | b[at + 2] << 16);

    /// <summary>TYPE_INFO followed by the value; returns the stand-in's type and a CLR value (null for NULL).</summary>
    public (SqlType, object) TypedValue()
    {
        byte t = U8();
        switch (t)
        {
            case 0x30: return (SqlType.Parse("tinyint"), (int)U8());
            case 0x34: return (SqlType.Parse("smallint"), (int)BitConverter.ToInt16(Bytes(2)));
            case 0x38: return (SqlType.Parse("int"), I32());
            case 0x7F: return (SqlType.Parse("bigint"), BitConverter.ToInt64(Bytes(8)));
            case 0x32: return (SqlType.Parse("bit"), U8() != 0);
            case 0x3E: return (SqlType.Parse("float"), BitConverter.ToDouble(Bytes(8)));
            case 0x1F: return (SqlType.Parse("int"), null);
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
            {
                int max = U8(), len = U8();
                var b = Bytes(len);
                string name = t switch
                {
                    0x26 => max switch { 1 => "tinyint", 2 => "smallint", 4 => "int", _ => "bigint" },
                    0x68 => "bit", 0x6D => "float", 0x6E => "money", 0x6F => "datetime", _ => "uniqueidentifier"
                };
                if (len == 0) return (SqlType.Parse(name), null);
                object v = t switch
                {
                    0x26 => len switch { 1 => (long)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) },
                    0x68 => b[0] != 0,
                    0x6D => len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                    0x6E => len == 4 ? BitConverter.ToInt32(b) / 10000m : ((long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m,
                    0x6F => len == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                                     : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0)),
                    _ => new Guid(b)
                };
                return (SqlType.Parse(name), v);
            }
            case 0x6A: case 0x6C:
            {
                U8(); int prec = U8(), scale = U8(), len = U8();
                var type = SqlType.Parse($"decimal_{prec}_{scale}");
                if (len == 0) return (type, null);
                bool pos = U8() == 1;
                var mag = new BigInteger(Bytes(len - 1), isUnsigned: true);
                var v = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                return (type, pos ? v : -v);
            }
            case 0x28: { int len = U8(); return (SqlType.Parse("date"), len == 0 ? null : Days(Bytes(3), 0)); }
            // A datetime2 parameter comes back typed as datetime here, whereas SQL Server keeps it
            // as datetime2 with its own precision.
            case 0x2A:
            {
                int scale = U8(), len = U8();
                if (len == 0) return (SqlType.Parse("datetime"), null);
                var b = Bytes(len);
                long ticks = 0;
                for (int i = len - 4; i >= 0; i--) ticks = ticks << 8 | b[i];
                return (SqlType.Parse("datetime"), Days(b, len - 3).AddTicks(ticks * (long)Math.Pow(10, 7 - scale)));
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
            {
                int max = U16();
                bool text = t is not (0xA5 or 0xAD), unicode = t is 0xE7 or 0xEF;
                // The five collation bytes are skipped, and non-Unicode text is decoded as
                // Latin-1, whereas SQL Server decodes it with the code page of the collation sent.
                // Char and varchar parameters are also typed as nvarchar here.
                if (text) Bytes(5);
                byte[] b;
                if (max == 0xFFFF) b = Plp();
                else { int len = U16(); b = len == 0xFFFF ? null : Bytes(len); }
                var type = SqlType.Parse(text ? "nvarchar" : "varbinary");
                if (b == null) return (type, null);
                return (type, !text ? b : unicode ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b));
            }
            case 0x63: case 0x23: case 0x22:
            {
                // ntext/text/image: SqlClient sends command text over 4000 characters as ntext.
                I32();
                if (t != 0x22) Bytes(5);
                int len = I32();
                var type = SqlType.Parse(t == 0x22 ? "varbinary" : "nvarchar");
                if (len == -1) return (type, null);
                var b = Bytes(len);
                return (type, t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b));
            }
            default: throw new SqlErr(8016, $"The stand-in does not support parameter TDS type 0x{t:X2}.");
        }
    }
}

/// <summary>Builds a token stream for one response message.</summary>
sealed class TokenWriter
{
    readonly MemoryStream ms = new();
    public byte[] ToArray() => ms.ToArray();
    public void B(byte b) => ms.WriteByte(b);
    public void Raw(byte[] b) => ms.Write(b);
    public void U16(ushort v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, v); ms.Write(s); }
    public void I32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); ms.Write(s); }
    public void I64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); ms.Write(s); }
    public void BVarChar(string s) { B((byte)s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { U16((ushort)s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        B(0xE3); U16((ushort)(3 + 2 * (newValue.Length + oldValue.Length))); B(type); BVarChar(newValue); BVarChar(oldValue);
    }

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
    {
        B(0xE3); U16((ushort)(3 + newValue.Length + oldValue.Length)); B(type);
        B((byte)newValue.Length); Raw(newValue); B((byte)oldValue.Length); Raw(oldValue);
    }

    public void Done(byte token, ushort status, ushort cmd, long? count)
    {
        B(token); U16((ushort)(status | (count.HasValue ? 0x10 : 0))); U16(cmd); I64(count ?? 0);
    }

    public void Error(SqlErr e)
    {
        const string server = "standin";
        B(0xAA); U16((ushort)(4 + 1 + 1 + 2 + e.Message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
        // The server name is fixed, the procedure name is empty and the line number is always 1,
        // whereas SQL Server reports the procedure and the line in the batch that raised the
        // error.
        I32(e.Number); B(1); B(e.Class); USVarChar(e.Message); BVarChar(server); BVarChar(""); I32(1);
    }

    /// <summary>Writes what a batch produced; statement DONEs carry DONE_MORE, the caller writes the final one.</summary>
    public void Outputs(List<object> items, byte doneToken)
    {
        foreach (var item in items)
            switch (item)
            {
                case ResultSet rs:
                    B(0x81); U16((ushort)rs.Cols.Length);
                    foreach (var c in rs.Cols) { I32(0); U16(0x09); TypeInfo(c.Type); BVarChar(c.Name); }
                    foreach (var row in rs.Rows) { B(0xD1); for (int i = 0; i < row.Length; i++) Value(rs.Cols[i].Type, row[i]); }
                    break;
                case DoneItem d: Done(doneToken, 1, d.Cmd, d.Count); break;
                case SqlErr e: Error(e); break;
                case EnvItem env: EnvChangeBytes(env.Type, env.New, env.Old); break;
                case DatabaseItem db: EnvChange(1, db.New, db.Old); break;
            }
    }

    public void TypeInfo(SqlType t)
    {
        switch (t.Kind)
        {
            case TypeKind.Int: B(0x26); B((byte)t.Size); break;
            case TypeKind.Bit: B(0x68); B(1); break;
            case TypeKind.Decimal: B(0x6A); B(17); B((byte)t.P); B((byte)t.S); break;
            case TypeKind.Money: B(0x6E); B(8); break;
            case TypeKind.Float: B(0x6D); B(8); break;
            case TypeKind.DateTime: B(0x6F); B(8); break;
            case TypeKind.Date: B(0x28); break;
            case TypeKind.Guid: B(0x24); B(16); break;
            // Every binary column is described as varbinary(max) and every string column as
            // nvarchar(max), and their values go out as PLP chunks whatever the declared length.
            // SQL Server describes each column with its declared type and length, such as
            // varchar(50).
            case TypeKind.Binary: B(0xA5); U16(0xFFFF); break;
            default: B(0xE7); U16(0xFFFF); Raw(TdsConnection.Collation); break;
        }
    }

    /// <summary>Writes a value already converted by SqlType.ToClr.</summary>
    public void Value(SqlType t, object v)
    {
        if (t.Kind is TypeKind.String or TypeKind.Binary)
        {
            if (v == null) { I64(-1); return; }
            var b = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
            I64(b.Length);
            if (b.Length > 0) { I32(b.Length); Raw(b); }
            I32(0);
            return;
        }
        if (v == null) { B(0); return; }
        switch (t.Kind)
        {
            case TypeKind.Int:
                B((byte)t.Size);
                long l = Convert.ToInt64(v);
                for (int i = 0; i < t.Size; i++) B((byte)(l >> (8 * i)));
                break;
            case TypeKind.Bit: B(1); B((bool)v ? (byte)1 : (byte)0); break;
            case TypeKind.Decimal:
            {
                var d = decimal.Round((decimal)v, Math.Min(t.S, 28), MidpointRounding.AwayFromZero);
                var bits = decimal.GetBits(d);
                var mag = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                mag *= BigInteger.Pow(10, t.S - ((bits[3] >> 16) & 0xFF));
                var bytes = new byte[16];
                mag.ToByteArray(isUnsigned: true).AsSpan(0, Math.Min(16, mag.GetByteCount(true))).CopyTo(bytes);
                B(17); B(d < 0 ? (byte)0 : (byte)1); Raw(bytes);
                break;
            }
            case TypeKind.Money:
            {
                long m = (long)Math.Round((decimal)v * 10000m);
                B(8); I32((int)(m >> 32)); I32((int)m);
                break;
            }
            case TypeKind.Float: B(8); I64(BitConverter.DoubleToInt64Bits((double)v)); break;
            case TypeKind.DateTime:
            {
                var dt = (DateTime)v;
                var days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                var ticks = (uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                B(8); I32(days); I32((int)ticks);
                break;
            }
            case TypeKind.Date:
            {
                int days = (((DateTime)v).Date - DateTime.MinValue).Days;
                B(3); B((byte)days); B((byte)(days >> 8)); B((byte)(days >> 16));
                break;
            }
            case TypeKind.Guid: B(16); Raw(((Guid)v).ToByteArray()); break;
        }
    }
}
