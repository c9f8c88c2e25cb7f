/*
 * Describes one row of the import log table: source file, target table name, header flag,
 * delimiter, creation time and a column/type description. Instance and static methods build SQL
 * against Database.prefix plus TblName and run it through Database's insert, read and execute
 * helpers. Text values are passed through Quote before they are placed inside N'...' literals.
 * Delete(DrawData) removes a log row together with the imported table it names, inside one
 * transaction, and reports failure as message text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using DatabaseLibrary;

namespace Wpf.Models
{
    public class DrawData
    {
        /// <summary>
        /// Every query here prefixes this name with Database.prefix and wraps the result in
        /// brackets.
        /// </summary>
        public static readonly string TblName = "DrawData";
        /// <summary>
        /// Columns of the log table, made through Database.CreateTable when it is missing.
        /// </summary>
        public static readonly string Structure = "DrawId INT PRIMARY KEY IDENTITY(1, 1), FileSourceName nvarchar(max), TableName nvarchar(max), HeaderColumn bit, Delimiter nvarchar(max), CreateAt datetime, ColsAndDataType nvarchar(max)";
        /// <summary>
        /// No is not read from a DataRow and not written by Create or Update.
        /// </summary>
        public int No { get; set; }
        public int DrawId { get; set; }
        public string FileSourceName { get; set; }
        public string TableName { get; set; }
        public DateTime CreateAt { get; set; }
        public bool HeaderColumn { get; set; }
        public string Delimiter { get; set; }
        public string ColsAndDataType { get; set; }

        public DrawData()
        {
        }

        /// <summary>
        /// Sets only the three fields that Create stores.
        /// </summary>
        public DrawData(string _source, string _tblName, DateTime _create)
        {
            FileSourceName = _source;
            TableName = _tblName;
            CreateAt = _create;
        }

        //tạo 1 đối tượng truyền vào 1 DataRow
        public DrawData(DataRow dr)
        {
            // Each value goes through ToString first, so a DBNull column becomes an empty string;
            // Convert rejects that for the int, date and bool fields, while text fields simply
            // stay empty.
            DrawId = Convert.ToInt32(dr["DrawId"].ToString());
            FileSourceName = dr["FileSourceName"].ToString();
            TableName = dr["TableName"].ToString();
            CreateAt = Convert.ToDateTime(dr["CreateAt"].ToString());

            Delimiter = dr["Delimiter"].ToString();
            // The bit column arrives as a bool whose text is "True" or "False", which
            // Convert.ToBoolean parses back.
            HeaderColumn = Convert.ToBoolean(dr["HeaderColumn"].ToString());
            ColsAndDataType = dr["ColsAndDataType"].ToString();
        }

        internal static string Quote(string value)
        {
            // Doubles single quotes so a value stays inside its SQL string literal, e.g. O'Neil
            // becomes O''Neil; a null stays null and string.Format renders it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        public int Create()
        {
            // The tablockx and holdlock hints take an exclusive table lock, and OUTPUT returns the
            // generated DrawId. The invariant yyyy-MM-ddTHH:mm:ss date format keeps the literal
            // independent of the local culture.
            string sql = string.Format(CultureInfo.InvariantCulture, "INSERT INTO [{0}{1}] with (tablockx, holdlock) " +
                                    "([FileSourceName],[TableName],[CreateAt]) " +
                                    "output INSERTED.DrawId " +
                                    "VALUES (N'{2}', N'{3}', N'{4:yyyy-MM-ddTHH:mm:ss}')",
                                    Database.prefix, TblName, Quote(FileSourceName), Quote(TableName), CreateAt);

            return Database.InsertAndGetId(sql);
        }

        public static DataTable Read(string @where, List<int> Limit)
        {
            // The where text is inserted verbatim and must end with an ORDER BY, since SQL Server
            // needs one before OFFSET. Limit[0] is the number of rows skipped and Limit[1] the
            // page size, so [20, 10] returns rows 21 to 30.
            string sql = string.Format("select * from [{0}{1}] {2} OFFSET {3} ROWS FETCH NEXT {4} ROWS ONLY",
                                    Database.prefix, TblName, @where, Limit[0], Limit[1]);
            return Database.GetData(sql);
        }

        public static DataTable Read(string @where)
        {
            // Unpaged variant; an empty where returns the whole log table.
            string sql = "select * from [" + Database.prefix + TblName + "] " + @where;
            return Database.GetData(sql);
        }

        public string Update()
        {
            // Only the file name, table name and date are written; the delimiter, header flag and
            // column description are left unchanged.
            string sql = string.Format(CultureInfo.InvariantCulture, "update [{0}{1}] set " +
                                    "[FileSourceName] = N'{2}', " +
                                    "[TableName] = N'{3}', " +
                                    "[CreateAt] = N'{4:yyyy-MM-ddTHH:mm:ss}' where [DrawId] = {5}",
                                    Database.prefix, TblName, Quote(FileSourceName), Quote(TableName), CreateAt, DrawId);
            return Database.ExecuteSql(sql);
        }

        public string Delete()
        {
            string sql = string.Format("delete from [{0}{1}] where [DrawId] = {2}", Database.prefix, TblName, DrawId);
            return Database.ExecuteSql(sql);
        }

        public static string Delete(int _id)
        {
            string sql = string.Format("delete from [{0}{1}] where [DrawId] = {2}", Database.prefix, TblName, _id);
            return Database.ExecuteSql(sql);
        }

        public static string Delete(List<int> _id)
        {
            // The ids are joined with commas, so [3, 5, 8] becomes "in (3,5,8)".
            string sql = "delete from [" + Database.prefix + TblName + "] where [DrawId] in (" + string.Join(",", _id.ToArray()) + ")";
            return Database.ExecuteSql(sql);
        }

        public static string Delete(DrawData drawData)
        {
            string result = string.Empty;
            SqlConnection conn = Database.GetConnection();
            SqlTransaction transaction = null;
            SqlCommand cmd = null;

            try
            {
                // Both statements share this transaction, so the log row is removed only if the
                // imported table is dropped as well.
                using (transaction = conn.BeginTransaction())
                {
                    using (cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;

                        //xóa thông tin bảng lưu nhật ký
                        cmd.CommandText = string.Format("delete from [{0}{1}] where [DrawId] = {2}", Database.prefix, TblName, drawData.DrawId);
                        cmd.ExecuteNonQuery();

                        //xóa bảng dữ liệu import
                        cmd.CommandText = "drop table dbo.[" + (drawData.TableName ?? string.Empty).Replace("]", "]]") + "];";
                        cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
            catch (SqlException sqlError)
            {
                // On a SqlException the rollback is attempted explicitly, and a rollback failure
                // is appended to the message after ".\n1.1: ".
                result = sqlError.Message;
                if (transaction != null)
                {
                    try { transaction.Rollback(); } catch (InvalidOperationException rbError) { result += ".\n1.1: " + rbError.Message; }
                }
            }
            catch (Exception e)
            {
                // Other exceptions only record their message; an uncommitted transaction is rolled
                // back when the using block disposes it.
                result = e.Message;
            }
            finally
            {
                if (transaction != null)
                {
                    transaction.Dispose();
                    cmd.Dispose();
                }
            }
            // An empty string means both statements committed; otherwise the text is the error
            // message.
            return result;
        }

        public static int GetTotalRow(string @where)
        {
            string query = "select Count(DrawId) as TotalRow from [" + Database.prefix + TblName + "] " + @where;
            DataTable dt = Database.GetData(query);
            // COUNT returns one row, so this normally reads TotalRow; 0 covers a result with no
            // rows.
            return dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["TotalRow"].ToString()) : 0;
        }
    }
}
