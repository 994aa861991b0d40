// Stands in for SQL Server: one client connection. Login, SQL batches, sp_executesql calls and
// transaction-manager requests; each T-SQL statement runs in PostgreSQL and its result, row count
// or error goes back as SQL Server would send it.
using System.Collections.Concurrent;
using System.Data;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

sealed class Session(TcpClient tcp)
{
    readonly NetworkStream net = tcp.GetStream();
    TdsOut tds;
    public string Db; public int ClientPid;
    NpgsqlConnection pg; NpgsqlTransaction tx; long txId; long lastCount;
    volatile NpgsqlCommand running;
    readonly BlockingCollection<TdsMessage> queue = [];

    /// <summary>T-SQL error: number and message as SQL Server gives them.</summary>
    sealed class SqlError(int number, string message, byte cls = 16) : Exception(message) { public int Number = number; public byte Class = cls; }

    public void Run()
    {
        tds = new TdsOut(net);
        try
        {
            var input = new TdsIn(net);
            if (!Login(input)) return;
            lock (Server.Sessions) Server.Sessions.Add(this);
            new Thread(() =>
            {
                try
                {
                    for (TdsMessage m; (m = input.Read()) != null;)
                    {
                        if (m.Type == 6) try { running?.Cancel(); } catch { }
                        queue.Add(m);
                    }
                }
                catch { }
                queue.CompleteAdding();
            }) { IsBackground = true }.Start();
            foreach (var m in queue.GetConsumingEnumerable()) Handle(m);
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException or InvalidOperationException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            lock (Server.Sessions) Server.Sessions.Remove(this);
            try { pg?.Dispose(); } catch { }
            tcp.Close();
        }
    }

    public void Close() { try { tcp.Close(); } catch { } }

    // ---------- PRELOGIN, LOGIN7 ----------

    bool Login(TdsIn input)
    {
        var m = input.Read();
        if (m == null || m.Type != 0x12) return false;
        // VERSION 10.50.1600, ENCRYPTION NOT_SUP, INSTOPT, THREADID (empty), MARS off
        byte[] pre = [0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
                      10, 50, 0x06, 0x40, 0, 0, 2, 0, 0];
        tds.Bytes(pre); tds.Flush();
        m = input.Read();
        if (m == null || m.Type != 0x10) return false;
        var d = new TdsData(m.Data);
        string Field(int at, bool password = false)
        {
            d.Pos = at; int off = d.UShort(), len = d.UShort();
            var b = m.Data.AsSpan(off, 2 * len).ToArray();
            if (password) for (int i = 0; i < b.Length; i++) { int x = b[i] ^ 0xA5; b[i] = (byte)((x << 4 | x >> 4) & 0xFF); }
            return Encoding.Unicode.GetString(b);
        }
        d.Pos = 8; int packetSize = d.Int(); d.Pos = 16; ClientPid = d.Int();
        string user = Field(40), password = Field(44, true), db = Field(68);
        Db = db.Length == 0 ? "master" : db;
        try
        {
            // Only the one configured user and password are accepted, unlike SQL Server, which
            // checks against its own logins.
            if (user != Server.User || password != Server.Password) throw new SqlError(18456, $"Login failed for user '{user}'.", 14);
            var pgDb = Server.FindDb(Db)
                ?? throw new SqlError(4060, $"Cannot open database \"{Db}\" requested by the login. The login failed.", 11);
            lock (Server.Sessions)
                if (Server.SingleUser.TryGetValue(Db, out var owner) && owner != ClientPid)
                    throw new SqlError(924, $"Database '{Db}' is already open and can only have one user at a time.", 14);
            pg = new NpgsqlConnection(Server.PgConnection(pgDb));
            pg.Open();
            Server.Prepare(pg);
        }
        catch (SqlError e)
        {
            tds.Message(e.Number, e.Class, e.Message);
            tds.Done(0xFD, 2, 0, 0); tds.Flush();
            return false;
        }
        tds.EnvChange(1, Db, "master");
        tds.EnvChange(7, TdsOut.Collation, []);
        tds.LoginAck();
        tds.EnvChange(4, packetSize.ToString(), "4096");
        tds.Done(0xFD, 0, 0, 0); tds.Flush();
        tds.PacketSize = packetSize;
        return true;
    }

    // ---------- requests ----------

    void Handle(TdsMessage m)
    {
        // On a reset request this stub only rolls back an open transaction, whereas SQL Server
        // also resets the rest of the session state, such as SET options and temporary tables.
        if ((m.Status & 0x08) != 0 && (m.Status & 0x10) == 0 && tx != null) { tx.Rollback(); tx = null; } // reset connection
        var d = new TdsData(m.Data);
        if (m.Type is 1 or 3 or 14) d.Pos = d.Int(); // ALL_HEADERS
        switch (m.Type)
        {
            case 1: Batch(Encoding.Unicode.GetString(m.Data, d.Pos, m.Data.Length - d.Pos), [], false); break;
            case 3: Rpc(d); break;
            case 14: Transaction(d); break;
            case 6: tds.Done(0xFD, 0x20, 0, 0); tds.Flush(); break;
            default: tds.Message(50000, 16, "Unsupported TDS message " + m.Type); tds.Done(0xFD, 2, 0, 0); tds.Flush(); break;
        }
    }

    void Rpc(TdsData d)
    {
        while (!d.End)
        {
            int nameLen = d.UShort();
            string proc = nameLen == 0xFFFF ? "#" + d.UShort() : d.Chars(nameLen);
            d.UShort(); // option flags
            var values = new List<(string name, object value, NpgsqlDbType type)>();
            while (!d.End && d.Peek() is not (0x80 or 0xFF))
            {
                var name = d.BVarChar(); d.Byte(); // status flags
                var (v, t) = d.Value(d.Type());
                values.Add((name, v, t));
            }
            // Only sp_executesql, by name or by procedure id 10, can be called; SQL Server runs
            // any stored procedure.
            if (proc is not ("#10" or "sp_executesql"))
            {
                tds.Message(2812, 16, $"Could not find stored procedure '{proc}'.");
                tds.Done(0xFE, 2, 0, 0); tds.Flush(); return;
            }
            var prm = values.Skip(2).ToDictionary(x => x.name.ToLowerInvariant(), x => (x.value, x.type));
            Batch((string)values[0].value, prm, true, d.End);
            if (!d.End) d.Byte(); // batch separator
        }
    }

    /// <summary>Transaction manager: 5 begin, 7 commit, 8 rollback (the client keeps the descriptor of ENVCHANGE 8).</summary>
    void Transaction(TdsData d)
    {
        try
        {
            switch (d.UShort())
            {
                case 5: Begin(); break;
                case 7: d.BVarChar(); Commit(); if (!d.End && (d.Byte() & 1) != 0) Begin(); break;
                case 8: d.BVarChar(); Rollback(); if (!d.End && (d.Byte() & 1) != 0) Begin(); break;
                // A save-transaction request is acknowledged but makes no savepoint, and the name
                // read in commit or rollback is ignored, so a rollback always ends the whole
                // transaction, unlike SQL Server.
                case 9: break;
                default: throw new SqlError(8501, "Distributed transactions are not supported by the SQL Server stand-in.");
            }
            tds.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) { Error(e); tds.Done(0xFD, 2, 0, 0); }
        tds.Flush();
    }

    void Begin()
    {
        // A nested BEGIN does nothing and the first COMMIT ends the transaction, while SQL Server
        // counts nesting in @@TRANCOUNT and commits only at the outermost COMMIT.
        if (tx != null) return;
        // Always read committed; the isolation level a client asks for is not applied, unlike SQL
        // Server.
        tx = pg.BeginTransaction(IsolationLevel.ReadCommitted);
        tds.EnvChange(8, BitConverter.GetBytes(++txId), []);
    }

    void Commit()
    {
        if (tx == null) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        var t = tx; tx = null;
        try { t.Commit(); } finally { tds.EnvChange(9, [], BitConverter.GetBytes(txId)); }
    }

    void Rollback()
    {
        if (tx == null) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        var t = tx; tx = null;
        try { t.Rollback(); } finally { tds.EnvChange(10, [], BitConverter.GetBytes(txId)); }
    }

    // ---------- statements ----------

    /// <summary>Runs a batch statement by statement; stops at the first error. RPC: DONEINPROC per statement, then DONEPROC.</summary>
    void Batch(string sql, Dictionary<string, (object, NpgsqlDbType)> prm, bool rpc, bool lastRpc = true)
    {
        bool failed = false;
        try
        {
            var statements = Translator.Statements(sql);
            for (int i = 0; i < statements.Count; i++)
            {
                var (curCmd, count) = Statement(statements[i], prm);
                int more = rpc || i < statements.Count - 1 ? 1 : 0;
                tds.Done(rpc ? (byte)0xFF : (byte)0xFD, more | (count >= 0 ? 0x10 : 0), curCmd, Math.Max(count, 0));
                tds.Spill();
            }
            if (statements.Count == 0 && !rpc) tds.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e)
        {
            if (e is not SqlError { Number: not 50000 }) Console.Error.WriteLine("-- " + sql.Replace("\n", "\n-- ") + "\n" + e.Message);
            failed = true; Error(e);
            if (!rpc) tds.Done(0xFD, 2, 0, 0);
        }
        if (rpc) { tds.ReturnStatus(failed ? -6 : 0); tds.Done(0xFE, (failed ? 2 : 0) | (lastRpc ? 0 : 1), 0xE0, 0); }
        tds.Flush(!rpc || lastRpc);
    }

    /// <summary>One statement: (CurCmd, row count or -1).</summary>
    (int, long) Statement(List<Node> st, Dictionary<string, (object, NpgsqlDbType)> prm)
    {
        var kind = st[0].U; var what = st.Count > 1 ? st[1].U : null;
        switch (kind)
        {
            // These are accepted and skipped: USE does not switch database, PRINT sends no message
            // and SAVE sets no savepoint, unlike SQL Server.
            case "SET" or "PRINT" or "USE" or "SAVE": return (0, -1);
            case "BEGIN" when what is "TRAN" or "TRANSACTION": Begin(); return (0xD4, -1);
            case "COMMIT": Commit(); return (0xD5, -1);
            case "ROLLBACK": Rollback(); return (0xD2, -1);
            case "CREATE" when what == "DATABASE":
                Maintenance($"CREATE DATABASE {Translator.Quote(st[2].S)}");
                return (0xC6, -1);
            case "DROP" when what == "DATABASE":
                var drop = Server.FindDb(st[2].S) ?? throw new SqlError(3701, $"Cannot drop the database '{st[2].S}', because it does not exist or you do not have permission.");
                Maintenance($"DROP DATABASE {Translator.Quote(drop)} WITH (FORCE)");
                Others(st[2].S, -1);
                lock (Server.Sessions) Server.SingleUser.Remove(st[2].S);
                return (0xC6, -1);
            case "ALTER" when what == "DATABASE":
                var mode = st.FirstOrDefault(n => n.U is "SINGLE_USER" or "MULTI_USER" or "RESTRICTED_USER")?.U;
                // Any mode other than SINGLE_USER lifts the single-user lock, RESTRICTED_USER
                // included, which SQL Server would enforce.
                lock (Server.Sessions) if (mode == "SINGLE_USER") Server.SingleUser[st[2].S] = ClientPid; else Server.SingleUser.Remove(st[2].S);
                if (mode == "SINGLE_USER") Others(st[2].S, ClientPid);
                return (0xC6, -1);
            // Enabling or disabling constraints with CHECK or NOCHECK is reported as done but
            // changes nothing, unlike SQL Server.
            case "ALTER" when !st.Exists(n => n.Is("ADD")) && st.Exists(n => n.U is "CHECK" or "NOCHECK"): return (0xC6, -1);
            // The file written is not one that SQL Server's RESTORE can read.
            case "BACKUP": Backup(st, prm); return (0, -1);
        }
        return Run(st, prm, false);
    }

    /// <summary>Closes the other clients of a database (ROLLBACK IMMEDIATE, DROP); keep: a client process to leave alone.</summary>
    void Others(string db, int keep)
    {
        lock (Server.Sessions)
            foreach (var s in Server.Sessions)
                if (s != this && s.ClientPid != keep && string.Equals(s.Db, db, StringComparison.OrdinalIgnoreCase)) s.Close();
    }

    void Maintenance(string sql)
    {
        using var c = new NpgsqlConnection(Server.PgConnection("postgres")); c.Open();
        try { new NpgsqlCommand(sql, c).ExecuteNonQuery(); }
        catch (PostgresException e) when (e.SqlState == "42P04") { throw new SqlError(1801, $"Database '{e.MessageText.Split('"')[1]}' already exists. Choose a different database name."); }
    }

    /// <summary>BACKUP DATABASE [X] TO DISK = @plik | 'file': pg_dump (custom format) writes the database to that file.</summary>
    void Backup(List<Node> st, Dictionary<string, (object, NpgsqlDbType)> prm)
    {
        int at = st.FindIndex(n => n.Is("DISK")) + 2;
        var file = st[at].K == 'p' ? prm[st[at].S.ToLowerInvariant()].Item1 as string : st[at].S;
        var db = Server.FindDb(st[2].S) ?? throw new SqlError(911, $"Database '{st[2].S}' does not exist. Make sure that the name is entered correctly.");
        var p = new ProcessStartInfo(Path.Combine(Server.PgBin, "pg_dump")) { RedirectStandardError = true };
        foreach (var a in new[] { "-h", "127.0.0.1", "-p", Server.PgPort, "-U", "postgres", "-Fc", "-f", file, db }) p.ArgumentList.Add(a);
        p.Environment["PGPASSWORD"] = Server.Password;
        using var proc = Process.Start(p);
        var err = proc.StandardError.ReadToEnd(); proc.WaitForExit();
        if (proc.ExitCode != 0) throw new SqlError(3201, $"Cannot open backup device '{file}'. {err.Trim()}");
    }

    /// <summary>Translates and runs one statement in PostgreSQL; inside a transaction under a savepoint, so a failure leaves the transaction going.</summary>
    (int, long) Run(List<Node> st, Dictionary<string, (object, NpgsqlDbType)> prm, bool typedText)
    {
        var cx = new Translator.Context { RowCount = lastCount };
        var sql = Translator.Translate(st, cx);
        var cmd = new NpgsqlCommand(sql, pg, tx);
        foreach (var name in cx.Params)
        {
            if (!prm.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15);
            cmd.Parameters.Add(new NpgsqlParameter { Value = v.Item1, NpgsqlDbType = typedText && v.Item2 == NpgsqlDbType.Unknown ? NpgsqlDbType.Text : v.Item2 });
        }
        var kind = st[0].U;
        int curCmd = kind switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0xC6 };
        tx?.Save("tds");
        try
        {
            running = cmd;
            List<TdsColumn> cols = null; var rows = new List<object[]>(); long count;
            using (var r = cmd.ExecuteReader())
            {
                if (r.FieldCount > 0)
                {
                    cols = Columns(r);
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = Value(r, i);
                        rows.Add(row);
                    }
                }
                r.Close();
                count = cols != null ? rows.Count : r.RecordsAffected;
            }
            tx?.Release("tds");
            if (cols != null)
            {
                foreach (var c in cols.Where(c => c.K == 'd' && c.Prec == 0))
                {
                    int k = cols.IndexOf(c); c.Prec = 38;
                    c.Scale = (byte)rows.Select(x => x[k] is decimal m ? decimal.GetBits(m)[3] >> 16 & 0xFF : 0).DefaultIfEmpty(0).Max();
                }
                tds.ColMetadata(cols);
                foreach (var row in rows) { tds.Row(cols, row); tds.Spill(); }
                curCmd = 0xC1;
            }
            lastCount = count;
            return (curCmd, curCmd is 0xC1 or 0xC3 or 0xC4 or 0xC5 ? count : -1);
        }
        catch (PostgresException e)
        {
            if (tx != null) { tx.Rollback("tds"); tx.Release("tds"); }
            if (e.SqlState is "42P18" or "42P08" && !typedText) return Run(st, prm, true); // a string parameter PostgreSQL cannot place
            var error = Translate(e, kind);
            if (error.Number == 50000) Console.Error.WriteLine("-- " + sql);
            throw error;
        }
        finally { running = null; }
    }

    static object Value(NpgsqlDataReader r, int i)
    {
        var v = r.GetValue(i);
        return v switch
        {
            DateTime t when t.Kind == DateTimeKind.Utc => t.ToLocalTime(),
            DateOnly d => d.ToDateTime(TimeOnly.MinValue),
            _ => v,
        };
    }

    /// <summary>Result columns typed as SQL Server would type them; numeric without precision gets decimal(38, largest scale).</summary>
    static List<TdsColumn> Columns(NpgsqlDataReader r)
    {
        var cols = new List<TdsColumn>();
        for (int i = 0; i < r.FieldCount; i++)
        {
            var name = r.GetName(i); var t = r.GetDataTypeName(i);
            var m = Regex.Match(t, @"\((\d+)(?:,\s*(\d+))?\)");
            int n = m.Success ? int.Parse(m.Groups[1].Value) : 0;
            var c = new TdsColumn { Name = name == "?column?" ? "" : name };
            var baseName = m.Success ? t.Remove(m.Index, m.Length) : t;
            switch (baseName)
            {
                case "integer": c.K = 'i'; c.Len = 4; break;
                case "smallint": c.K = 'i'; c.Len = 2; break;
                case "bigint": c.K = 'i'; c.Len = 8; break;
                case "boolean": c.K = 'b'; break;
                case "numeric": c.K = 'd'; c.Prec = (byte)n; c.Scale = (byte)(m.Success && m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0); break;
                case "double precision": c.K = 'f'; c.Len = 8; break;
                case "real": c.K = 'f'; c.Len = 4; break;
                case "date": c.K = 'D'; break;
                case "uuid": c.K = 'g'; break;
                case "bytea": c.K = 'x'; break;
                case "character": c.K = n > 0 ? 'c' : 'v'; c.Len = n > 0 ? n : 8000; break;
                case "character varying" when n > 0 && n <= 8000: c.K = 'v'; c.Len = n; break;
                case "name": c.K = 'n'; c.Len = 256; break;
                default:
                    if (baseName.StartsWith("timestamp")) c.K = 't';
                    else { c.K = 'n'; c.Len = 0xFFFF; }
                    break;
            }
            cols.Add(c);
        }
        return cols;
    }

    // ---------- errors ----------

    void Error(Exception e)
    {
        if (e is SqlError s)
        {
            tds.Message(s.Number, s.Class, s.Message);
            if (s.Number is 547 or 2627 or 2601 or 515 or 8152) tds.Message(3621, 0, "The statement has been terminated.", 0);
        }
        else tds.Message(50000, 16, e.Message);
    }

    /// <summary>PostgreSQL's error as SQL Server words it (547 reference conflict, 2627 duplicate key, ...).</summary>
    SqlError Translate(PostgresException e, string kind)
    {
        string Q1(string sql, params object[] args)
        {
            using var c = new NpgsqlCommand(sql, pg, tx);
            foreach (var a in args) c.Parameters.Add(new NpgsqlParameter { Value = a });
            using var r = c.ExecuteReader();
            return r.Read() ? string.Join("\u0001", Enumerable.Range(0, r.FieldCount).Select(r.GetValue)) : null;
        }
        switch (e.SqlState)
        {
            case "23503":
                bool reference = e.MessageText.StartsWith("update or delete");
                var f = Q1($"""
                    SELECT n.nspname || '.' || t.relname, a.attname FROM pg_constraint c
                    JOIN pg_class t ON t.oid = c.{(reference ? "conrelid" : "confrelid")} JOIN pg_namespace n ON n.oid = t.relnamespace
                    JOIN pg_attribute a ON a.attrelid = t.oid AND a.attnum = c.{(reference ? "conkey" : "confkey")}[1]
                    WHERE c.conname = $1 AND c.contype = 'f' LIMIT 1
                    """, e.ConstraintName)?.Split('\u0001') ?? ["dbo." + e.TableName, ""];
                return new SqlError(547, $"The {kind} statement conflicted with the {(reference ? "REFERENCE" : "FOREIGN KEY")} constraint \"{e.ConstraintName}\". " +
                    $"The conflict occurred in database \"{Db}\", table \"{f[0]}\", column '{f[1]}'.");
            case "23505":
                var key = Regex.Match(e.Detail ?? "", @"\)=\((.*)\) already exists").Groups[1].Value;
                var type = Q1("SELECT contype::text FROM pg_constraint WHERE conname = $1 AND contype IN ('p', 'u') LIMIT 1", e.ConstraintName);
                var obj = e.SchemaName + "." + e.TableName;
                return type == null
                    ? new SqlError(2601, $"Cannot insert duplicate key row in object '{obj}' with unique index '{e.ConstraintName}'. The duplicate key value is ({key}).", 14)
                    : new SqlError(2627, $"Violation of {(type == "p" ? "PRIMARY KEY" : "UNIQUE KEY")} constraint '{e.ConstraintName}'. Cannot insert duplicate key in object '{obj}'. The duplicate key value is ({key}).", 14);
            case "23502":
                return new SqlError(515, $"Cannot insert the value NULL into column '{e.ColumnName}', table '{Db}.{e.SchemaName}.{e.TableName}'; column does not allow nulls. {kind} fails.");
            case "23514" when e.ConstraintName.EndsWith("_check") || e.ConstraintName.EndsWith("_check1"):
                return new SqlError(8152, "String or binary data would be truncated.");
            case "23514":
                return new SqlError(547, $"The {kind} statement conflicted with the CHECK constraint \"{e.ConstraintName}\". The conflict occurred in database \"{Db}\", table \"{e.SchemaName}.{e.TableName}\".");
            case "42P01": return new SqlError(208, $"Invalid object name '{Regex.Match(e.MessageText, "\"(.*)\"").Groups[1].Value}'.");
            case "42703": return new SqlError(207, $"Invalid column name '{Regex.Match(e.MessageText, @"column (?:\S+\.)?""?([^"" ]+)""?").Groups[1].Value}'.");
            case "40P01": return new SqlError(1205, "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.", 13);
            case "22012": return new SqlError(8134, "Divide by zero error encountered.");
            // Errors without a mapping keep PostgreSQL's text under number 50000 instead of SQL
            // Server's own number.
            default: return new SqlError(50000, e.MessageText);
        }
    }
}
