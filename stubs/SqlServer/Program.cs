// Stand-in for SQL Server, which can't be had on these machines. It speaks just enough TDS 7.4
// (PRELOGIN without TLS, LOGIN7, RPC calls of stored procedures) for the site's DataLayer and
// hands each procedure call to the PostgreSQL function of the same name, through Npgsql:
//   exec stp_X @a = 1, @b = 'x'   becomes   SELECT * FROM stp_X(a => $1, b => $2)
// Run: dotnet run --project stubs/SqlServer [port] [PostgreSQL connection string]
// (or env TDS_PORT / PG_CONNECTION); defaults 1433 and the connection string below.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

static class Program
{
    static void Main(string[] args)
    {
        int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("TDS_PORT") ?? "1433");
        string pg = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("PG_CONNECTION")
            ?? "Host=127.0.0.1;Port=5432;Username=miratro;Password=miratro;Database=miratro";
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var dataSource = NpgsqlDataSource.Create(pg);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new TdsSession(client, dataSource).Run()) { IsBackground = true }.Start();
        }
    }
}

sealed class TdsSession
{
    // SQL_Latin1_General_CP1_CI_AS: varchar parameters arrive in code page 1252.
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly Encoding Varchar = Encoding.GetEncoding(1252);
    static readonly Regex Identifier = new("^[A-Za-z_][A-Za-z0-9_]*$");
    static readonly byte[] ServerVersion = { 16, 0, 0x07, 0xD0 };
    static readonly DateTime Epoch1900 = new(1900, 1, 1);

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly NpgsqlDataSource pg;
    int packetSize = 4096;
    byte packetId;

    public TdsSession(TcpClient client, NpgsqlDataSource pg)
    {
        this.client = client;
        stream = client.GetStream();
        this.pg = pg;
    }

    public void Run()
    {
        using (client)
        {
            try
            {
                while (true)
                {
                    byte[] msg = ReadMessage(out byte type);
                    if (msg == null) return;
                    switch (type)
                    {
                        case 0x12: Send(PreLoginAnswer()); break;
                        case 0x10:
                            Send(LoginAnswer(msg, out int size));
                            packetSize = size; // in force from the next message on
                            break;
                        case 0x03: Send(RpcAnswer(msg)); break;
                        case 0x06: Send(Done(new Writer(), 0xFD, 0x0020, 0, 0)); break; // attention ack
                        case 0x01: Send(Done(new Writer(), 0xFD, 0, 0, 0)); break;      // SQL batch: answered empty
                        default:
                            var w = new Writer();
                            Error(w, $"TDS message type 0x{type:X2} is not supported by this stand-in", "");
                            Send(Done(w, 0xFD, 0x0002, 0, 0));
                            break;
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }
    }

    // Reads one message, reassembling its packets until the one with status bit 0x01 (end of message).
    // Other status bits (0x08/0x10 reset connection) are ignored. Returns null at end of stream.
    byte[] ReadMessage(out byte type)
    {
        var body = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadFully(header, body.Length == 0)) return null;
            type = header[0];
            int length = header[2] << 8 | header[3];
            var payload = new byte[Math.Max(0, length - 8)];
            if (!ReadFully(payload, false)) throw new IOException("connection closed inside a packet");
            body.Write(payload);
            if ((header[1] & 0x01) != 0) return body.ToArray();
        }
    }

    bool ReadFully(byte[] buffer, bool eofAllowed)
    {
        int done = 0;
        while (done < buffer.Length)
        {
            int n = stream.Read(buffer, done, buffer.Length - done);
            if (n == 0)
            {
                if (done == 0 && eofAllowed) return false;
                throw new IOException("connection closed");
            }
            done += n;
        }
        return true;
    }

    // Sends a reply (type 0x04) split into packets no larger than the packet size in force.
    void Send(Writer w)
    {
        byte[] data = w.ToArray();
        int offset = 0;
        do
        {
            int chunk = Math.Min(packetSize - 8, data.Length - offset);
            bool last = offset + chunk == data.Length;
            int len = chunk + 8;
            var packet = new byte[len];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)(len >> 8);
            packet[3] = (byte)len;
            packet[6] = ++packetId;
            Buffer.BlockCopy(data, offset, packet, 8, chunk);
            stream.Write(packet);
            offset += chunk;
        } while (offset < data.Length);
    }

    static Writer PreLoginAnswer()
    {
        var options = new (byte Token, byte[] Data)[]
        {
            (0x00, new byte[] { ServerVersion[0], ServerVersion[1], ServerVersion[2], ServerVersion[3], 0, 0 }), // VERSION
            (0x01, new byte[] { 0x02 }), // ENCRYPTION: not supported, so no TLS at all
            (0x02, new byte[] { 0x00 }), // INSTOPT
            (0x03, new byte[0]),         // THREADID
            (0x04, new byte[] { 0x00 }), // MARS off
        };
        var w = new Writer();
        int offset = options.Length * 5 + 1;
        foreach (var (token, data) in options)
        {
            w.U8(token); w.U16BE(offset); w.U16BE(data.Length);
            offset += data.Length;
        }
        w.U8(0xFF);
        foreach (var (_, data) in options) w.Bytes(data);
        return w;
    }

    static Writer LoginAnswer(byte[] login, out int size)
    {
        // The login's user name and password are never read, so every LOGIN7 succeeds in this
        // stub, unlike SQL Server, which rejects bad credentials with a login error.
        var r = new Reader(login);
        r.Pos = 8;
        int requested = r.I32();
        size = requested == 0 ? 4096 : Math.Clamp(requested, 512, 32767);
        r.Pos = 68;
        int dbOffset = r.U16(), dbChars = r.U16();
        string database = dbChars > 0 ? Encoding.Unicode.GetString(login, dbOffset, dbChars * 2) : "master";

        var w = new Writer();
        EnvChange(w, 1, BVarChar(database), BVarChar("master"));
        EnvChange(w, 7, new byte[] { 5 }.Concat(Collation).ToArray(), new byte[] { 0 });
        EnvChange(w, 4, BVarChar(size.ToString(CultureInfo.InvariantCulture)), BVarChar("4096"));
        var ack = new Writer();
        ack.U8(1);                                // interface SQL_TSQL
        ack.Bytes(new byte[] { 0x74, 0, 0, 4 });  // TDS 7.4
        ack.Bytes(BVarChar("Microsoft SQL Server"));
        ack.Bytes(ServerVersion);
        byte[] body = ack.ToArray();
        w.U8(0xAD); w.U16(body.Length); w.Bytes(body);
        return Done(w, 0xFD, 0, 0, 0);
    }

    static void EnvChange(Writer w, byte type, byte[] newValue, byte[] oldValue)
    {
        w.U8(0xE3); w.U16(1 + newValue.Length + oldValue.Length);
        w.U8(type); w.Bytes(newValue); w.Bytes(oldValue);
    }

    Writer RpcAnswer(byte[] msg)
    {
        string proc = "";
        try
        {
            var r = new Reader(msg);
            r.Pos = r.I32(); // skip ALL_HEADERS (its total length includes itself)
            int nameLength = r.U16();
            if (nameLength == 0xFFFF) throw new NotSupportedException($"procedure id {r.U16()} is not supported by this stand-in");
            proc = r.Ucs2(nameLength);
            r.U16(); // option flags
            var parameters = new List<(string Name, object Value, NpgsqlDbType Type)>();
            while (r.Pos < msg.Length && msg[r.Pos] != 0x80 && msg[r.Pos] != 0xFF) // a batched second RPC is ignored
                parameters.Add(ReadParameter(r));
            var w = new Writer();
            Execute(w, proc, parameters);
            // The return status is always 0 here, whatever the function returns, whereas SQL
            // Server sends back the value of the procedure's RETURN statement.
            w.U8(0x79); w.I32(0); // RETURNSTATUS 0
            return Done(w, 0xFE, 0, 0, 0);
        }
        catch (Exception e)
        {
            string message = e is PostgresException pe ? pe.MessageText : e.Message;
            Console.Error.WriteLine($"{proc}: {message}");
            var w = new Writer();
            Error(w, message, proc);
            return Done(w, 0xFE, 0x0002, 0, 0);
        }
    }

    static (string, object, NpgsqlDbType) ReadParameter(Reader r)
    {
        string name = r.Ucs2(r.U8()).TrimStart('@');
        r.U8(); // status flags (output parameters get no value back)
        byte type = r.U8();
        int len;
        switch (type)
        {
            case 0x26: // INTN
            {
                int maxLength = r.U8();
                var dbType = maxLength == 8 ? NpgsqlDbType.Bigint : NpgsqlDbType.Integer;
                len = r.U8();
                if (len == 0) return (name, null, dbType);
                long v = len switch { 1 => r.U8(), 2 => (short)r.U16(), 4 => r.I32(), 8 => r.I64(), _ => throw new InvalidDataException("bad INTN length") };
                return len == 8 ? (name, v, dbType) : (name, (int)v, dbType);
            }
            case 0x68: // BITN
                r.U8();
                len = r.U8();
                return (name, len == 0 ? null : r.U8() != 0, NpgsqlDbType.Boolean);
            case 0x6A: // DECIMALN
            case 0x6C: // NUMERICN
            {
                r.U8(); r.U8(); // max length, precision
                byte scale = r.U8();
                len = r.U8();
                if (len == 0) return (name, null, NpgsqlDbType.Numeric);
                bool negative = r.U8() == 0;
                var magnitude = new byte[16];
                Buffer.BlockCopy(r.Bytes(len - 1), 0, magnitude, 0, Math.Min(len - 1, 16));
                if (magnitude[12] != 0 || magnitude[13] != 0 || magnitude[14] != 0 || magnitude[15] != 0)
                    throw new OverflowException("decimal parameter out of range");
                var d = new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), negative, scale);
                return (name, d, NpgsqlDbType.Numeric);
            }
            case 0x6F: // DATETIMN: days since 1900-01-01 and 1/300 s since midnight (or smalldatetime)
                r.U8();
                len = r.U8();
                if (len == 0) return (name, null, NpgsqlDbType.Timestamp);
                if (len == 4) return (name, Epoch1900.AddDays(r.U16()).AddMinutes(r.U16()), NpgsqlDbType.Timestamp);
                int days = r.I32();
                long ticks300 = r.U32();
                return (name, Epoch1900.AddDays(days).AddTicks((ticks300 * 100000 + 1) / 3), NpgsqlDbType.Timestamp);
            case 0x28: // DATEN: 3 bytes of days since 0001-01-01
                len = r.U8();
                if (len == 0) return (name, null, NpgsqlDbType.Date);
                byte[] b = r.Bytes(3);
                return (name, DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16), NpgsqlDbType.Date);
            case 0xA7: // BIGVARCHR
            case 0xAF: // BIGCHAR
            case 0xE7: // NVARCHAR
            case 0xEF: // NCHAR
            {
                int maxLength = r.U16();
                // The parameter's collation is skipped and every varchar is decoded as code page
                // 1252, whereas SQL Server converts text according to the collation each parameter
                // carries.
                r.Bytes(5); // collation: ours, code page 1252
                byte[] bytes;
                if (maxLength == 0xFFFF) bytes = ReadPlp(r);
                else { len = r.U16(); bytes = len == 0xFFFF ? null : r.Bytes(len); }
                Encoding enc = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Varchar;
                // untyped text: PostgreSQL converts it to the function's parameter type (varchar ids into integer ones)
                return (name, bytes == null ? null : enc.GetString(bytes), NpgsqlDbType.Unknown);
            }
            default:
                throw new NotSupportedException($"parameter type 0x{type:X2} of @{name} is not supported by this stand-in");
        }
    }

    static byte[] ReadPlp(Reader r)
    {
        if (r.U64() == ulong.MaxValue) return null;
        var data = new MemoryStream();
        for (uint chunk; (chunk = r.U32()) != 0;) data.Write(r.Bytes((int)chunk));
        return data.ToArray();
    }

    void Execute(Writer w, string proc, List<(string Name, object Value, NpgsqlDbType Type)> parameters)
    {
        string function = proc.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase) ? proc.Substring(4) : proc;
        if (!Identifier.IsMatch(function)) throw new ArgumentException($"invalid procedure name '{proc}'");
        var sql = new StringBuilder("SELECT * FROM ").Append(function).Append('(');
        using var conn = pg.OpenConnection();
        using var cmd = new NpgsqlCommand { Connection = conn };
        for (int i = 0; i < parameters.Count; i++)
        {
            var (name, value, type) = parameters[i];
            if (!Identifier.IsMatch(name)) throw new ArgumentException($"invalid parameter name '{name}'");
            sql.Append(i > 0 ? ", " : "").Append(name).Append(" => $").Append(i + 1);
            cmd.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = type, Value = value ?? DBNull.Value });
        }
        cmd.CommandText = sql.Append(')').ToString();
        using var reader = cmd.ExecuteReader();
        int columns = reader.FieldCount;
        if (columns == 0 || columns == 1 && reader.GetDataTypeName(0) == "void")
        {
            while (reader.Read()) { }
            return; // a void function: no result set
        }
        var kinds = new char[columns];
        w.U8(0x81); w.U16(columns); // COLMETADATA
        for (int i = 0; i < columns; i++)
        {
            Type t = reader.GetFieldType(i);
            kinds[i] = t == typeof(int) || t == typeof(short) || t == typeof(byte) ? 'i'
                : t == typeof(long) ? 'l' : t == typeof(bool) ? 'b' : t == typeof(decimal) ? 'd'
                : t == typeof(double) || t == typeof(float) ? 'f'
                : t == typeof(DateTime) || t == typeof(DateOnly) ? 't' : 's';
            w.U32(0);  // user type
            w.U16(1);  // flags: nullable
            switch (kinds[i])
            {
                case 'i': w.U8(0x26); w.U8(4); break;
                case 'l': w.U8(0x26); w.U8(8); break;
                case 'b': w.U8(0x68); w.U8(1); break;
                // Every decimal column is declared DECIMAL(38,2), and WriteValue rounds values to
                // two places, so 1.005 goes out as 1.01. SQL Server sends each column's own
                // precision and scale.
                case 'd': w.U8(0x6A); w.U8(17); w.U8(38); w.U8(2); break;
                case 'f': w.U8(0x6D); w.U8(8); break;
                // Date-only values go out as DATETIME at midnight, and every type not matched
                // above (text, GUIDs, arrays) is sent as NVARCHAR(MAX) text. SQL Server keeps each
                // column's own type.
                case 't': w.U8(0x6F); w.U8(8); break;
                default: w.U8(0xE7); w.U16(0xFFFF); w.Bytes(Collation); break; // NVARCHAR(MAX)
            }
            w.Bytes(BVarChar(reader.GetName(i)));
        }
        long rows = 0;
        while (reader.Read())
        {
            w.U8(0xD1); // ROW
            for (int i = 0; i < columns; i++)
                WriteValue(w, kinds[i], reader.IsDBNull(i) ? null : reader.GetValue(i));
            rows++;
        }
        Done(w, 0xFF, 0x0011, 0xC1, rows); // DONEINPROC: more, count valid; SELECT
    }

    static void WriteValue(Writer w, char kind, object v)
    {
        if (v == null && kind != 's') { w.U8(0); return; }
        switch (kind)
        {
            case 'i': w.U8(4); w.I32(Convert.ToInt32(v)); break;
            case 'l': w.U8(8); w.I64((long)v); break;
            case 'b': w.U8(1); w.U8((bool)v ? (byte)1 : (byte)0); break;
            case 'd':
            {
                decimal d = Math.Round((decimal)v, 2, MidpointRounding.AwayFromZero);
                int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(d) * 100m)); // unscaled, scale 2
                w.U8(17); w.U8(d < 0 ? (byte)0 : (byte)1);
                w.I32(bits[0]); w.I32(bits[1]); w.I32(bits[2]); w.I32(0);
                break;
            }
            case 'f': w.U8(8); w.I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); break;
            case 't':
            {
                DateTime dt = v is DateOnly date ? date.ToDateTime(TimeOnly.MinValue) : (DateTime)v;
                int days = (dt.Date - Epoch1900).Days;
                long ticks300 = (dt.TimeOfDay.Ticks * 3 + 50000) / 100000;
                if (ticks300 >= 300L * 86400) { days++; ticks300 = 0; }
                w.U8(8); w.I32(days); w.U32((uint)ticks300);
                break;
            }
            default: // NVARCHAR(MAX) as PLP: total length, one chunk, terminator
                if (v == null) { w.U64(ulong.MaxValue); break; }
                byte[] bytes = Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, CultureInfo.InvariantCulture));
                w.U64((ulong)bytes.Length);
                if (bytes.Length > 0) { w.U32((uint)bytes.Length); w.Bytes(bytes); }
                w.U32(0);
                break;
        }
    }

    static void Error(Writer w, string message, string proc)
    {
        if (message.Length > 4000) message = message.Substring(0, 4000);
        var e = new Writer();
        // Every error carries number 50000, state 1 and class 16 whatever failed, unlike SQL
        // Server, whose errors carry the number and severity of the actual fault.
        e.I32(50000); e.U8(1); e.U8(16); // number, state, class
        e.U16(message.Length); e.Bytes(Encoding.Unicode.GetBytes(message));
        e.Bytes(BVarChar("pg-stand-in")); e.Bytes(BVarChar(proc)); e.I32(1);
        byte[] body = e.ToArray();
        w.U8(0xAA); w.U16(body.Length); w.Bytes(body);
    }

    static Writer Done(Writer w, byte token, int status, int curCmd, long rows)
    {
        w.U8(token); w.U16(status); w.U16(curCmd); w.I64(rows);
        return w;
    }

    static byte[] BVarChar(string s)
    {
        if (s.Length > 255) s = s.Substring(0, 255);
        return new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
    }
}

sealed class Reader
{
    readonly byte[] b;
    public int Pos;
    public Reader(byte[] bytes) { b = bytes; }
    void Need(int n) { if (Pos + n > b.Length) throw new InvalidDataException("truncated TDS message"); }
    public byte U8() { Need(1); return b[Pos++]; }
    public int U16() { Need(2); Pos += 2; return BitConverter.ToUInt16(b, Pos - 2); }
    public int I32() { Need(4); Pos += 4; return BitConverter.ToInt32(b, Pos - 4); }
    public uint U32() { Need(4); Pos += 4; return BitConverter.ToUInt32(b, Pos - 4); }
    public long I64() { Need(8); Pos += 8; return BitConverter.ToInt64(b, Pos - 8); }
    public ulong U64() { Need(8); Pos += 8; return BitConverter.ToUInt64(b, Pos - 8); }
    public byte[] Bytes(int n) { Need(n); Pos += n; return b[(Pos - n)..Pos]; }
    public string Ucs2(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
}

sealed class Writer
{
    readonly MemoryStream m = new();
    public void U8(byte v) => m.WriteByte(v);
    public void U16(int v) { U8((byte)v); U8((byte)(v >> 8)); }
    public void U16BE(int v) { U8((byte)(v >> 8)); U8((byte)v); }
    public void I32(int v) => m.Write(BitConverter.GetBytes(v));
    public void U32(uint v) => m.Write(BitConverter.GetBytes(v));
    public void I64(long v) => m.Write(BitConverter.GetBytes(v));
    public void U64(ulong v) => m.Write(BitConverter.GetBytes(v));
    public void Bytes(byte[] v) => m.Write(v);
    public byte[] ToArray() => m.ToArray();
}
