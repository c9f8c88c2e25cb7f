/*
 * Keeps one SQL Server connection in static state, shared by every caller. An instance holds the
 * server, database and credentials, and Open() swaps in a new shared connection. The static
 * helpers then run raw SQL text on it. Each helper catches any exception instead of throwing and
 * reports it through the static Msg or a returned string. Call Open first, and read Msg straight
 * after a call, because most query helpers clear it when they start.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace DatabaseLibrary
{
    public class Database
    {
        /// <summary>
        /// CreateTable prepends this to the name it is given. CheckTableExists uses its argument
        /// exactly as given.
        /// </summary>
        public static readonly string prefix = "i2ms_"; // table prefix

        // properties
        private static SqlConnection SqlConnection;
        /// <summary>
        /// Shared by all callers. An empty value means the last call that cleared it succeeded.
        /// </summary>
        public static string Msg = string.Empty;
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string UserPass { get; set; }

        public static SqlConnection GetConnection()
        {
            return SqlConnection;
        }

        public static void Close()
        {
            if (SqlConnection != null && SqlConnection.State == ConnectionState.Open)
            {
                SqlConnection.Close();
            }
        }

        public static bool IsOpenConn()
        {
            return SqlConnection != null && SqlConnection.State == ConnectionState.Open;
        }

        public void Open()
        {
            var connection = new SqlConnection();
            // The builder quotes each value, so a ';' or '=' in a name or password stays part of it.
            connection.ConnectionString = new DbConnectionStringBuilder()
            {
                { "server", ServerName }, { "database", DatabaseName }, { "user id", UserName }, { "password", UserPass },
                { "integrated security", false }, { "MultipleActiveResultSets", true }
            }.ConnectionString;
            // The field is assigned before Open() runs, so if opening throws, IsOpenConn reports
            // false.
            SqlConnection = connection;
            SqlConnection.Open();
        }

        /// <summary>
        /// The table is returned even on failure, so only Msg tells an error apart from a query
        /// with no rows.
        /// </summary>
        public static DataTable GetData(string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                Msg = string.Empty;
                using (var command = new SqlCommand(sql, SqlConnection))
                {
                    using (var dataReader = command.ExecuteReader())
                    {
                        dt.Load(dataReader);
                    }
                }
            }
            catch (Exception ex)
            {
                Msg = ex.Message;
            }
            return dt;
        }

        /// <summary>
        /// The SQL must return an int in the first column of the first row, e.g. "INSERT ...;
        /// SELECT CAST(SCOPE_IDENTITY() AS int)". A null result or an uncast decimal makes the cast
        /// throw, which returns 0 with "001: ..." in Msg.
        /// </summary>
        public static int InsertAndGetId(string sql)
        {
            int id = 0;
            try
            {
                Msg = string.Empty;
                using (var command = new SqlCommand(sql, SqlConnection))
                {
                    id = (int)command.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                Msg = "001: " + ex.Message;
            }
            return id;
        }

        /// <summary>
        /// Returns Msg, so an empty string means the command ran without error.
        /// </summary>
        public static string ExecuteSql(string sql)
        {
            Msg = string.Empty;
            try
            {
                using (var command = new SqlCommand(sql, SqlConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Msg = "002: " + ex.Message;
            }
            return Msg;
        }
        public static string CreateTable(string _tblName, string _struc)
        {
            string result = string.Empty;
            try
            {
                string tableName = prefix + _tblName;
                // QUOTENAME brackets the name for the OBJECT_ID lookup. In the CREATE text, each
                // ']' is doubled so the name cannot close its bracket early. _struc goes in
                // verbatim as the column list. For "users", [i2ms_users] is created only if it is
                // missing; an existing table gives no error and an empty result.
                string sql = "IF OBJECT_ID(QUOTENAME(@name), N'U') IS NULL CREATE TABLE [" + tableName.Replace("]", "]]") + "] (" + _struc + ");";
                using (var command = new SqlCommand(sql, SqlConnection))
                {
                    command.Parameters.AddWithValue("@name", tableName);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                result = "003: " + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Runs on the connection passed in, not the shared one, so it can be used before Open. A
        /// null name matches no row and gives false.
        /// </summary>
        public static bool CheckDbExists(string _dbName, SqlConnection sqlcon_check)
        {
            bool exists = false;
            try
            {
                string sql = "select database_id from sys.databases where name = @name";
                Msg = string.Empty;
                using (var command = new SqlCommand(sql, sqlcon_check))
                {
                    command.Parameters.AddWithValue("@name", (object)_dbName ?? DBNull.Value);
                    using (var dataReader = command.ExecuteReader())
                    {
                        exists = dataReader.HasRows;
                    }
                }
            }
            catch (Exception ex)
            {
                Msg = ex.Message;
            }
            return exists;
        }

        public static bool CheckTableExists(string _TblName)
        {
            bool exists = false;
            try
            {
                // The SELECT runs only when the name resolves to a user table in the connection's
                // current database, so HasRows is the answer.
                string sql = "IF OBJECT_ID(@name, N'U') IS NOT NULL BEGIN select 1 END";
                Msg = string.Empty;
                using (var command = new SqlCommand(sql, SqlConnection))
                {
                    command.Parameters.AddWithValue("@name", (object)_TblName ?? DBNull.Value);
                    using (var dataReader = command.ExecuteReader())
                    {
                        exists = dataReader.HasRows;
                    }
                }
            }
            catch (Exception ex)
            {
                Msg = ex.Message;
            }
            return exists;
        }

    }

}
