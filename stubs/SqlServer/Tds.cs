// Stands in for SQL Server: TDS 7.4 framing, tokens and value encoding, the subset of MS-TDS
// that Mono's System.Data.SqlClient uses (no TLS, no MARS, no federated authentication).
using System.Numerics;
using System.Text;
using NpgsqlTypes;

/// <summary>One client message (all its packets joined).</summary>
sealed class TdsMessage { public byte Type, Status; public byte[] Data; }

/// <summary>Reads client messages: 8-byte header, status bit 0x01 on the last packet.</summary>
sealed class TdsIn(Stream s)
{
    public TdsMessage Read()
    {
        var head = new byte[8]; var data = new MemoryStream(); TdsMessage m = null;
        do
        {
            if (!Fill(head)) return null;
            var body = new byte[(head[2] << 8 | head[3]) - 8];
            if (!Fill(body)) return null;
            m ??= new TdsMessage { Type = head[0], Status = head[1] };
            data.Write(body);
        } while ((head[1] & 1) == 0);
        m.Data = data.ToArray();
        return m;
    }

    bool Fill(byte[] b)
    {
        for (int n = 0, r; n < b.Length; n += r) if ((r = s.Read(b, n, b.Length - n)) <= 0) return false;
        return true;
    }
}

/// <summary>Reads the fields of a request body.</summary>
sealed class TdsData(byte[] b, int p = 0)
{
    public int Pos = p;
    public bool End => Pos >= b.Length;
    public byte Byte() => b[Pos++];
    public byte Peek() => b[Pos];
    public ushort UShort() { Pos += 2; return BitConverter.ToUInt16(b, Pos - 2); }
    public int Int() { Pos += 4; return BitConverter.ToInt32(b, Pos - 4); }
    public long Long() { Pos += 8; return BitConverter.ToInt64(b, Pos - 8); }
    public byte[] Bytes(int n) { Pos += n; return b[(Pos - n)..Pos]; }
    public string Chars(int n) => Encoding.Unicode.GetString(Bytes(2 * n));
    public string BVarChar() => Chars(Byte());

    /// <summary>TYPE_INFO of an RPC parameter.</summary>
    public TdsType Type()
    {
        var t = new TdsType { T = Byte() };
        switch (t.T)
        {
            case 0x1F: case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F: case 0x3A: case 0x3B: case 0x3C:
            case 0x3D: case 0x3E: case 0x7A: case 0x28: t.Fixed = true; break;
            case 0x6A: case 0x6C: case 0x37: case 0x3F: t.Len = Byte(); t.Prec = Byte(); t.Scale = Byte(); break;
            case 0x29: case 0x2A: case 0x2B: t.Scale = Byte(); break;
            case 0xA5: case 0xAD: t.Len = UShort(); break;
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: t.Len = UShort(); t.Coll = Bytes(5); break;
            case 0x22: t.Len = Int(); t.Long = true; break;
            case 0x23: case 0x63: t.Len = Int(); t.Coll = Bytes(5); t.Long = true; break;
            // A typed xml parameter, one whose TYPE_INFO carries schema information, throws here,
            // while SQL Server accepts such parameters.
            case 0xF1: if (Byte() != 0) throw new NotSupportedException("xml schema"); t.Len = 0xFFFF; break;
            default: t.Len = Byte(); break; // INTN, BITN, FLTN, MONEYN, DATETIMEN, GUID
        }
        t.Plp = t.Len == 0xFFFF && t.T is 0xA5 or 0xA7 or 0xE7 or 0xF1;
        return t;
    }

    /// <summary>A parameter value as .NET value and PostgreSQL type (strings go untyped, PostgreSQL infers).</summary>
    public (object, NpgsqlDbType) Value(TdsType t)
    {
        byte[] v;
        if (t.Plp)
        {
            var total = Long(); if (total == -1) return (DBNull.Value, Kind(t));
            var ms = new MemoryStream();
            for (int n; (n = Int()) != 0;) ms.Write(Bytes(n));
            v = ms.ToArray();
        }
        else if (t.Long) { var n = Int(); if (n == -1) return (DBNull.Value, Kind(t)); v = Bytes(n); }
        else if (t.T is 0xA5 or 0xAD or 0xA7 or 0xAF or 0xE7 or 0xEF) { var n = UShort(); if (n == 0xFFFF) return (DBNull.Value, Kind(t)); v = Bytes(n); }
        else if (t.Fixed && t.T != 0x28) v = Bytes(t.T switch { 0x1F => 0, 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3A or 0x3B or 0x7A => 4, _ => 8 });
        else { var n = Byte(); if (n == 0) return (DBNull.Value, Kind(t)); v = Bytes(n); }
        return (Decode(t, v), Kind(t));
    }

    static NpgsqlDbType Kind(TdsType t) => t.T switch
    {
        0x30 or 0x34 => NpgsqlDbType.Smallint, 0x38 => NpgsqlDbType.Integer, 0x7F => NpgsqlDbType.Bigint,
        0x26 => t.Len == 8 ? NpgsqlDbType.Bigint : t.Len == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint,
        0x32 or 0x68 => NpgsqlDbType.Boolean, 0x3B => NpgsqlDbType.Real, 0x3E => NpgsqlDbType.Double,
        0x6D => t.Len == 4 ? NpgsqlDbType.Real : NpgsqlDbType.Double,
        0x6A or 0x6C or 0x37 or 0x3F or 0x3C or 0x7A or 0x6E => NpgsqlDbType.Numeric,
        0x3A or 0x3D or 0x6F or 0x2A => NpgsqlDbType.Timestamp, 0x28 => NpgsqlDbType.Date, 0x29 => NpgsqlDbType.Time,
        0x2B => NpgsqlDbType.TimestampTz, 0x24 => NpgsqlDbType.Uuid, 0xA5 or 0xAD or 0x22 => NpgsqlDbType.Bytea,
        _ => NpgsqlDbType.Unknown,
    };

    static object Decode(TdsType t, byte[] v)
    {
        switch (t.T)
        {
            case 0x30: return (short)v[0];
            case 0x32: case 0x68: return v[0] != 0;
            case 0x34: case 0x38: case 0x7F: case 0x26:
                return v.Length switch { 1 => (short)v[0], 2 => BitConverter.ToInt16(v), 4 => BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) };
            case 0x3B: case 0x3E: case 0x6D: return v.Length == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v);
            case 0x3C: case 0x7A: case 0x6E:
                return (v.Length == 4 ? BitConverter.ToInt32(v) : (long)BitConverter.ToInt32(v) << 32 | BitConverter.ToUInt32(v, 4)) / 10000m;
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
                var d = (decimal)new BigInteger(v.AsSpan(1), true) / Pow10(t.Scale);
                return v[0] == 1 ? d : -d;
            case 0x3A: return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v, 2));
            case 0x3D: case 0x6F:
                if (v.Length == 4) goto case 0x3A;
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddTicks((long)Math.Round(BitConverter.ToUInt32(v, 4) * 1e6 / 300) * 10);
            case 0x28: return Date(v, 0);
            case 0x29: return new TimeSpan(Time(v, v.Length, t.Scale));
            case 0x2A: return Date(v, v.Length - 3).AddTicks(Time(v, v.Length - 3, t.Scale));
            case 0x2B: return new DateTimeOffset(Date(v, v.Length - 5).AddTicks(Time(v, v.Length - 5, t.Scale)), TimeSpan.Zero);
            case 0x24: return new Guid(v);
            case 0xA5: case 0xAD: case 0x22: return v;
            case 0xE7: case 0xEF: case 0x63: case 0xF1: return Encoding.Unicode.GetString(v);
            default: return CodePage(t.Coll).GetString(v);
        }
    }

    static DateTime Date(byte[] v, int p) => new DateTime(1, 1, 1).AddDays(v[p] | v[p + 1] << 8 | v[p + 2] << 16);
    static long Time(byte[] v, int n, int scale)
    {
        long x = 0; for (int i = n - 1; i >= 0; i--) x = x << 8 | v[i];
        for (; scale < 7; scale++) x *= 10;
        return x;
    }
    public static decimal Pow10(int n) { decimal p = 1; while (n-- > 0) p *= 10; return p; }

    /// <summary>Code page of a collation: Polish (LCID 0x415) and the other central European ones are 1250.</summary>
    public static Encoding CodePage(byte[] c) =>
        Encoding.GetEncoding(c == null || c[4] == 0 && (c[0] | c[1] << 8 | (c[2] & 0x0F) << 16) is 0x415 or 0x405 or 0x40E or 0x41B or 0x424 or 0x41A ? 1250 : 1252);
}

sealed class TdsType { public byte T, Prec, Scale; public int Len; public byte[] Coll; public bool Fixed, Long, Plp; }

/// <summary>A result column: how SQL Server would describe it, and how its values are written.</summary>
sealed class TdsColumn
{
    public string Name; public char K; public int Len; public byte Prec, Scale;
    // K: i INTN, b BITN, f FLTN, d DECIMALN, t DATETIMEN, D DATEN, v BIGVARCHAR, c BIGCHAR, n NVARCHAR, x VARBINARY(MAX), g GUID
}

/// <summary>Writes server messages (type 0x04), cut into packets of the negotiated size.</summary>
sealed class TdsOut(Stream s)
{
    public int PacketSize = 4096;
    public static readonly byte[] Collation = [0x15, 0x04, 0xD0, 0x00, 0x00]; // Polish_CI_AS: code page 1250
    static readonly Encoding Cp1250 = Encoding.GetEncoding(1250);
    readonly MemoryStream b = new();
    byte packetId;

    public void Byte(byte x) => b.WriteByte(x);
    public void UShort(int x) => b.Write(BitConverter.GetBytes((ushort)x));
    public void Int(int x) => b.Write(BitConverter.GetBytes(x));
    public void Long(long x) => b.Write(BitConverter.GetBytes(x));
    public void Bytes(byte[] x) => b.Write(x);
    public void BVarChar(string x) { Byte((byte)x.Length); Bytes(Encoding.Unicode.GetBytes(x)); }
    public void USVarChar(string x) { UShort(x.Length); Bytes(Encoding.Unicode.GetBytes(x)); }

    /// <summary>Sends what is buffered; last marks the end of the message.</summary>
    public void Flush(bool last = true)
    {
        var data = b.ToArray(); int max = PacketSize - 8, p = 0;
        while (data.Length - p > max || last && p <= data.Length)
        {
            int n = Math.Min(max, data.Length - p); bool end = last && p + n == data.Length;
            // The two header bytes where SQL Server puts the session's process id are always zero
            // here.
            s.Write([4, (byte)(end ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, ++packetId, 0]);
            s.Write(data, p, n); p += n;
            if (end) break;
        }
        b.SetLength(0); b.Write(data, p, data.Length - p);
        if (last) { s.Flush(); packetId = 0; }
    }

    /// <summary>Flushes full packets once a good deal is buffered (big results).</summary>
    public void Spill() { if (b.Length > 4 * PacketSize) Flush(false); }

    Token Tok(byte type) { Byte(type); var at = b.Position; UShort(0); return new Token(b, at); }
    readonly struct Token(MemoryStream m, long at) : IDisposable
    {
        public void Dispose() { var end = m.Position; m.Position = at; m.Write(BitConverter.GetBytes((ushort)(end - at - 2))); m.Position = end; }
    }

    public void EnvChange(byte type, string neu, string old) { using (Tok(0xE3)) { Byte(type); BVarChar(neu); BVarChar(old); } }
    public void EnvChange(byte type, byte[] neu, byte[] old)
    {
        using (Tok(0xE3)) { Byte(type); Byte((byte)neu.Length); Bytes(neu); Byte((byte)old.Length); Bytes(old); }
    }

    public void Message(int number, byte cls, string text, byte state = 1)
    {
        using (Tok(cls > 10 ? (byte)0xAA : (byte)0xAB))
        {
            // The line number is always 1 and the procedure name always empty, while SQL Server
            // reports the procedure and the line of the batch or procedure where the message
            // arose.
            Int(number); Byte(state); Byte(cls); USVarChar(text); BVarChar("EVLAZA"); BVarChar(""); Int(1);
        }
    }

    public void LoginAck()
    {
        // The interface and version bytes are fixed, while SQL Server sends those of its own
        // build.
        using (Tok(0xAD)) { Byte(1); Bytes([0x74, 0, 0, 4]); BVarChar("Microsoft SQL Server"); Bytes([10, 50, 0x06, 0x40]); }
    }

    public void Done(byte token, int status, int curCmd, long count)
    {
        Byte(token); UShort(status); UShort(curCmd); Long(count);
    }

    public void ReturnStatus(int x) { Byte(0x79); Int(x); }

    public void ColMetadata(List<TdsColumn> cols)
    {
        Byte(0x81); UShort(cols.Count);
        foreach (var c in cols)
        {
            Int(0); UShort(0x09); // nullable, updateable unknown
            switch (c.K)
            {
                case 'i': Byte(0x26); Byte((byte)c.Len); break;
                case 'b': Byte(0x68); Byte(1); break;
                case 'f': Byte(0x6D); Byte((byte)c.Len); break;
                case 'd': Byte(0x6A); Byte(DecLen(c.Prec)); Byte(c.Prec); Byte(c.Scale); break;
                case 't': Byte(0x6F); Byte(8); break;
                case 'D': Byte(0x28); break;
                case 'g': Byte(0x24); Byte(16); break;
                case 'x': Byte(0xA5); UShort(0xFFFF); break;
                default: Byte(c.K switch { 'v' => 0xA7, 'c' => 0xAF, _ => 0xE7 }); UShort(c.Len); Bytes(Collation); break;
            }
            BVarChar(c.Name);
        }
    }

    static byte DecLen(int p) => (byte)(p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17);

    public void Row(List<TdsColumn> cols, object[] row)
    {
        Byte(0xD1);
        for (int i = 0; i < cols.Count; i++)
        {
            var c = cols[i]; var v = row[i];
            bool nul = v == null || v is DBNull;
            switch (c.K)
            {
                case 'i':
                    if (nul) { Byte(0); break; }
                    Byte((byte)c.Len); var l = Convert.ToInt64(v);
                    if (c.Len == 8) Long(l); else if (c.Len == 4) Int((int)l); else UShort((int)l);
                    break;
                case 'b': if (nul) Byte(0); else { Byte(1); Byte((bool)v ? (byte)1 : (byte)0); } break;
                case 'f':
                    if (nul) { Byte(0); break; }
                    Byte((byte)c.Len);
                    if (c.Len == 4) Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); else Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
                    break;
                case 'd':
                    if (nul) { Byte(0); break; }
                    var d = Math.Round(Convert.ToDecimal(v), c.Scale);
                    var m = new BigInteger(Math.Abs(d) * TdsData.Pow10(c.Scale));
                    var len = DecLen(c.Prec); var mag = new byte[len - 1];
                    m.TryWriteBytes(mag, out _, true);
                    Byte(len); Byte(d < 0 ? (byte)0 : (byte)1); Bytes(mag);
                    break;
                case 't':
                    if (nul) { Byte(0); break; }
                    var t = (DateTime)v; var days = (t.Date - new DateTime(1900, 1, 1)).Days;
                    var ticks = (uint)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    Byte(8); Int(days); Int((int)ticks);
                    break;
                case 'D':
                    if (nul) { Byte(0); break; }
                    var n = ((DateTime)v).Date.Subtract(DateTime.MinValue).Days;
                    Byte(3); Byte((byte)n); Byte((byte)(n >> 8)); Byte((byte)(n >> 16));
                    break;
                case 'g': if (nul) Byte(0); else { Byte(16); Bytes(((Guid)v).ToByteArray()); } break;
                case 'x': Plp(nul ? null : (byte[])v); break;
                default:
                    var enc = c.K == 'n' ? Encoding.Unicode : Cp1250;
                    var bytes = nul ? null : enc.GetBytes(v is string str ? str : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    if (c.Len == 0xFFFF) Plp(bytes);
                    else if (bytes == null) UShort(0xFFFF);
                    else { UShort(bytes.Length); Bytes(bytes); }
                    break;
            }
        }
    }

    void Plp(byte[] x)
    {
        if (x == null) { Long(-1); return; }
        Long(x.Length);
        if (x.Length > 0) { Int(x.Length); Bytes(x); }
        Int(0);
    }
}
