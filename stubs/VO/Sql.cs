// Stand-in for the VO SQL classes on System.Data.Odbc. SQL Server cannot be had here: MariaDB stands in,
// and Translate turns the T-SQL forms KODY sends into MariaDB's, in this one place.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Text.RegularExpressions;
using XSharp;

namespace VO
{
    public class SQLErrorInfo : VObject
    {
        public string Description { get; }
        public SQLErrorInfo(Exception e) { Description = e.Message; }
    }

    public class SQLConnection : VObject
    {
        internal OdbcConnection conn;
        private bool autoCommit = true;

        public SQLConnection(params __Usual[] args) { }

        public __Usual ErrInfo { get; private set; } = __Usual._NIL;
        public __Usual UserID { get; private set; } = "";
        public __Usual DataSource { get; private set; } = "";
        public __Usual Password { get; private set; } = "";
        public __Usual AccessMode { get; set; } = 0;
        public bool Connected => conn?.State == ConnectionState.Open;

        private static string Part(string cs, string key)
            => cs.Split(';').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2 && p[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase)).Select(p => p[1]).FirstOrDefault() ?? "";

        public virtual __Usual DriverConnect(params __Usual[] args)
        {
            string cs = (string)args[2];
            try
            {
                conn?.Dispose();
                conn = new OdbcConnection(cs);
                conn.Open();
                // SQL Server keeps char(n) padded, is lenient in conversions and has no backslash escapes
                Run("SET SESSION sql_mode='PAD_CHAR_TO_FULL_LENGTH,NO_BACKSLASH_ESCAPES'");
                if (!autoCommit) Run("SET autocommit=0");
                UserID = Part(cs, "UID"); DataSource = Part(cs, "DSN"); Password = Part(cs, "PWD");
                ErrInfo = __Usual._NIL;
                return true;
            }
            catch (OdbcException e)
            {
                conn = null;
                ErrInfo = new SQLErrorInfo(e);
                if (VOSQLClasses.Functions.ConnectErrorMsg) TextBox.Answer(__Usual._NIL, "SQL", e.Message);
                return false;
            }
        }

        internal string CurrentDatabase()
        {
            using (var cmd = new OdbcCommand("SELECT DATABASE()", conn)) return Convert.ToString(cmd.ExecuteScalar());
        }

        internal void Run(string sql)
        {
            using (var cmd = new OdbcCommand(sql, conn)) cmd.ExecuteNonQuery();
        }

        public virtual __Usual SetConnectOption(params __Usual[] args)
        {
            // Only option 102 is acted on here; any other option is ignored yet answered true. The
            // VO class hands every option to the ODBC driver.
            if ((int)args[0] == 102)
            {
                autoCommit = (int)args[1] != 0;
                if (Connected) Run(autoCommit ? "SET autocommit=1" : "SET autocommit=0");
            }
            return true;
        }

        public virtual __Usual Commit(params __Usual[] args) => End("COMMIT");
        public virtual __Usual Rollback(params __Usual[] args) => End("ROLLBACK");

        private bool End(string sql)
        {
            try { Run(sql); ErrInfo = __Usual._NIL; return true; }
            catch (Exception e) { ErrInfo = new SQLErrorInfo(e); return false; }
        }

        // T-SQL → MariaDB, in one place
        internal static string Translate(string sql, Func<string> db = null)
        {
            string s = sql.Trim();
            var m = Regex.Match(s, @"^sp_addlogin\s+'([^']*)'(?:\s*,\s*'([^']*)')?", RegexOptions.IgnoreCase);
            if (m.Success) return $"CREATE USER '{m.Groups[1].Value}'@'%' IDENTIFIED BY '{m.Groups[2].Value}'";
            m = Regex.Match(s, @"^sp_adduser\s+'([^']*)'(\s*,\s*'([^']*)')?", RegexOptions.IgnoreCase);
            if (m.Success) return $"GRANT ALL PRIVILEGES ON `{Regex.Replace(db?.Invoke() ?? "", "[^A-Za-z0-9_]", "")}`.* TO '{m.Groups[1].Value}'@'%'";
            s = Regex.Replace(s, @"^select\s+(\w+)\s*=\s*(.*?)(\s+from\s+.*)?$", "select $2 AS $1$3", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"convert\s*\(\s*char\s*\(\s*24\s*\)\s*,\s*current_timestamp\s*,\s*113\s*\)",
                "CONCAT(DATE_FORMAT(NOW(3),'%d %b %Y %H:%i:%s:'),LPAD(FLOOR(MICROSECOND(NOW(3))/1000),3,'0'))", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"@@servername", "@@hostname", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bcharindex\s*\(", "LOCATE(", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\breplicate\s*\(", "REPEAT(", RegexOptions.IgnoreCase);
            s = WrapCall(s, "len", a => $"CHAR_LENGTH(RTRIM({a}))");
            s = WrapCall(s, "convert", a =>
            {
                var parts = SplitArgs(a);
                if (parts.Count < 2 || !parts[0].Trim().Equals("datetime", StringComparison.OrdinalIgnoreCase)) return null;
                string x = parts[1];
                return $"COALESCE(STR_TO_DATE(REPLACE({x},'/','.'),'%d.%m.%Y'),STR_TO_DATE({x},'%d %b %Y %H:%i:%s:%f'),STR_TO_DATE({x},'%Y-%m-%d %H:%i:%s'))";
            });
            return s;
        }

        // SQL Server skips an identity column in INSERT ... VALUES without a column list; MariaDB wants it named away
        internal string SkipIdentity(string sql)
        {
            var m = Regex.Match(sql, @"^\s*insert\s+into\s+(\w+)\s+values\s*\(", RegexOptions.IgnoreCase);
            if (!m.Success) return sql;
            var cols = new List<string>();
            bool identity = false;
            using (var cmd = new OdbcCommand("SELECT column_name, extra FROM information_schema.columns WHERE table_schema=DATABASE() AND table_name=? ORDER BY ordinal_position", conn))
            {
                cmd.Parameters.AddWithValue("t", m.Groups[1].Value.ToLowerInvariant());
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        if (r.GetString(1).Contains("auto_increment")) identity = true; else cols.Add(r.GetString(0));
            }
            return identity ? sql.Substring(0, m.Index) + "insert into " + m.Groups[1].Value + " (" + string.Join(",", cols) + ") values (" + sql.Substring(m.Index + m.Length) : sql;
        }

        // replaces name(args) by make(args) where make gives non-null, minding nested parentheses and strings
        private static string WrapCall(string s, string name, Func<string, string> make)
        {
            var rx = new Regex(@"\b" + name + @"\s*\(", RegexOptions.IgnoreCase);
            int from = 0;
            while (true)
            {
                var m = rx.Match(s, from);
                if (!m.Success) return s;
                int depth = 1, i = m.Index + m.Length;
                bool str = false;
                for (; i < s.Length && depth > 0; i++)
                {
                    if (s[i] == '\'') str = !str;
                    else if (!str && s[i] == '(') depth++;
                    else if (!str && s[i] == ')') depth--;
                }
                if (depth != 0) return s;
                string inner = s.Substring(m.Index + m.Length, i - 1 - (m.Index + m.Length));
                string repl = make(WrapCall(inner, name, make));
                if (repl == null) { from = m.Index + m.Length; continue; }
                s = s.Substring(0, m.Index) + repl + s.Substring(i);
                from = m.Index + repl.Length;
            }
        }

        private static List<string> SplitArgs(string a)
        {
            var r = new List<string>();
            int depth = 0, start = 0;
            bool str = false;
            for (int i = 0; i < a.Length; i++)
            {
                char c = a[i];
                if (c == '\'') str = !str;
                else if (!str && c == '(') depth++;
                else if (!str && c == ')') depth--;
                else if (!str && depth == 0 && c == ',') { r.Add(a.Substring(start, i - start)); start = i + 1; }
            }
            r.Add(a.Substring(start));
            return r;
        }
    }

    public class SQLStatement : VObject
    {
        public __Usual SQLString { get; set; }
        public __Usual Connection { get; }
        public __Usual Status { get; protected set; } = __Usual._NIL;
        public __Usual ErrInfo => Status;

        public SQLStatement(params __Usual[] args)
        {
            SQLString = args.Length > 0 ? args[0] ?? __Usual._NIL : __Usual._NIL;
            Connection = args.Length > 1 ? args[1] ?? __Usual._NIL : __Usual._NIL;
        }

        internal SQLConnection Conn => __Usual.ToObject(Connection) as SQLConnection ?? new SQLConnection();

        public virtual __Usual Execute(params __Usual[] args)
        {
            try
            {
                // Here the statement text is rewritten by Translate and SkipIdentity before it
                // runs. The VO class sends it to the ODBC driver unchanged.
                string sql = Conn.SkipIdentity(SQLConnection.Translate((string)SQLString, Conn.CurrentDatabase));
                using (var cmd = new OdbcCommand(sql, Conn?.conn)) cmd.ExecuteNonQuery();
                Status = __Usual._NIL;
                return true;
            }
            catch (Exception e) when (e is OdbcException || e is InvalidOperationException)
            {
                Status = new SQLErrorInfo(e);
                return false;
            }
        }

        /// <summary>
        /// In this stub it does nothing and answers true. The VO class frees the ODBC statement.
        /// </summary>
        public virtual __Usual FreeStmt(params __Usual[] args) => true;
    }

    // A select: the whole result is read on Execute; a cursor moves over it (1-based RecNo).
    public class SQLSelect : SQLStatement
    {
        internal readonly List<object[]> Rows = new List<object[]>();
        internal string[] FieldNames = new string[0];
        private Type[] types = new Type[0];
        private int[] lengths = new int[0];
        internal readonly List<DataWindow> clients = new List<DataWindow>();
        private int pos;      // 1..Count, Count+1 at EOF
        private bool bof, eof = true;
        private bool suspended;

        public SQLSelect(params __Usual[] args) : base(args) { }

        public override __Usual Execute(params __Usual[] args)
        {
            Rows.Clear();
            try
            {
                // This stub applies Translate only, not SkipIdentity. It reads every row into
                // memory at Execute, where the VO class fetches from the driver as the cursor
                // moves.
                using (var cmd = new OdbcCommand(SQLConnection.Translate((string)SQLString), Conn?.conn))
                using (var r = cmd.ExecuteReader())
                {
                    FieldNames = Enumerable.Range(0, r.FieldCount).Select(i => r.GetName(i).ToUpperInvariant()).ToArray();
                    types = Enumerable.Range(0, r.FieldCount).Select(r.GetFieldType).ToArray();
                    var schema = r.GetSchemaTable();
                    lengths = Enumerable.Range(0, r.FieldCount).Select(i => Length(schema, i)).ToArray();
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        Rows.Add(row);
                    }
                }
                Status = __Usual._NIL;
            }
            catch (Exception e) when (e is OdbcException || e is InvalidOperationException)
            {
                Status = new SQLErrorInfo(e);
            }
            GoTop();
            return Status.IsNil;
        }

        private int Length(DataTable schema, int i)
        {
            int size = schema == null ? 10 : Convert.ToInt32(schema.Rows[i]["ColumnSize"]);
            if (types[i] == typeof(string) && size >= 4 && size % 4 == 0) size /= 4;   // utf8mb4: bytes, 4 a char
            return size;
        }

        public __Usual Name
        {
            get
            {
                var m = Regex.Match((string)SQLString, @"\bfrom\s+([\w.]+)", RegexOptions.IgnoreCase);
                return m.Success ? m.Groups[1].Value : "";
            }
        }

        public __Usual RecCount => Rows.Count;
        public int RecNo => Rows.Count == 0 ? 0 : pos;
        public __Usual BoF => bof;
        public __Usual EoF => eof;

        private __Usual Moved(int p, bool atBof = false)
        {
            pos = p;
            eof = Rows.Count == 0 || p > Rows.Count;
            bof = Rows.Count == 0 || atBof;
            if (!suspended) foreach (var w in clients.ToArray()) w.Refresh();
            return !eof;
        }

        public virtual __Usual GoTop(params __Usual[] args) => Moved(1);
        public virtual __Usual GoBottom(params __Usual[] args) => Moved(Math.Max(1, Rows.Count));

        public virtual __Usual GoTo(params __Usual[] args)
        {
            int n = (int)args[0];
            return n >= 1 && n <= Rows.Count ? Moved(n) : Moved(Rows.Count + 1);
        }

        public virtual __Usual Skip(params __Usual[] args)
        {
            int n = args.Length > 0 && !args[0].IsNil ? (int)args[0] : 1;
            if (Rows.Count == 0) return Moved(1);
            int p = pos + n;
            if (p < 1) return Moved(1, true);
            return Moved(Math.Min(p, Rows.Count + 1));
        }

        public virtual __Usual SuspendNotification(params __Usual[] args) { suspended = true; return __Usual._NIL; }
        public virtual __Usual ResetNotification(params __Usual[] args) { suspended = false; return __Usual._NIL; }
        /// <summary>
        /// This stub only forgets the attached windows. The VO class also closes the statement's
        /// cursor.
        /// </summary>
        public virtual __Usual Close(params __Usual[] args) { clients.Clear(); return true; }

        internal int FieldPos(string name)
        {
            int i = Array.FindIndex(FieldNames, n => n.Equals((name ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
            return i + 1;
        }

        private int Pos(__Usual f)
        {
            object o = __Usual.ToObject(f);
            if (o is int || o is long || o is double) return (int)f;
            return FieldPos((string)f);
        }

        public virtual __Usual FIELDGET(params __Usual[] args)
        {
            int i = Pos(args[0]);
            if (i < 1 || eof || pos < 1 || pos > Rows.Count) return __Usual._NIL;
            return new __Usual(Rows[pos - 1][i - 1]);
        }

        public virtual __Usual FIELDPUT(params __Usual[] args)
        {
            int i = Pos(args[0]);
            // This stub changes only the in-memory row and writes nothing to the database, unlike
            // the VO SQLSelect, which can write changed fields back to its table.
            if (i >= 1 && !eof && pos >= 1 && pos <= Rows.Count) Rows[pos - 1][i - 1] = __Usual.ToObject(args[1]);
            return args[1];
        }

        // FieldInfo(kind, field): 1 name (NIL when there is none), 2 type C/N/D/L, 3 declared length
        public virtual __Usual FieldInfo(params __Usual[] args)
        {
            int i = Pos(args[1]);
            if (i < 1 || i > FieldNames.Length) return __Usual._NIL;
            switch ((int)args[0])
            {
                case 1: return FieldNames[i - 1];
                case 2:
                    var t = types[i - 1];
                    return t == typeof(string) ? "C" : t == typeof(bool) ? "L" : t == typeof(DateTime) ? "D" : "N";
                case 3: return lengths[i - 1];
                default: return __Usual._NIL;
            }
        }

        public virtual __Usual FieldSpec(params __Usual[] args)
        {
            int i = Pos(args[0]);
            var fs = new FieldSpec();
            if (i >= 1) fs.Length = lengths[i - 1];
            return fs;
        }

        public __Usual NoIVarGet(string name)
        {
            if (FieldPos(name) == 0) throw new MissingMemberException("SQLSelect", name);
            return FIELDGET(name);
        }
    }
}
