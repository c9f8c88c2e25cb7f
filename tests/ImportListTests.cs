/*
 * Checks the import log and the imported tables through ImportData_VM, DrawTable, DrawData and
 * CustomTable, called as the view models and dialogs call them. Before each test, InitializeAsync
 * connects through TestDatabase and imports people.csv, so the tests start from one log entry and
 * its table i2ms_people_csv. The tests then page, edit, duplicate and delete rows, update or
 * delete the entry, and page the import list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DatabaseLibrary;
using Newtonsoft.Json;
using Wpf.Helper;
using Wpf.Models;
using Wpf.ViewModels;
using Xunit;

namespace Wpf.Tests
{
    /// <summary>
    /// The list of imports and what it offers on each, through the calls that the view models make.
    /// </summary>
    public class ImportListTests : IAsyncLifetime
    {
        private const string Table = "i2ms_people_csv";
        private readonly ImportData_VM vm = new ImportData_VM();

        /// <summary>
        /// xUnit runs this before every test on a fresh instance, so each test begins with the
        /// import made here.
        /// </summary>
        public async Task InitializeAsync()
        {
            TestDatabase.Connect();
            vm.FilePath = TestDatabase.Sample("people.csv");
            vm.ReadFile();
            Assert.Equal(string.Empty, await vm.RunImport());
        }

        public Task DisposeAsync() => Task.CompletedTask;

        /// <summary>
        /// As ViewData_Dlg.LoadData fills its grid.
        /// </summary>
        private static List<CustomTable> Page(int start, int size)
        {
            DataTable dt = DrawTable.GetDataFromTable(Table, new List<int>() { start, size });
            return dt.Rows.Cast<DataRow>().Select(dr => new CustomTable(dr, dt.Columns.Count - 1)).ToList();
        }

        [Fact]
        public void View_GivesEachRowOfThePageItsIdAndColumns()
        {
            Assert.Equal(2, DrawTable.GetTotalRow(Table));
            // Starting at 1 skips the first of the two rows, which leaves only Bob, with Id 2.
            List<CustomTable> rows = Page(1, 50);

            CustomTable bob = Assert.Single(rows);
            Assert.Equal(2, bob.Id);
            Assert.Equal(new[] { "Bob", "7.25", "False" }, new[] { bob.ColName1, bob.ColName2, bob.ColName4 });
            Assert.Equal(string.Empty, bob.ColName6);
        }

        [Fact]
        public void View_OfATableWhoseNameHoldsASpace_GivesItsRows()
        {
            DrawData entry = new DrawData("my people.csv", "i2ms_my people", DateTime.Now) { Delimiter = ",", ColsAndDataType = "[]" };
            // IDENTITY(1, 1) after INT PRIMARY KEY makes Id number itself, so the insert below
            // leaves Id out.
            Assert.Equal(string.Empty, DrawTable.CreateDrawTable(new List<string>() { "Id INT PRIMARY KEY IDENTITY(1, 1)", "Name nvarchar(max)" }, entry));
            Database.ExecuteSql("insert into [i2ms_my people] (Name) values (N'Ann')");

            Assert.Equal(1, DrawTable.GetTotalRow("i2ms_my people"));
            Assert.Equal("Ann", new CustomTable(Assert.Single(DrawTable.GetDataFromTable("i2ms_my people", new List<int>() { 0, 50 }).Rows.Cast<DataRow>()), 1).ColName1);
        }

        [Fact]
        public void Update_OfAnEntry_KeepsItsTableName()
        {
            DrawData entry = TestDatabase.Entries().Single();

            Assert.Equal(string.Empty, entry.Update());
            Assert.Equal(Table, TestDatabase.Entries().Single().TableName);
        }

        [Fact]
        public void Rows_AreDuplicatedDeletedAndUpdatedAsTheViewAndEditDialogsDoIt()
        {
            DrawData entry = TestDatabase.Entries().Single();
            List<string> columns = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(entry.ColsAndDataType).Select(c => c.ColsName).ToList();

            // The copy of row 1 gets Id 3, one past the two imported rows. Row 2 is then deleted
            // and row 3 is renamed; O''Brien is the doubled-quote form of O'Brien.
            Assert.Equal(3, CustomTable.DuplicateRow(1, Table, columns));
            Assert.Equal(string.Empty, CustomTable.Delete(2, Table));
            Assert.Equal(string.Empty, CustomTable.Update(3, Table, new List<string>() { "[Name]=N'O''Brien'", "[Amount]=3.5" }));

            List<CustomTable> rows = Page(0, 50);
            Assert.Equal(new[] { 1, 3 }, rows.Select(r => r.Id));
            // Row 3 keeps row 1's third and fifth columns, and the amount 3.5 reads back as
            // "3.50".
            Assert.Equal(new[] { "O'Brien", "3.50", rows[0].ColName3, rows[0].ColName5 }, new[] { rows[1].ColName1, rows[1].ColName2, rows[1].ColName3, rows[1].ColName5 });
        }

        [Fact]
        public void Delete_OfAnEntry_KeepsItsTableAndFile()
        {
            DrawData entry = TestDatabase.Entries().Single();

            // With false, only the log entry goes; the imported table and the copied source file
            // under Env.PathSource stay.
            Assert.Equal(string.Empty, vm.DeleteImport(entry, false));
            Assert.Empty(TestDatabase.Entries());
            Assert.Empty(vm.Imports);
            Assert.True(Database.CheckTableExists(Table));
            Assert.True(File.Exists(Path.Combine(Env.PathSource, "people.csv")));
        }

        [Fact]
        public void Delete_OfAnEntryWithItsTable_RemovesTheTableAndTheFile()
        {
            DrawData entry = TestDatabase.Entries().Single();

            Assert.Equal(string.Empty, vm.DeleteImport(entry, true));
            Assert.Empty(TestDatabase.Entries());
            Assert.False(Database.CheckTableExists(Table));
            Assert.False(File.Exists(Path.Combine(Env.PathSource, "people.csv")));
        }

        [Fact]
        public void Delete_OfAnEntryWhoseTableIsGone_ReturnsTheErrorAndKeepsTheEntry()
        {
            DrawData entry = TestDatabase.Entries().Single();
            // With the table already dropped, DeleteImport must return an error text and leave the
            // entry and the source file in place.
            Database.ExecuteSql("drop table [" + Table + "]");

            Assert.NotEmpty(vm.DeleteImport(entry, true));
            Assert.Single(TestDatabase.Entries());
            Assert.True(File.Exists(Path.Combine(Env.PathSource, "people.csv")));
        }

        [Fact]
        public async Task List_PagesTheImportsNewestFirst()
        {
            foreach (string file in new[] { "orders.xml", "scores.json" })
            {
                vm.FilePath = TestDatabase.Sample(file);
                vm.ReadFile();
                Assert.Equal(string.Empty, await vm.RunImport());
            }
            vm.PageSize = 2;
            vm.LoadImports();
            // Three imports with PageSize 2 give two pages: the two newest first, then people.csv
            // alone, numbered 3.
            Assert.Equal(2, vm.NumberOfPages);
            Assert.Equal(new[] { "i2ms_scores_json", "i2ms_orders_xml" }, vm.Imports.Select(d => d.TableName));

            vm.NextPageCmd.Execute(null);
            DrawData first = Assert.Single(vm.Imports);
            Assert.Equal((3, Table), (first.No, first.TableName));
        }
    }
}
