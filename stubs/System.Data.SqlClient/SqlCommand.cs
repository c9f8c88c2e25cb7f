// Stand-in for System.Data.SqlClient (SQL Server) over SQLite, for builds off Windows.
// Runs a translated batch and buffers each result set into a DataTable typed as SQL Server would type it.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlParameterCollection
    {
        internal readonly List<KeyValuePair<string, object>> Items = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// Here null becomes DBNull and nothing is returned; System.Data.SqlClient returns the
        /// SqlParameter, and a null value there makes the command fail because the parameter counts
        /// as not supplied.
        /// </summary>
        public void AddWithValue(string parameterName, object value) =>
            Items.Add(new KeyValuePair<string, object>(parameterName, value ?? DBNull.Value));
    }

    public sealed class SqlCommand : IDisposable
    {
        public SqlCommand() { }
        public SqlCommand(string cmdText, SqlConnection connection) { CommandText = cmdText; Connection = connection; }

        public string CommandText { get; set; } = string.Empty;
        public SqlConnection Connection { get; set; }
        public SqlTransaction Transaction { get; set; }
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public void Dispose() { }

        // All result sets of the batch, buffered; an empty reader when the batch returned none.
        public DbDataReader ExecuteReader()
        {
            // Every result set runs and is buffered before the reader is returned, whereas
            // SqlDataReader streams rows from the server and keeps the connection busy until it is
            // closed.
            var results = Execute(out _);
            return new DataTableReader(results.Count > 0 ? results.ToArray() : new[] { new DataTable() });
        }

        // First column of the first row of the first result set, or null.
        public object ExecuteScalar()
        {
            var results = Execute(out _);
            return results.Count == 0 || results[0].Rows.Count == 0 ? null : results[0].Rows[0][0];
        }

        // Rows affected by the INSERT/UPDATE/DELETE statements of the batch, or -1 when there were none.
        public int ExecuteNonQuery() { Execute(out int affected); return affected; }

        private List<DataTable> Execute(out int affected)
        {
            // System.Data.SqlClient throws InvalidOperationException for a missing or closed
            // connection and for a transaction mismatch; here the same messages come as the
            // exception SqlException.Create builds.
            var conn = Connection ?? throw SqlException.Create("The Connection property has not been initialized.");
            lock (conn.Sync)
            {
                if (conn.Inner == null)
                    throw SqlException.Create("The command requires an open and available Connection. The connection's current state is closed.");
                var tx = Transaction?.Inner;
                if (Transaction != null && tx == null)
                    throw SqlException.Create("This SqlTransaction has completed; it is no longer usable.");
                if (tx != conn.CurrentTransaction)
                    throw SqlException.Create(conn.CurrentTransaction != null
                        ? "The command requires a transaction when the connection assigned to the command is in a pending local transaction. The Transaction property of the command has not been initialized."
                        : "The transaction is either not associated with the current connection or has been completed.");
                try
                {
                    var nodes = TSqlTranslator.Translate(CommandText ?? string.Empty);
                    if ((CommandText ?? string.Empty).IndexOf("sys.databases", StringComparison.OrdinalIgnoreCase) >= 0)
                        conn.RefreshDatabases();
                    var results = new List<DataTable>();
                    affected = -1;
                    Run(conn.Inner, tx, nodes, results, ref affected);
                    return results;
                }
                catch (Exception ex)
                {
                    throw SqlException.From(ex);
                }
            }
        }

        private void Run(SqliteConnection db, SqliteTransaction tx, List<TSqlTranslator.Node> nodes, List<DataTable> results, ref int affected)
        {
            foreach (var node in nodes)
            {
                if (node is TSqlTranslator.IfBlock block)
                {
                    var condition = new List<DataTable>();
                    int ignored = -1;
                    RunStatement(db, tx, "SELECT CASE WHEN (" + block.Condition + ") THEN 1 ELSE 0 END", false, condition, ref ignored);
                    bool yes = Convert.ToInt64(condition[0].Rows[0][0]) == 1;
                    Run(db, tx, yes ? block.Then : block.Else, results, ref affected);
                }
                else
                {
                    var statement = (TSqlTranslator.Statement)node;
                    RunStatement(db, tx, statement.Sql, statement.IsDml, results, ref affected);
                }
            }
        }

        private void RunStatement(SqliteConnection db, SqliteTransaction tx, string sql, bool isDml, List<DataTable> results, ref int affected)
        {
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = tx;
                foreach (var p in Parameters.Items)
                    cmd.Parameters.AddWithValue(p.Key, p.Value);   // parameters a statement does not use are ignored
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.FieldCount > 0) results.Add(ReadResult(db, tx, reader));
                    reader.Close();
                    if (isDml && reader.RecordsAffected >= 0) affected = Math.Max(affected, 0) + reader.RecordsAffected;
                }
            }
        }

        // ---- result typing ----

        private static DataTable ReadResult(SqliteConnection db, SqliteTransaction tx, SqliteDataReader reader)
        {
            int n = reader.FieldCount;
            var typeNames = new string[n];
            var types = new Type[n];
            var scales = new int[n];
            DataTable schema = null;
            for (int c = 0; c < n; c++)
            {
                // The declared type of a table column; for an expression the storage class of the first row.
                typeNames[c] = BaseTypeName(reader.GetDataTypeName(c));
                types[c] = MapDeclared(typeNames[c]);
                scales[c] = -1;
                if (types[c] == typeof(decimal))
                {
                    schema = schema ?? reader.GetSchemaTable();
                    scales[c] = DecimalScale(db, tx, schema.Rows[c], typeNames[c]);
                }
            }

            var rows = new List<object[]>();
            while (reader.Read())
            {
                var values = new object[n];
                reader.GetValues(values);   // long, double, string, byte[] or DBNull
                rows.Add(values);
            }

            var table = new DataTable();
            for (int c = 0; c < n; c++)
            {
                // An expression column is typed from its values here, so one query can give Int32
                // on one run and Int64 or String on another, while SQL Server types an expression
                // from the expression itself.
                types[c] = types[c] ?? InferType(typeNames[c], rows, c);
                string name = reader.GetName(c);
                if (string.IsNullOrEmpty(name) || table.Columns.Contains(name)) name = "Column" + (c + 1);
                table.Columns.Add(name, types[c]);
            }
            table.BeginLoadData();
            foreach (var values in rows)
            {
                for (int c = 0; c < n; c++)
                    values[c] = ConvertValue(values[c], types[c], typeNames[c], scales[c]);
                table.Rows.Add(values);
            }
            table.EndLoadData();
            return table;
        }

        private static string BaseTypeName(string name)
        {
            int paren = name.IndexOf('(');
            return (paren < 0 ? name : name.Substring(0, paren)).Trim().ToLowerInvariant();
        }

        // The .NET type SQL Server answers for a declared type; null when the values decide.
        private static Type MapDeclared(string name)
        {
            switch (name)
            {
                case "datetimeoffset": return typeof(DateTimeOffset);
                case "datetime": case "datetime2": case "smalldatetime": case "date": return typeof(DateTime);
                case "time": return typeof(TimeSpan);
                case "int": return typeof(int);
                case "bigint": return typeof(long);
                case "smallint": return typeof(short);
                case "tinyint": return typeof(byte);
                case "bit": return typeof(bool);
                case "decimal": case "numeric": case "money": case "smallmoney": return typeof(decimal);
                case "float": case "real": case "double": return typeof(double);
                case "uniqueidentifier": return typeof(Guid);
                case "text": case "ntext": case "char": case "nchar": case "varchar": case "nvarchar": case "xml": case "sysname":
                    return typeof(string);
                case "binary": case "varbinary": case "image": return typeof(byte[]);
                default: return null;   // "integer", "blob" (also storage classes of expressions) and unknown names
            }
        }

        // Type from the values: whole numbers -> Int32 when all fit, else Int64; any real -> Double; any text -> String.
        private static Type InferType(string typeName, List<object[]> rows, int c)
        {
            bool any = false, allInt = true, fitsInt = true, anyText = false, anyBlob = false;
            foreach (var values in rows)
            {
                object v = values[c];
                if (v is DBNull) continue;
                any = true;
                if (v is long l) fitsInt &= l >= int.MinValue && l <= int.MaxValue;
                else allInt = false;
                anyText |= v is string;
                anyBlob |= v is byte[];
            }
            // With no non-null values the column falls back to String, or to Int32 for integer and
            // byte[] for blob, where SQL Server would keep the expression's type.
            if (!any) return typeName == "integer" ? typeof(int) : typeName == "blob" ? typeof(byte[]) : typeof(string);
            if (anyText) return typeof(string);
            if (anyBlob) return typeof(byte[]);
            if (allInt) return fitsInt ? typeof(int) : typeof(long);
            return typeof(double);
        }

        // Scale of a decimal(p, s) table column (money: 4); -1 when the column is an expression.
        private static int DecimalScale(SqliteConnection db, SqliteTransaction tx, DataRow info, string typeName)
        {
            string table = info["BaseTableName"] as string, column = info["BaseColumnName"] as string;
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(column)) return -1;
            if (typeName == "money" || typeName == "smallmoney") return 4;
            using (var cmd = db.CreateCommand())
            {
                cmd.Transaction = tx;
                cmd.CommandText = "SELECT type FROM pragma_table_info($table, $schema) WHERE name = $column COLLATE NOCASE";
                cmd.Parameters.AddWithValue("$table", table);
                cmd.Parameters.AddWithValue("$schema", info["BaseCatalogName"] as string ?? "main");
                cmd.Parameters.AddWithValue("$column", column);
                string declared = cmd.ExecuteScalar() as string;
                if (declared == null) return -1;
                int open = declared.IndexOf('('), comma = declared.IndexOf(','), close = declared.IndexOf(')');
                if (open < 0 || comma < 0 || close < comma) return 0;   // decimal / decimal(p): scale 0
                return int.TryParse(declared.Substring(comma + 1, close - comma - 1).Trim(), out int scale) ? Math.Min(scale, 28) : -1;
            }
        }

        private static object ConvertValue(object v, Type type, string typeName, int scale)
        {
            if (v is DBNull || v.GetType() == type) return v;
            var inv = CultureInfo.InvariantCulture;
            string s = v as string;
            try
            {
                if (type == typeof(int)) return Convert.ToInt32(v, inv);
                if (type == typeof(long)) return Convert.ToInt64(v, inv);
                if (type == typeof(short)) return Convert.ToInt16(v, inv);
                if (type == typeof(byte)) return Convert.ToByte(v, inv);
                if (type == typeof(double)) return Convert.ToDouble(v, inv);
                if (type == typeof(decimal))
                {
                    decimal d = s != null ? decimal.Parse(s.Trim(), NumberStyles.Float, inv) : Convert.ToDecimal(v, inv);
                    if (scale < 0) return d;
                    // Round to the column's scale and show it (1.5 in a decimal(18, 2) column reads 1.50).
                    return decimal.Round(d, scale, MidpointRounding.AwayFromZero) + new decimal(0, 0, 0, false, (byte)scale);
                }
                if (type == typeof(bool))
                {
                    if (v is long l) return l != 0;
                    if (v is double f) return f != 0;
                    string t = s?.Trim();
                    if (bool.TryParse(t, out bool b)) return b;
                    if (t == "1" || t == "0") return t == "1";
                }
                else if (type == typeof(string))
                {
                    if (v is long || v is double) return Convert.ToString(v, inv);
                }
                else if (type == typeof(DateTime) && s != null)
                {
                    if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime dt) ||
                        DateTime.TryParse(s, inv, DateTimeStyles.None, out dt))
                        return typeName == "date" ? dt.Date : dt;
                }
                else if (type == typeof(DateTimeOffset) && s != null)
                {
                    if (DateTimeOffset.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTimeOffset dto) ||
                        DateTimeOffset.TryParse(s, inv, DateTimeStyles.None, out dto))
                        return dto;
                }
                else if (type == typeof(TimeSpan) && s != null)
                {
                    if (TimeSpan.TryParse(s, CultureInfo.CurrentCulture, out TimeSpan ts) || TimeSpan.TryParse(s, inv, out ts))
                        return ts;
                }
                else if (type == typeof(Guid))
                {
                    if (v is byte[] bytes && bytes.Length == 16) return new Guid(bytes);
                    if (s != null && Guid.TryParse(s, out Guid g)) return g;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is InvalidCastException)
            {
            }
            // Text that does not fit the declared type fails only here, when it is read, because
            // SQLite stores it as it is; SQL Server refuses such a value when the statement stores
            // or converts it.
            string source = v is string ? "nvarchar" : v is long ? "int" : v is double ? "float" : "varbinary";
            string shown = v is byte[] raw ? "0x" + Convert.ToHexString(raw) : Convert.ToString(v, inv);
            throw SqlException.Create("Conversion failed when converting the " + source + " value '" + shown + "' to data type " + typeName + ".");
        }
    }
}
