// Stands in for SQL Server: accepts TDS clients on 127.0.0.1 and hands their work to PostgreSQL
// (a private cluster, see start.sh). Settings: EVLAZA_SQL_PORT, EVLAZA_SQL_USER, EVLAZA_SQL_PASSWORD,
// EVLAZA_PG_PORT, EVLAZA_PG_BIN; the PostgreSQL user postgres has the password EVLAZA_SQL_PASSWORD.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

/// <summary>
/// Reads its settings from the environment, using a default when a variable is unset or empty. It
/// runs Setup once in template1 so that databases created later inherit it, then accepts loopback
/// clients forever, each served by a Session on its own background thread. Prepare's lock and name
/// set keep Setup to one run per database name.
/// </summary>
static class Server
{
    static string Env(string name, string dflt) => Environment.GetEnvironmentVariable(name) is { Length: > 0 } v ? v : dflt;
    public static readonly string User = Env("EVLAZA_SQL_USER", "evlaza"), Password = Env("EVLAZA_SQL_PASSWORD", "evlaza"),
        PgBin = Env("EVLAZA_PG_BIN", "/usr/lib/postgresql/15/bin"), PgPort = Env("EVLAZA_PG_PORT", "55432");

    /// <summary>Databases set to SINGLE_USER, with the client process (LOGIN7 ClientPID) that owns them.</summary>
    public static readonly Dictionary<string, int> SingleUser = new(StringComparer.OrdinalIgnoreCase);
    public static readonly List<Session> Sessions = [];
    static readonly HashSet<string> prepared = [];

    public static string PgConnection(string db) =>
        $"Host=127.0.0.1;Port={PgPort};Username=postgres;Password={Password};Database={db};Pooling=false;" +
        $"Search Path=dbo,public;Include Error Detail=true;Timezone={TimeZoneInfo.Local.Id}";

    static void Main()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        using (var c = new NpgsqlConnection(PgConnection("template1"))) { c.Open(); Prepare(c); }
        // Unlike SQL Server, it listens only on loopback, and by default on 14330 rather than the
        // usual 1433.
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(Env("EVLAZA_SQL_PORT", "14330")));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on " + listener.LocalEndpoint);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(new Session(client).Run) { IsBackground = true }.Start();
        }
    }

    /// <summary>The PostgreSQL database for a T-SQL name (master is postgres), found regardless of case; null when absent.</summary>
    public static string FindDb(string name)
    {
        // SQL Server's master has no counterpart here, so the name is sent to PostgreSQL's
        // postgres database.
        if (name.Equals("master", StringComparison.OrdinalIgnoreCase)) return "postgres";
        using var c = new NpgsqlConnection(PgConnection("postgres")); c.Open();
        using var cmd = new NpgsqlCommand("SELECT datname FROM pg_database WHERE lower(datname) = lower($1) ORDER BY datname <> $1 LIMIT 1", c);
        cmd.Parameters.Add(new NpgsqlParameter { Value = name });
        return cmd.ExecuteScalar() as string;
    }

    /// <summary>Once per database: what T-SQL needs beyond PostgreSQL (template1 passes it on to new databases).</summary>
    public static void Prepare(NpgsqlConnection c)
    {
        lock (prepared)
        {
            if (!prepared.Add(c.Database)) return;
            using var cmd = new NpgsqlCommand(Setup, c);
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// scope_identity here returns PostgreSQL's lastval(), the session's last sequence value from
    /// any scope, or NULL when there is none; SQL Server's SCOPE_IDENTITY is limited to the current
    /// scope.
    /// </summary>
    const string Setup = """
        CREATE SCHEMA IF NOT EXISTS dbo;
        DO $$ BEGIN CREATE COLLATION public.ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false);
            EXCEPTION WHEN duplicate_object THEN NULL; END $$;
        -- T-SQL: '+' joins strings, bit compares with 0 and 1, 1 goes into a bit column
        CREATE OR REPLACE FUNCTION public.textplus(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
        CREATE OR REPLACE FUNCTION public.boolint(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
        CREATE OR REPLACE FUNCTION public.intbool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $2 = ($1 <> 0)';
        CREATE OR REPLACE FUNCTION public.boolintne(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
        CREATE OR REPLACE FUNCTION public.intboolne(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $2 <> ($1 <> 0)';
        DO $$ BEGIN
            CREATE OPERATOR public.+ (leftarg = text, rightarg = text, function = public.textplus);
            CREATE OPERATOR public.= (leftarg = boolean, rightarg = integer, function = public.boolint);
            CREATE OPERATOR public.<> (leftarg = boolean, rightarg = integer, function = public.boolintne);
            CREATE OPERATOR public.= (leftarg = integer, rightarg = boolean, function = public.intbool);
            CREATE OPERATOR public.<> (leftarg = integer, rightarg = boolean, function = public.intboolne);
            CREATE AGGREGATE public.ssum(integer) (sfunc = int4pl, stype = integer);
            CREATE AGGREGATE public.ssum(bigint) (sfunc = int8pl, stype = bigint);
            CREATE AGGREGATE public.ssum(numeric) (sfunc = numeric_add, stype = numeric);
            CREATE AGGREGATE public.ssum(double precision) (sfunc = float8pl, stype = double precision);
            CREATE AGGREGATE public.ssum(real) (sfunc = float4pl, stype = real);
            EXCEPTION WHEN duplicate_function THEN NULL; END $$;
        UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype;
        CREATE OR REPLACE FUNCTION public.scope_identity() RETURNS numeric LANGUAGE plpgsql AS
            $$ BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $$;
        -- GETDATE(): local time in datetime's steps of 1/300 s
        CREATE OR REPLACE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql AS
            $$ SELECT date_trunc('second', t) + round(date_part('microseconds', t)::numeric % 1000000 * 0.0003) / 300 * interval '1 second'
               FROM (SELECT clock_timestamp()::timestamp AS t) s $$;
        CREATE SCHEMA IF NOT EXISTS "INFORMATION_SCHEMA";
        CREATE OR REPLACE VIEW "INFORMATION_SCHEMA"."TABLES" AS
            SELECT table_catalog::text COLLATE ci AS "TABLE_CATALOG", table_schema::text COLLATE ci AS "TABLE_SCHEMA",
                   table_name::text COLLATE ci AS "TABLE_NAME", (CASE table_type WHEN 'VIEW' THEN 'VIEW' ELSE 'BASE TABLE' END)::text AS "TABLE_TYPE"
            FROM information_schema.tables WHERE table_schema NOT IN ('pg_catalog', 'information_schema', 'INFORMATION_SCHEMA');
        CREATE OR REPLACE VIEW "INFORMATION_SCHEMA"."COLUMNS" AS
            SELECT table_catalog::text COLLATE ci AS "TABLE_CATALOG", table_schema::text COLLATE ci AS "TABLE_SCHEMA",
                   table_name::text COLLATE ci AS "TABLE_NAME", column_name::text COLLATE ci AS "COLUMN_NAME",
                   ordinal_position::integer AS "ORDINAL_POSITION", is_nullable::text AS "IS_NULLABLE", data_type::text AS "DATA_TYPE",
                   character_maximum_length::integer AS "CHARACTER_MAXIMUM_LENGTH", numeric_precision::integer AS "NUMERIC_PRECISION",
                   numeric_scale::integer AS "NUMERIC_SCALE"
            FROM information_schema.columns WHERE table_schema NOT IN ('pg_catalog', 'information_schema', 'INFORMATION_SCHEMA');
        """;
}
