/*
 * Builds and reads the SQL tables that hold imported data. CreateDrawTable creates or recreates
 * the target table from column definitions and records or refreshes its entry in the DrawData log,
 * both in one transaction, and returns error text or an empty string. GetDataFromTable and
 * GetTotalRow page through and count an imported table, and ReadTable reads the log entry for a
 * DrawId. Table names are bracket-quoted through QuoteIdentifier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DatabaseLibrary;
using static Wpf.Helper.Env;

namespace Wpf.Models
{
    public class DrawTable
    {
        /// <summary>
        /// Column name and type pair describing one column of an imported table.
        /// </summary>
        public string ColsName { get; set; }
        public string DataType { get; set; }
        public SQLType SqlType { get; set; }

        /// <summary>
        /// Tạo 1 bảng để chứa những thông tin sau khi import => Xử lý phần Transform & Load
        /// </summary>
        public static string CreateDrawTable(List<string> ListStruct, DrawData drawdata)
        { 
            string result = string.Empty;
            SqlConnection conn = Database.GetConnection();
            SqlTransaction transaction = null;
            SqlCommand cmd = null;

            try
            {
                using (transaction = conn.BeginTransaction())
                {
                    using (cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;

                        //tạo table mới có tên là tên file outputdata
                        string qualifiedName = "dbo." + QuoteIdentifier(drawdata.TableName);
                        // An existing table of the same name is dropped and created again, so
                        // earlier imported rows are lost. Each ListStruct entry is one column
                        // definition, and the entries are joined with commas. The qualified name
                        // is also quote-escaped because it sits inside the OBJECT_ID string
                        // literal.
                        cmd.CommandText = "IF OBJECT_ID(N'" + DrawData.Quote(qualifiedName) + "', 'U') IS NOT NULL " +
                                          "BEGIN drop table " + qualifiedName + "; " +
                                          "CREATE TABLE " + qualifiedName + " (" + string.Join(",", ListStruct.ToArray()) + ");" +
                                          "END; else " +
                                          "BEGIN CREATE TABLE " + qualifiedName + " (" + string.Join(",", ListStruct.ToArray()) + ");" +
                                          "END;";
                        cmd.ExecuteNonQuery();


                        //insert vào bảng thông tin tổng => tên source, tên luu trữ kết quả vs ngày
                        cmd.CommandText = string.Format("IF NOT EXISTS (SELECT * FROM {0}{1} WHERE TableName = N'{2}') " +
                                                          "BEGIN insert into {3}{4} (FileSourceName, TableName, HeaderColumn, Delimiter, CreateAt, ColsAndDataType) values (N'{5}', N'{6}', '{7}', '{8}', CURRENT_TIMESTAMP, N'{9}'); END; " +
                                                          "else begin update {10}{11} set CreateAt = CURRENT_TIMESTAMP where TableName = N'{12}'; end; ",
                                                          Database.prefix, DrawData.TblName, DrawData.Quote(drawdata.TableName), Database.prefix, DrawData.TblName, DrawData.Quote(drawdata.FileSourceName), 
                                                          DrawData.Quote(drawdata.TableName), drawdata.HeaderColumn, DrawData.Quote(drawdata.Delimiter), DrawData.Quote(drawdata.ColsAndDataType),
                                                          Database.prefix, DrawData.TblName, DrawData.Quote(drawdata.TableName));
                        cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
            catch (SqlException sqlError)
            {
                // Same error handling as DrawData.Delete: SQL errors trigger a rollback, and an
                // empty result means success.
                result = sqlError.Message;
                if (transaction != null)
                {
                    try { transaction.Rollback(); } catch (InvalidOperationException rbError) { result += ".\n1.1: " + rbError.Message; }
                }
            }
            catch (Exception e)
            {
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

            return result;
        }

        /// <summary>
        /// Lấy dữ liệu bảng từ table tblName
        /// </summary>
        public static DataTable GetDataFromTable(string tblName, List<int> Limit)
        {
            // Rows are ordered by Id so OFFSET and FETCH are valid, which requires the table to
            // have an Id column; Limit [0, 50] returns the first 50 rows.
            string sql = string.Format("select * from {0} order by Id ASC OFFSET {1} ROWS FETCH NEXT {2} ROWS ONLY",
                                    QuoteIdentifier(tblName), Limit[0], Limit[1]);
            return Database.GetData(sql);
        }

        /// <summary>
        /// Lấy tổng số dòng trong bảng
        /// </summary>
        public static int GetTotalRow(string tblName)
        {
            // COUNT(Id) counts only rows whose Id is not null.
            string query = "select Count(Id) as TotalRow from " + QuoteIdentifier(tblName);
            DataTable dt = Database.GetData(query);
            return dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["TotalRow"].ToString()) : 0;
        }

        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in brackets and doubles any closing bracket, e.g. a]b becomes [a]]b],
            // and null becomes [].
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        public static DataTable ReadTable(int id)
        {
            // This reads the DrawData log entry, not the imported table itself.
            string sql = string.Format("select * from {0}{1} where DrawId = {2}", Database.prefix, DrawData.TblName, id);
            return Database.GetData(sql);
        }
    }
}
