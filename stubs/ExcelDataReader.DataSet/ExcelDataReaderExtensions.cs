// Stand-in for ExcelDataReader.DataSet's AsDataSet extension: one DataTable of object columns per sheet.
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
        /// <summary>
        /// Defaults to false here and is never read, so every column stays object; in
        /// ExcelDataReader it defaults to true and types each column from its values.
        /// </summary>
        public bool UseColumnDataType { get; set; }
    }

    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader self, ExcelDataSetConfiguration configuration = null)
        {
            var result = new DataSet();
            self.Reset();
            do
            {
                var tableConfig = configuration?.ConfigureDataTable?.Invoke(self) ?? new ExcelDataTableConfiguration();
                var table = new DataTable(self.Name);
                bool header = tableConfig.UseHeaderRow;
                while (self.Read())
                {
                    int count = self.FieldCount;
                    if (header)
                    {
                        header = false;
                        for (int i = 0; i < count; i++)
                        {
                            string name = Convert.ToString(self.GetValue(i))?.Trim();
                            if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                                name = "Column" + i;
                            AddColumn(table, name);
                        }
                        continue;
                    }
                    while (table.Columns.Count < count)
                        AddColumn(table, "Column" + table.Columns.Count);
                    var row = table.NewRow();
                    for (int i = 0; i < count; i++)
                        row[i] = self.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                result.Tables.Add(table);
            } while (self.NextResult());
            return result;
        }

        // Adds an object column, making the name unique if a header already took it.
        private static void AddColumn(DataTable table, string name)
        {
            string unique = name;
            for (int n = 1; table.Columns.Contains(unique); n++) unique = name + "_" + n;
            table.Columns.Add(unique, typeof(object));
        }
    }
}
