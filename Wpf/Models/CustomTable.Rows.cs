/*
 * Each CustomTable is one row of an imported table, filled by reflection from a DataRow into the
 * ColName properties. The static helpers build SQL text for a given table name and hand it to
 * Database to duplicate, delete or update a row keyed on Id.
 */
using Wpf.Core;
using DatabaseLibrary;
using System;
using System.Collections.Generic;
using System.Data;

namespace Wpf.Models
{
    public partial class CustomTable : ObservableObject
    {
        public CustomTable()
        {
        }

        /// <summary>
        /// One row of an imported table: Id, then its first length columns as ColName1..ColNameN
        /// (at most the fifty that the class holds).
        /// </summary>
        public CustomTable(DataRow dr, int length)
        {
            Id = Convert.ToInt32(dr["Id"]);
            // Column 0 is skipped and read as Id above, so with length 3 the loop copies dr[1],
            // dr[2] and dr[3] into ColName1, ColName2 and ColName3.
            for (int i = 1; i <= length && i <= 50; i++)
            {
                // The property is looked up by name at run time, so the class must declare a
                // ColName property for every index the loop reaches.
                GetType().GetProperty("ColName" + i).SetValue(this, dr[i].ToString());
            }
        }

        public static int DuplicateRow(int rowId, string tblName, List<string> lstCols)
        {
            // Identity insert is switched on so the copy can take an explicit Id of MAX(Id)+1. The
            // same column list is used for the insert target and the select, and OUTPUT returns
            // the new Id to InsertAndGetId.
            string sql = string.Format("SET IDENTITY_INSERT {0} ON; " +
                "insert into {1}(Id,{2}) " +
                "OUTPUT INSERTED.Id " +
                "select (select MAX(Id)+1 from {3}),{4} from {5} where Id = {6}; " +
                "SET IDENTITY_INSERT {7} OFF;",
                tblName, tblName, string.Join(",", lstCols.ToArray()), tblName, string.Join(",", lstCols.ToArray()), tblName, rowId, tblName);

            return Database.InsertAndGetId(sql);
        }

        public static string Delete(int _rowid, string tblName)
        {
            string sql = string.Format("delete from {0} where Id = {1}", tblName, _rowid);
            return Database.ExecuteSql(sql);
        }

        public static string Update(int _rowid, string tblName, List<string> lstfield)
        {
            // Each lstfield entry must already be a complete "column = value" fragment; the
            // entries are only joined with commas.
            string sql = string.Format("update {0} set {1} where Id = {2}", tblName, string.Join(",", lstfield.ToArray()), _rowid);
            return Database.ExecuteSql(sql);
        }
    }
}
