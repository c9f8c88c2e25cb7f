/*
 * Tests that import sample files through the import screen's view model and then check the new
 * table, the log entry and the copy in the source folder. The constructor connects a new empty
 * database and source folder before each test. Each import calls ReadFile and then RunImport, and
 * a successful run returns null and then an empty string. Failing runs return a message key
 * instead and leave no table or entry behind. Relaunch rebuilds an entry from the log and passes
 * it to the importer chosen by the file extension, so a table that was emptied can be refilled and
 * compared with its first import.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DatabaseLibrary;
using ExcelDataReader;
using Newtonsoft.Json;
using Wpf.Helper;
using Wpf.Models;
using Wpf.ViewModels;
using Xunit;

namespace Wpf.Tests
{
    /// <summary>
    /// Importing a file through the import screen's view model, and relaunching it through the
    /// importer calls that App.xaml.cs makes.
    /// </summary>
    public class ImportTests
    {
        public ImportTests()
        {
            // xUnit makes a new instance for each test, so every test starts with its own folder,
            // database and empty log.
            TestDatabase.Connect();
        }

        private static async Task<ImportData_VM> Import(string file)
        {
            // Sample writes the file outside Env.PathSource, so the copy that the file-exists
            // assertion finds can only come from the import.
            ImportData_VM vm = new ImportData_VM() { FilePath = TestDatabase.Sample(file) };
            // ReadFile must run first, because RunImport works on what it read; null here and an
            // empty string below mean no error.
            Assert.Null(vm.ReadFile());
            Assert.Equal(string.Empty, await vm.RunImport());
            return vm;
        }

        /// <summary>
        /// The table name is "i2ms_" plus the file name with its dot turned into an underscore, and
        /// a workbook also adds the sheet name. For example, people.csv becomes i2ms_people_csv.
        /// Each expected row starts with the Id and is joined by '|' in the invariant culture, so
        /// the 12.5 in the file comes back as the decimal 12.50.
        /// </summary>
        [Theory]
        [InlineData("people.csv", "i2ms_people_csv", "text,decimal,date,bit,uniqueidentifier", "1|Alice|12.50|01/05/2024 00:00:00|True|0f8fad5b-d9cb-469f-a165-70867728950e", 2)]
        [InlineData("orders.xml", "i2ms_orders_xml", "text,decimal,datetime", "1|Pen|2.50|03/01/2024 15:30:00", 3)]
        [InlineData("scores.json", "i2ms_scores_json", "text,decimal,date", "1|Alice|1.50|01/05/2024 00:00:00", 2)]
        [InlineData("book.xlsx", "i2ms_book_xlsx_People", "text,float,text", "1|Alice|30|Paris", 3)]
        public async Task Import_PutsTheRowsAndTheColumnTypesIntoANewTableAndTheLog(string file, string table, string types, string firstRow, int rows)
        {
            await Import(file);

            var data = TestDatabase.Rows(table);
            // The row count leaves out the header line: people.csv has three lines and gives 2
            // rows.
            Assert.Equal(rows, data.Count);
            Assert.Equal(firstRow, data[0]);
            DrawData entry = TestDatabase.Entries().Single(e => e.TableName == table);
            Assert.Equal(Path.GetFileName(file), entry.FileSourceName);
            // ColsAndDataType holds the columns as JSON, and their SqlType values, in column
            // order, must match the expected list.
            var columns = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(entry.ColsAndDataType);
            Assert.Equal(types, string.Join(",", columns.Select(c => c.SqlType)));
            // The relaunch tests read the file from this copy in the source folder.
            Assert.True(File.Exists(Path.Combine(Env.PathSource, Path.GetFileName(file))));
        }

        [Fact]
        public async Task Import_OnAMachineThatWritesDecimalsWithAComma_KeepsTheNumbers()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // In de-DE the decimal separator is a comma, so values such as 12.5 in the file must
            // still be parsed with a point.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                await Import("people.csv");
            }
            finally
            {
                // The culture is restored in finally, because it is shared by the tests that run
                // after this one.
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal("1|Alice|12.50|01/05/2024 00:00:00|True|0f8fad5b-d9cb-469f-a165-70867728950e", TestDatabase.Rows("i2ms_people_csv")[0]);
        }

        [Theory]
        [InlineData("lines.csv", "i2ms_lines_csv")]
        [InlineData("rows.json", "i2ms_rows_json")]
        public async Task Import_SkipsARowThatDoesNotFitTheColumnsAndKeepsTheOthers(string file, string table)
        {
            await Import(file);

            // The Ids stay 1 and 2, so the skipped row does not use up an Id.
            Assert.Equal(new[] { "1|Alice|1.50", "2|Carol|3.50" }, TestDatabase.Rows(table));
        }

        [Fact]
        public void CreateDrawTable_WhenAStatementFails_ReturnsItsMessageAndMakesNoTable()
        {
            DrawData entry = new DrawData("twice.csv", "i2ms_twice_csv", DateTime.Now) { Delimiter = ",", ColsAndDataType = "[]" };

            // Two columns with the same name make the create statement fail, so a non-empty
            // message comes back and no half-made table is left.
            Assert.NotEmpty(DrawTable.CreateDrawTable(new List<string>() { "Name nvarchar(max)", "Name nvarchar(max)" }, entry));
            Assert.False(Database.CheckTableExists("i2ms_twice_csv"));
        }

        [Fact]
        public async Task Import_OfEachCheckedSheet_MakesATableASheet()
        {
            ImportData_VM vm = await Import("book.xlsx");

            // The sheets are listed in workbook order, and each one gets its own table and its own
            // log entry in that order.
            Assert.Equal(new[] { "People", "Orders" }, vm.Sheets.Select(s => s.SheetName));
            Assert.Equal(new[] { "i2ms_book_xlsx_People", "i2ms_book_xlsx_Orders" }, TestDatabase.Entries().Select(e => e.TableName));
            // A cell that is missing in the first Orders row comes back as an empty value, not as
            // an error.
            Assert.Equal(new[] { "1|1|Pen|", "2|2|Book|extra" }, TestDatabase.Rows("i2ms_book_xlsx_Orders"));
        }

        [Fact]
        public async Task Import_OfAFileWithNoDelimiter_EndsInTheProgramsMessageAndImportsNothing()
        {
            // A single word on each line contains no delimiter that the reader can find.
            File.WriteAllText(Path.Combine(TestDatabase.Folder, "words.txt"), "alpha\nbeta\n");
            ImportData_VM vm = new ImportData_VM() { FilePath = Path.Combine(TestDatabase.Folder, "words.txt") };

            Assert.Equal("delimiter_not_parsed", vm.ReadFile());
            // RunImport repeats ReadFile's message and stops, so nothing is logged and no table is
            // made.
            Assert.Equal("delimiter_not_parsed", await vm.RunImport());
            Assert.Empty(TestDatabase.Entries());
            Assert.False(Database.CheckTableExists("i2ms_words_txt"));
        }

        [Fact]
        public async Task Import_OfAFileThatIsNotWhatItsExtensionSays_EndsInAMessageAndImportsNothing()
        {
            // The JSON is cut off, so ReadFile reports something and RunImport finds no columns to
            // create.
            File.WriteAllText(Path.Combine(TestDatabase.Folder, "broken.json"), "{\"rows\": [");
            ImportData_VM vm = new ImportData_VM() { FilePath = Path.Combine(TestDatabase.Folder, "broken.json") };

            Assert.NotEmpty(vm.ReadFile());
            Assert.Equal("no_columns", await vm.RunImport());
            Assert.Empty(TestDatabase.Entries());
        }

        [Fact]
        public async Task Import_WithoutAConnection_AsksForOne()
        {
            Database.Close();
            ImportData_VM vm = new ImportData_VM() { FilePath = TestDatabase.Sample("people.csv") };
            // The result of ReadFile is not checked here, because the test is about RunImport
            // refusing to run without a connection.
            vm.ReadFile();

            Assert.Equal("connect_db_first", await vm.RunImport());
        }

        /// <summary>
        /// As App.OnStartup reads the entry by id and its Relaunch handlers run the importer on the
        /// file of that name in the source folder.
        /// </summary>
        private static string Relaunch(int drawId)
        {
            // Reads the log entry by its id and rebuilds it from the first returned row.
            DrawData dr = new DrawData(DrawData.Read(string.Format("where DrawId = {0}", drawId)).Rows[0]);
            // The log keeps only the file name, so it is turned into the full path of the copy in
            // the source folder.
            string file = dr.FileSourceName = Path.Combine(Env.PathSource, dr.FileSourceName);
            var columns = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(dr.ColsAndDataType);
            CancellationTokenSource cts = new CancellationTokenSource();
            // The extension is upper-cased, so file.JSON and file.json take the same branch.
            switch (Path.GetExtension(file).ToUpper())
            {
                case ".XML":
                    return Func.XmlImportProcess(dr, columns, cts);
                case ".JSON":
                    return Func.ImportFromJson(dr, columns, cts);
                case ".XLSX":
                    // For a workbook, dr.Delimiter holds the sheet name, and only the sheet whose
                    // table has that name is imported again.
                    using (var stream = File.Open(file, FileMode.Open, FileAccess.Read))
                    {
                        var ds = ExcelReaderFactory.CreateOpenXmlReader(stream).AsDataSet(new ExcelDataSetConfiguration()
                        {
                            ConfigureDataTable = tableReader => new ExcelDataTableConfiguration() { UseHeaderRow = dr.HeaderColumn },
                            UseColumnDataType = false,
                        });
                        return Func.ImportFromExcel(dr, columns, cts, ds.Tables.Cast<DataTable>().First(t => t.TableName == dr.Delimiter));
                    }
                default:
                    // A tab counts as a known delimiter (index 4); any other delimiter must be one
                    // of Env.StrDelimiters, where -1 would mean it is unknown.
                    Assert.NotEqual(-1, dr.Delimiter.Equals(Env.tab) ? 4 : Env.StrDelimiters.FindIndex(s => s == dr.Delimiter));
                    return Func.ImportProcess(dr, columns, cts);
            }
        }

        [Theory]
        [InlineData("people.tsv", "i2ms_people_tsv")]
        [InlineData("orders.xml", "i2ms_orders_xml")]
        [InlineData("scores.json", "i2ms_scores_json")]
        [InlineData("book.xlsx", "i2ms_book_xlsx_People")]
        public async Task Relaunch_OfAnEntry_BringsItsFilesRowsBackIntoTheChangedTable(string file, string table)
        {
            await Import(file);
            var imported = TestDatabase.Rows(table);
            // Only the rows are deleted, so the relaunch must fill the existing table without
            // creating it again.
            Database.ExecuteSql("delete from [" + table + "]");
            DrawData entry = TestDatabase.Entries().Single(e => e.TableName == table);

            Assert.Equal(string.Empty, Relaunch(entry.DrawId));
            Assert.Equal(imported, TestDatabase.Rows(table));
            // A relaunch must not add a second log entry for the same table.
            Assert.Single(TestDatabase.Entries(), e => e.TableName == table);
        }
    }
}
