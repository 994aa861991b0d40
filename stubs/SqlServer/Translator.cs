// Stands in for SQL Server: turns the T-SQL that LINQ to SQL (SQL Server 2008 dialect) and the
// program send into PostgreSQL. Text is tokenised, parentheses become nested lists, a batch is cut
// into statements (T-SQL needs no ';'), and each statement is written out again for PostgreSQL.
using System.Text;

/// <summary>Token or parenthesised group. K: i word, q [quoted] name, s string, n number, p @param, o operator, g group.</summary>
sealed class Node
{
    public char K; public string S; public List<Node> L;
    public string U => K == 'i' ? S.ToUpperInvariant() : null;
    public bool Is(string word) => U == word;
}

static class Translator
{
    static readonly HashSet<string> Keywords = new(("SELECT FROM WHERE AND OR NOT IN IS NULL LIKE ESCAPE BETWEEN EXISTS CASE WHEN THEN ELSE END AS ON " +
        "JOIN INNER LEFT RIGHT FULL OUTER CROSS APPLY ORDER BY GROUP HAVING ASC DESC DISTINCT TOP PERCENT UNION ALL EXCEPT INTERSECT " +
        "INSERT INTO VALUES UPDATE SET DELETE OVER PARTITION ROWS RANGE OFFSET FETCH NEXT ONLY CREATE TABLE DROP ALTER ADD COLUMN DATABASE " +
        "PRIMARY KEY FOREIGN REFERENCES CONSTRAINT DEFAULT UNIQUE CHECK INDEX CASCADE NO ACTION WITH COLLATE ANY SOME TRUNCATE VIEW " +
        "IF BEGIN COMMIT ROLLBACK TRAN TRANSACTION").Split(' '));
    static readonly HashSet<string> Starters = new("SELECT INSERT UPDATE DELETE CREATE DROP ALTER BACKUP BEGIN COMMIT ROLLBACK SET DECLARE EXEC EXECUTE IF PRINT USE TRUNCATE SAVE MERGE".Split(' '));
    static readonly HashSet<string> PatternEnd = new("ESCAPE AND OR THEN WHEN ELSE END ORDER GROUP HAVING UNION EXCEPT INTERSECT FROM WHERE AS ON JOIN INNER LEFT RIGHT FULL CROSS OUTER COLLATE".Split(' '));
    static readonly HashSet<string> OrderEnd = new("OFFSET FETCH FOR OPTION UNION EXCEPT INTERSECT".Split(' '));
    public const string Icu = "COLLATE \"und-x-icu\"";

    // ---------- tokens, groups, statements ----------

    public static List<List<Node>> Statements(string sql)
    {
        int p = 0;
        var all = Group(Tokens(sql), ref p);
        var res = new List<List<Node>>(); var cur = new List<Node>();
        void Cut() { if (cur.Count > 0) res.Add(cur); cur = new List<Node>(); }
        for (int i = 0; i < all.Count; i++)
        {
            var n = all[i];
            // GO ends a statement here just as ';' does, while SQL Server itself does not know GO:
            // only client tools treat it as a batch separator, and the server reports a syntax
            // error.
            if (n.S == ";" && n.K == 'o' || n.Is("GO")) { Cut(); continue; }
            if (n.K == 'i' && cur.Count > 0 && Starters.Contains(n.U) && StartsNew(n.U, cur, i + 1 < all.Count ? all[i + 1] : null)) Cut();
            cur.Add(n);
        }
        Cut();
        return res;
    }

    static bool StartsNew(string u, List<Node> cur, Node next)
    {
        var kind = cur[0].U; var prev = cur[^1].U;
        if (prev == "WITH" || prev == "ON" && u is "DELETE" or "UPDATE") return false; // WITH ROLLBACK IMMEDIATE, ON DELETE CASCADE
        return u switch
        {
            "SELECT" => prev is not ("UNION" or "ALL" or "EXCEPT" or "INTERSECT" or "AS") && (kind != "INSERT" || cur.Exists(x => x.Is("VALUES"))),
            "SET" => kind is not ("UPDATE" or "ALTER") && prev is not ("DELETE" or "UPDATE"),
            "DROP" or "ALTER" => !(kind == "ALTER" && next != null && next.U is "CONSTRAINT" or "COLUMN"),
            _ => true,
        };
    }

    static List<Node> Tokens(string s)
    {
        var r = new List<Node>();
        for (int i = 0; i < s.Length;)
        {
            char c = s[i]; int j = i + 1;
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && j < s.Length && s[j] == '-') { while (j < s.Length && s[j] != '\n') j++; i = j; continue; }
            if (c == '/' && j < s.Length && s[j] == '*') { j = s.IndexOf("*/", j + 1); i = j < 0 ? s.Length : j + 2; continue; }
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"'; var sb = new StringBuilder();
                for (; j < s.Length; j++)
                {
                    if (s[j] == close) { if (j + 1 < s.Length && s[j + 1] == close) { sb.Append(close); j++; } else break; }
                    else sb.Append(s[j]);
                }
                r.Add(new Node { K = 'q', S = sb.ToString() }); i = j + 1; continue;
            }
            if (c == '\'' || (c == 'N' || c == 'n') && j < s.Length && s[j] == '\'')
            {
                if (c != '\'') j++;
                var sb = new StringBuilder();
                for (; j < s.Length; j++)
                {
                    if (s[j] == '\'') { if (j + 1 < s.Length && s[j + 1] == '\'') { sb.Append('\''); j++; } else break; }
                    else sb.Append(s[j]);
                }
                r.Add(new Node { K = 's', S = sb.ToString() }); i = j + 1; continue;
            }
            if (char.IsDigit(c) || c == '.' && j < s.Length && char.IsDigit(s[j]))
            {
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '.' || (s[j] is '+' or '-') && s[j - 1] is 'e' or 'E')) j++;
                r.Add(new Node { K = 'n', S = s[i..j] }); i = j; continue;
            }
            if (char.IsLetter(c) || c is '_' or '@' or '#')
            {
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '@' or '#' or '$')) j++;
                var w = s[i..j];
                r.Add(new Node { K = w.StartsWith('@') && !w.StartsWith("@@") ? 'p' : 'i', S = w }); i = j; continue;
            }
            var two = j < s.Length ? s.Substring(i, 2) : "";
            if (two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>") { r.Add(new Node { K = 'o', S = two }); i += 2; continue; }
            r.Add(new Node { K = 'o', S = c.ToString() }); i++;
        }
        return r;
    }

    static List<Node> Group(List<Node> t, ref int p)
    {
        var l = new List<Node>();
        while (p < t.Count)
        {
            var n = t[p++];
            if (n.K == 'o' && n.S == ")") return l;
            if (n.K == 'o' && n.S == "(") n = new Node { K = 'g', L = Group(t, ref p) };
            l.Add(n);
        }
        return l;
    }

    public static List<List<Node>> Args(List<Node> l)
    {
        var r = new List<List<Node>> { new() };
        foreach (var n in l) if (n.K == 'o' && n.S == ",") r.Add(new()); else r[^1].Add(n);
        return r;
    }

    public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
    public static string Literal(string s) => "'" + s.Replace("'", "''") + "'";

    // ---------- statements ----------

    /// <summary>Per statement: parameter names in order of first use (they become $1, $2, ...) and @@ROWCOUNT.</summary>
    public sealed class Context { public List<string> Params = []; public long RowCount; }

    public static string Translate(List<Node> st, Context cx)
    {
        if (st[0].Is("CREATE") && st.Count > 2 && st[1].Is("TABLE")) return CreateTable(st, cx);
        if (st[0].Is("CREATE") || st[0].Is("ALTER")) st = Clean(st);
        if (st[0].U is "DELETE" or "INSERT" && st.Count > 1 && st[1].U is not ("FROM" or "INTO")) st = [st[0], Raw(st[0].Is("DELETE") ? "FROM" : "INTO"), .. st.Skip(1)];
        return List(st, cx);
    }

    /// <summary>CREATE TABLE: T-SQL column types become PostgreSQL ones, text columns compare like SQL Server.</summary>
    static string CreateTable(List<Node> st, Context cx)
    {
        int g = st.FindIndex(n => n.K == 'g');
        var sb = new StringBuilder("CREATE TABLE " + List(st.GetRange(2, g - 2), cx) + " (");
        var parts = new List<string>();
        foreach (var e in Args(st[g].L))
        {
            if (e.Count == 0) continue;
            if (e[0].U is "CONSTRAINT" or "PRIMARY" or "FOREIGN" or "UNIQUE" or "CHECK") { parts.Add(List(Clean(e), cx)); continue; }
            int k = 2; var args = e.Count > 2 && e[2].K == 'g' ? e[k++].L : null;
            var col = Quote(e[0].S); var rest = new List<Node>(); string check = null;
            var type = Type(e[1].S, args, true);
            if (type.StartsWith("bpchar")) { check = $"CHECK (char_length({col}) <= {type[7..^1]})"; type = "bpchar"; }
            if (type is "bpchar" or "text" || type.StartsWith("char(")) type += " COLLATE \"ci\"";
            for (; k < e.Count; k++)
            {
                if (e[k].Is("IDENTITY"))
                {
                    var a = k + 1 < e.Count && e[k + 1].K == 'g' ? Args(e[++k].L) : null;
                    rest.Add(Raw(a == null ? "GENERATED BY DEFAULT AS IDENTITY"
                        : $"GENERATED BY DEFAULT AS IDENTITY (START WITH {a[0][0].S} INCREMENT BY {a[1][0].S})"));
                }
                else if (e[k].Is("COLLATE")) k++;
                else if (e[k].Is("ROWGUIDCOL")) { }
                else rest.Add(e[k]);
            }
            parts.Add(col + " " + type + " " + List(Clean(rest), cx) + (check == null ? "" : " " + check));
        }
        return sb.Append(string.Join(", ", parts)).Append(')').ToString();
    }

    static Node Raw(string s) => new() { K = 'r', S = s };

    /// <summary>Drops what only SQL Server's storage knows: CLUSTERED, ASC/DESC in keys, WITH (index options), ON [PRIMARY], WITH CHECK.</summary>
    static List<Node> Clean(List<Node> l)
    {
        var r = new List<Node>();
        for (int i = 0; i < l.Count; i++)
        {
            var u = l[i].U;
            if (u is "CLUSTERED" or "NONCLUSTERED") continue;
            if (u == "WITH" && i + 1 < l.Count && (l[i + 1].K == 'g' || l[i + 1].U is "CHECK" or "NOCHECK")) { i++; continue; }
            if (u is "ON" or "TEXTIMAGE_ON" && i + 1 < l.Count && (l[i + 1].K == 'q' || l[i + 1].Is("PRIMARY")) && i + 2 >= l.Count) { i++; continue; }
            if (u == "NOT" && i + 2 < l.Count && l[i + 1].Is("FOR") && l[i + 2].Is("REPLICATION")) { i += 2; continue; }
            if (l[i].K == 'g' && i > 0 && l[i - 1].U is "KEY" or "UNIQUE" or "CLUSTERED" or "NONCLUSTERED")
            {
                r.Add(new Node { K = 'g', L = l[i].L.Where(n => n.U is not ("ASC" or "DESC")).ToList() }); continue;
            }
            r.Add(l[i]);
        }
        return r;
    }

    /// <summary>A T-SQL type name (with its arguments) as a PostgreSQL type; ddl: varchar(n) becomes bpchar(n) (trailing spaces ignored).</summary>
    public static string Type(string name, List<Node> args, bool ddl = false)
    {
        var a = args == null ? [] : Args(args).Select(x => x.Count > 0 ? x[0].S : "").ToList();
        bool max = a.Count > 0 && a[0].Equals("MAX", StringComparison.OrdinalIgnoreCase);
        return name.ToLowerInvariant() switch
        {
            "int" or "integer" => "integer", "bigint" => "bigint", "smallint" or "tinyint" => "smallint", "bit" => "boolean",
            "char" or "nchar" => $"char({(a.Count > 0 ? a[0] : "1")})",
            "varchar" or "nvarchar" => max ? "text" : a.Count == 0 ? (ddl ? "bpchar(1)" : "varchar(30)") : ddl ? $"bpchar({a[0]})" : $"varchar({a[0]})",
            "text" or "ntext" or "xml" or "sysname" => "text",
            "datetime" or "datetime2" or "smalldatetime" => "timestamp", "date" => "date", "time" => "time",
            "datetimeoffset" => "timestamptz",
            "decimal" or "numeric" => a.Count == 0 ? "numeric(18,0)" : a.Count == 1 ? $"numeric({a[0]},0)" : $"numeric({a[0]},{a[1]})",
            "money" => "numeric(19,4)", "smallmoney" => "numeric(10,4)",
            "float" => "double precision", "real" => "real", "uniqueidentifier" => "uuid",
            "binary" or "varbinary" or "image" or "rowversion" or "timestamp" => "bytea",
            var x => x,
        };
    }

    // ---------- expressions ----------

    static string List(List<Node> l, Context cx)
    {
        var o = new List<string>(); string limit = null; int order = 0; // order: 1 in an ORDER BY item without ASC/DESC, 2 after ASC/DESC
        bool glue = false;
        void Add(string x) { if (glue) o[^1] += x; else o.Add(x); glue = x == "."; }
        void EndItem() { if (order == 1) Add("NULLS FIRST"); }
        for (int i = 0; i < l.Count; i++)
        {
            var n = l[i]; var next = i + 1 < l.Count ? l[i + 1] : null; var u = n.U;
            if (order > 0 && (n.K == 'o' && n.S == ";" || u != null && OrderEnd.Contains(u))) { EndItem(); order = 0; }
            switch (n.K)
            {
                case 'r': Add(n.S); continue;
                case 'g': Add("(" + List(n.L, cx) + ")"); continue;
                case 's': Add(Literal(n.S)); continue;
                case 'n': Add(n.S); continue;
                case 'p':
                    var pn = n.S.ToLowerInvariant(); var pi = cx.Params.IndexOf(pn);
                    if (pi < 0) { cx.Params.Add(pn); pi = cx.Params.Count - 1; }
                    Add("$" + (pi + 1)); continue;
                case 'o':
                    if (n.S == "," && order > 0) { EndItem(); order = 1; }
                    if (n.S == ".") { if (o.Count > 0) { o[^1] += "."; glue = true; } else Add("."); continue; }
                    Add(n.S == "!=" ? "<>" : n.S == "!<" ? ">=" : n.S == "!>" ? "<=" : n.S); continue;
                case 'q':
                    if (next?.K == 'g' && n.S.Equals("GetDate", StringComparison.OrdinalIgnoreCase)) { Add("getdate()"); i++; }
                    else Add(Quote(n.S));
                    continue;
            }
            if (next?.K == 'g' && (!Keywords.Contains(u) || u is "LEFT" or "RIGHT") && !(i > 0 && (l[i - 1].U is "INTO" or "TABLE" or "REFERENCES" || l[i - 1].S == ".")))
            {
                Add(Function(u, next.L, cx)); i++; continue;
            }
            switch (u)
            {
                case "TOP":
                    limit = next.K == 'g' ? List(next.L, cx) : List([next], cx); i++;
                    // TOP with PERCENT throws here, while SQL Server returns that share of the
                    // rows.
                    if (i + 1 < l.Count && l[i + 1].Is("PERCENT")) throw new NotSupportedException("TOP PERCENT");
                    continue;
                case "LIKE":
                    int j = i + 1;
                    while (j < l.Count && !(l[j].K == 'o' && l[j].S is "," or ";") && !(l[j].K == 'i' && PatternEnd.Contains(l[j].U))) j++;
                    Add("ILIKE (" + List(l.GetRange(i + 1, j - i - 1), cx) + ") " + Icu);
                    if (j >= l.Count || !l[j].Is("ESCAPE")) Add("ESCAPE ''");
                    i = j - 1; continue;
                case "APPLY":
                    bool outer = o[^1] == "OUTER"; o[^1] = outer ? "LEFT JOIN LATERAL" : "CROSS JOIN LATERAL";
                    int k = i + 1; while (k < l.Count && (l[k].K is 'g' or 'q' || l[k].Is("AS") || l[k].K == 'i' && !Keywords.Contains(l[k].U))) k++;
                    Add(List(l.GetRange(i + 1, k - i - 1), cx) + (outer ? " ON TRUE" : ""));
                    i = k - 1; continue;
                case "BY" when o.Count > 0 && o[^1] == "ORDER": Add("BY"); order = 1; continue;
                case "ASC" when order == 1: Add("ASC NULLS FIRST"); order = 2; continue;
                case "DESC" when order == 1: Add("DESC NULLS LAST"); order = 2; continue;
                case "@@IDENTITY": Add("scope_identity()"); continue;
                // @@ROWCOUNT becomes the constant held in the context when the statement is
                // translated, while SQL Server reads the value when the statement runs.
                case "@@ROWCOUNT": Add(cx.RowCount.ToString()); continue;
                case "GETDATE" or "CURRENT_TIMESTAMP": Add("getdate()"); continue;
            }
            Add(Keywords.Contains(u) ? u : Quote(n.S));
        }
        if (order > 0) EndItem();
        if (limit != null) Add("LIMIT " + limit);
        return string.Join(" ", o);
    }

    static readonly Dictionary<string, string> DateParts = new()
    {
        ["YEAR"] = "year", ["YY"] = "year", ["YYYY"] = "year", ["QUARTER"] = "quarter", ["QQ"] = "quarter", ["Q"] = "quarter",
        ["MONTH"] = "month", ["MM"] = "month", ["M"] = "month", ["DAYOFYEAR"] = "doy", ["DY"] = "doy", ["Y"] = "doy",
        ["DAY"] = "day", ["DD"] = "day", ["D"] = "day", ["WEEK"] = "week", ["WK"] = "week", ["WW"] = "week",
        ["WEEKDAY"] = "dow", ["DW"] = "dow", ["HOUR"] = "hour", ["HH"] = "hour", ["MINUTE"] = "minute", ["MI"] = "minute", ["N"] = "minute",
        ["SECOND"] = "second", ["SS"] = "second", ["S"] = "second", ["MILLISECOND"] = "millisecond", ["MS"] = "millisecond",
    };

    static string Function(string u, List<Node> body, Context cx)
    {
        var a = Args(body);
        string A(int i) => List(a[i], cx);
        string Part() => DateParts.TryGetValue(a[0][0].S.ToUpperInvariant(), out var p) ? p : throw new NotSupportedException("date part " + a[0][0].S);
        switch (u)
        {
            case "CONVERT": return $"CAST({A(1)} AS {Type(a[0][0].S, a[0].Count > 1 ? a[0][1].L : null)})";
            case "CAST":
                int at = body.FindLastIndex(n => n.Is("AS"));
                return $"CAST({List(body.GetRange(0, at), cx)} AS {Type(body[at + 1].S, at + 2 < body.Count ? body[at + 2].L : null)})";
            case "ISNULL": return $"COALESCE({A(0)}, {A(1)})";
            case "LEN": return $"length(rtrim(CAST({A(0)} AS text)))";
            // This always gives twice the character count, while SQL Server returns the stored
            // byte count, which for varchar in a single-byte code page is one byte per character.
            case "DATALENGTH": return $"(2 * char_length({A(0)}))"; // LINQ halves it for nvarchar
            case "UNICODE": return $"ascii({A(0)})";
            case "NCHAR" or "CHAR": return $"chr({A(0)})";
            case "COUNT": return $"CAST(count({List(body, cx)}) AS integer)";
            case "COUNT_BIG": return $"count({List(body, cx)})";
            case "SUM": return $"ssum({List(body, cx)})";
            case "GETDATE" or "SYSDATETIME": return "getdate()";
            case "GETUTCDATE": return "CAST(clock_timestamp() AT TIME ZONE 'UTC' AS timestamp)";
            case "NEWID": return "gen_random_uuid()";
            case "DB_NAME": return "current_database()";
            case "CHARINDEX":
                var hay = a.Count > 2 ? $"substr({A(1)}, {A(2)})" : A(1);
                var pos = $"strpos(lower({hay}) {Icu}, lower({A(0)}))";
                return a.Count > 2 ? $"(CASE WHEN {pos} = 0 THEN 0 ELSE {pos} + ({A(2)}) - 1 END)" : pos;
            case "REPLACE": return $"replace({A(0)} {Icu}, {A(1)}, {A(2)})";
            case "DATEPART":
                var part = Part();
                return part switch
                {
                    "dow" => $"(CAST(date_part('dow', {A(1)}) AS integer) + 1)",
                    "millisecond" => $"(CAST(date_part('milliseconds', {A(1)}) AS integer) % 1000)",
                    _ => $"CAST(date_part('{part}', {A(1)}) AS integer)",
                };
            case "DATEADD":
                var unit = Part() switch { "millisecond" => "milliseconds", "doy" or "dow" => "day", "quarter" => "3 months", var p => p };
                return $"({A(2)} + ({A(1)}) * interval '1 {unit}')".Replace("'1 3 months'", "'3 months'");
            case "DATEDIFF":
                var dp = Part();
                // Week differences go through PostgreSQL's date_trunc('week'), which starts weeks
                // on Monday, while SQL Server's DATEDIFF counts Sunday boundaries.
                return dp switch
                {
                    "year" => $"CAST(date_part('year', {A(2)}) - date_part('year', {A(1)}) AS integer)",
                    "month" => $"CAST((date_part('year', {A(2)}) - date_part('year', {A(1)})) * 12 + date_part('month', {A(2)}) - date_part('month', {A(1)}) AS integer)",
                    "day" or "doy" or "dow" => $"(CAST({A(2)} AS date) - CAST({A(1)} AS date))",
                    _ => $"CAST(floor(extract(epoch from date_trunc('{(dp == "millisecond" ? "milliseconds" : dp)}', {A(2)}) - date_trunc('{(dp == "millisecond" ? "milliseconds" : dp)}', {A(1)})) / {dp switch { "hour" => "3600", "minute" => "60", "second" => "1", "millisecond" => "0.001", _ => "604800" }}) AS integer)",
                };
        }
        return u + "(" + List(body, cx) + ")";
    }
}
