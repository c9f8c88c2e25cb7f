// Stand-in for System.Data.SqlClient (SQL Server) over SQLite, for builds off Windows.
// Connection, transaction and exception types. Each SQL Server database is one SQLite file.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    // Database Y is the file <dir>/Y.db, <dir> being $SQLSERVER_STUB_DIR or <temp>/sqlserver-stub.
    // Server, user id and password are accepted and not checked: every server name means this machine's folder.
    public sealed class SqlConnection : IDisposable
    {
        private string connectionString = string.Empty, folder;
        private DbConnectionStringBuilder keywords = new DbConnectionStringBuilder();
        private static readonly string[] Known =
            { "server", "data source", "database", "initial catalog", "user id", "password", "integrated security", "multipleactiveresultsets" };
        internal SqliteConnection Inner;                 // null while closed
        internal SqliteTransaction CurrentTransaction;   // the pending transaction, if any
        internal readonly object Sync = new object();    // one execution at a time per connection

        public SqlConnection() { }
        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString
        {
            get => connectionString;
            set
            {
                if (Inner != null) throw new InvalidOperationException("The ConnectionString property cannot be changed while the connection is open.");
                // Read as SQL Server's client reads it: quoted values keep their ';' and '=', and a
                // malformed string or an unknown keyword is refused here with an ArgumentException.
                keywords = new DbConnectionStringBuilder { ConnectionString = value ?? string.Empty };
                foreach (string key in keywords.Keys)
                    if (Array.IndexOf(Known, key.ToLowerInvariant()) < 0) throw new ArgumentException("Keyword not supported: '" + key + "'.");
                connectionString = value ?? string.Empty;
            }
        }

        public ConnectionState State => Inner == null ? ConnectionState.Closed : ConnectionState.Open;

        public void Open()
        {
            lock (Sync)
            {
                if (Inner != null) throw SqlException.Create("The connection was not closed. The connection's current state is open.");
                string database = "master";
                if (keywords.TryGetValue("database", out object name) || keywords.TryGetValue("initial catalog", out name))
                    database = name.ToString().Trim();
                folder = Environment.GetEnvironmentVariable("SQLSERVER_STUB_DIR");
                if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "sqlserver-stub");
                string file = Path.Combine(folder, database + ".db");

                // As on SQL Server, a database that does not exist cannot be opened; the file is never created.
                if (database.Length == 0 || database.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(file))
                    throw SqlException.Create("Cannot open database \"" + database + "\" requested by the login. The login failed.");

                var conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Mode = SqliteOpenMode.ReadWrite, Pooling = false }.ToString());
                try
                {
                    conn.Open();
                    conn.CreateFunction("OBJECT_ID", (string name) => ObjectId(conn, name, null));
                    conn.CreateFunction("OBJECT_ID", (string name, string type) => ObjectId(conn, name, type));
                    conn.CreateFunction("QUOTENAME", (string s) => s == null ? null : "[" + s.Replace("]", "]]") + "]");
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "ATTACH DATABASE ':memory:' AS sys; CREATE TABLE sys.databases (database_id INT, name NVARCHAR)";
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    conn.Dispose();
                    throw SqlException.From(ex);
                }
                Inner = conn;
            }
        }

        public void Close()
        {
            lock (Sync)
            {
                if (Inner == null) return;
                CurrentTransaction?.Dispose();   // rolls back, as closing does on SQL Server
                CurrentTransaction = null;
                Inner.Dispose();
                Inner = null;
            }
        }

        public void Dispose() => Close();

        public SqlTransaction BeginTransaction()
        {
            lock (Sync)
            {
                if (Inner == null) throw new InvalidOperationException("BeginTransaction requires an open and available Connection. The connection's current state is closed.");
                if (CurrentTransaction != null) throw new InvalidOperationException("SqlConnection does not support parallel transactions.");
                try { CurrentTransaction = Inner.BeginTransaction(); }
                catch (SqliteException ex) { throw SqlException.From(ex); }
                return new SqlTransaction(this, CurrentTransaction);
            }
        }

        public SqlCommand CreateCommand() => new SqlCommand { Connection = this };

        // Refills sys.databases from the *.db files of the folder (ids 1..n).
        internal void RefreshDatabases()
        {
            var names = new List<string>();
            foreach (string f in Directory.GetFiles(folder, "*.db")) names.Add(Path.GetFileNameWithoutExtension(f));
            names.Sort(StringComparer.OrdinalIgnoreCase);
            using (var cmd = Inner.CreateCommand())
            {
                cmd.Transaction = CurrentTransaction;
                cmd.CommandText = "DELETE FROM sys.databases";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO sys.databases (database_id, name) VALUES ($id, $name)";
                var id = cmd.Parameters.Add("$id", SqliteType.Integer);
                var name = cmd.Parameters.Add("$name", SqliteType.Text);
                for (int i = 0; i < names.Count; i++)
                {
                    id.Value = i + 1;
                    name.Value = names[i];
                    cmd.ExecuteNonQuery();
                }
            }
        }

        // OBJECT_ID(name [, type]): 1 when a table (for type 'V' a view; without type either) of that name exists, else NULL.
        private object ObjectId(SqliteConnection conn, string name, string type)
        {
            if (name == null) return null;
            string kind = type == null ? null : type.Trim().Equals("V", StringComparison.OrdinalIgnoreCase) ? "view" : "table";
            using (var cmd = conn.CreateCommand())
            {
                cmd.Transaction = CurrentTransaction;
                cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE name = $name COLLATE NOCASE AND "
                                  + (kind == null ? "type IN ('table', 'view')" : "type = $kind");
                cmd.Parameters.AddWithValue("$name", LastNamePart(name));
                if (kind != null) cmd.Parameters.AddWithValue("$kind", kind);
                return (long)cmd.ExecuteScalar() > 0 ? (object)1 : null;
            }
        }

        // "dbo.[my]]table]" -> "my]table": strips [ ] around parts, un-doubles ]] and keeps the last
        // part, so dbo. (any schema or database prefix) is dropped: one SQLite file has one namespace.
        private static string LastNamePart(string name)
        {
            var part = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (quoted && c == ']' && i + 1 < name.Length && name[i + 1] == ']') { part.Append(']'); i++; }
                else if (c == ']' && quoted) quoted = false;
                else if (c == '[' && !quoted) quoted = true;
                else if (c == '.' && !quoted) part.Clear();
                else part.Append(c);
            }
            return part.ToString().Trim();
        }
    }

    // Wraps a SQLite transaction; commands join it through SqlCommand.Transaction.
    public sealed class SqlTransaction : IDisposable
    {
        private readonly SqlConnection connection;
        private bool disposed;
        internal SqliteTransaction Inner;   // null once committed, rolled back or disposed

        internal SqlTransaction(SqlConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public void Commit() => Finish(true);
        public void Rollback() => Finish(false);

        private void Finish(bool commit)
        {
            // As in SqlClient, a transaction that Dispose has rolled back is complete: using it throws.
            if (disposed) throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
            lock (connection.Sync)
            {
                if (Inner == null || connection.CurrentTransaction != Inner)
                    throw SqlException.Create("This SqlTransaction has completed; it is no longer usable.");
                try
                {
                    if (commit) Inner.Commit(); else Inner.Rollback();
                }
                catch (Exception ex)
                {
                    throw SqlException.From(ex);
                }
                finally
                {
                    Inner.Dispose();   // after a failed commit this rolls back
                    connection.CurrentTransaction = null;
                    Inner = null;
                }
            }
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            lock (connection.Sync)
            {
                if (Inner != null && connection.CurrentTransaction == Inner)
                {
                    Inner.Dispose();   // rolls back an uncommitted transaction
                    connection.CurrentTransaction = null;
                }
                Inner = null;
            }
        }
    }

    // Every failure of Open, Execute*, Commit and Rollback surfaces as this type.
    public sealed class SqlException : DbException
    {
        private SqlException(string message, Exception inner) : base(message, inner) { }
        internal static SqlException Create(string message) => new SqlException(message, null);
        internal static SqlException From(Exception ex) => ex as SqlException ?? new SqlException(ex.Message, ex);
    }
}
