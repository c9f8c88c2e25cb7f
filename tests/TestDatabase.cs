using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DatabaseLibrary;
using Wpf.Helper;
using Wpf.Models;
using Xunit;

// The program keeps its connection and its source folder in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Wpf.Tests
{
    /// <summary>
    /// A new, empty database through the SQL Server stand-in, connected as the connection screen
    /// does it, with the sample files of the tests.
    /// </summary>
    internal static class TestDatabase
    {
        public static string Folder { get; private set; }

        public static readonly Dictionary<string, string> Samples = new Dictionary<string, string>()
        {
            ["people.csv"] = "Name,Amount,Day,Flag,Code\nAlice,12.5,2024-01-05,true,0f8fad5b-d9cb-469f-a165-70867728950e\nBob,7.25,2024-02-10,false,7c9e6679-7425-40de-944b-e07fc1f90ae7\n",
            ["people.tsv"] = "Name\tAmount\tDay\nAlice\t12.5\t2024-01-05\nBob\t7.25\t2024-02-10\n",
            ["orders.xml"] = "<?xml version=\"1.0\"?>\n<orders>\n  <order><Item>Pen</Item><Qty>2.5</Qty><Ordered>2024-03-01 15:30:00</Ordered></order>\n  <order><Item>Book</Item><Qty>1.5</Qty><Ordered>2024-03-02 09:00:00</Ordered></order>\n  <order><Item>Ink</Item><Qty>4</Qty><Ordered>2024-03-03 18:45:00</Ordered></order>\n</orders>\n",
            ["scores.json"] = "[{\"Name\":\"Alice\",\"Score\":1.5,\"Seen\":\"2024-01-05\"},{\"Name\":\"Bob\",\"Score\":2.25,\"Seen\":\"2024-02-10\"}]",
            // Bob's row has one value too many, or too few.
            ["lines.csv"] = "Name,Amount\nAlice,1.5\nBob,2.5,extra\nCarol,3.5\n",
            ["rows.json"] = "{\"rows\": [{\"Name\":\"Alice\",\"Amount\":1.5},{\"Name\":\"Bob\"},{\"Name\":\"Carol\",\"Amount\":3.5}]}",
        };

        public static void Connect()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Folder = Path.Combine(Path.GetTempPath(), "dataimport-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("SQLSERVER_STUB_DIR", Folder);
            File.WriteAllBytes(Path.Combine(Folder, "imports.db"), Array.Empty<byte>());
            Env.PathSource = Path.Combine(Folder, "Source");
            Directory.CreateDirectory(Env.PathSource);
            Database.Close();
            new Database() { ServerName = "localhost", DatabaseName = "imports", UserName = "sa", UserPass = "secret" }.Open();
            Assert.Equal(string.Empty, Database.CreateTable(DrawData.TblName, DrawData.Structure));
        }

        /// <summary>
        /// Writes a sample file (book.xlsx comes from the test data) outside the source folder.
        /// </summary>
        public static string Sample(string name)
        {
            string path = Path.Combine(Folder, name);
            if (Samples.ContainsKey(name))
                File.WriteAllText(path, Samples[name]);
            else
                File.Copy(Path.Combine(AppContext.BaseDirectory, "data", name), path, true);
            return path;
        }

        /// <summary>
        /// Each row of a table as its values joined by '|', in the invariant culture.
        /// </summary>
        public static List<string> Rows(string table)
        {
            return Database.GetData("select * from [" + table + "] order by Id").Rows.Cast<DataRow>()
                .Select(r => string.Join("|", r.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)))).ToList();
        }

        public static List<DrawData> Entries()
        {
            return DrawData.Read("order by DrawId").Rows.Cast<DataRow>().Select(r => new DrawData(r)).ToList();
        }
    }
}
