/*
 * Checks connecting through Database: opening from given values, saving the object as a JSON line
 * and opening what is read back, a password holding a semicolon, and a database that cannot be
 * opened.
 */
using System;
using System.IO;
using DatabaseLibrary;
using Newtonsoft.Json;
using Wpf.Helper;
using Wpf.Models;
using Xunit;

namespace Wpf.Tests
{
    /// <summary>
    /// Connecting, through the calls that ConnectDb_VM makes and the read-back of App's constructor.
    /// </summary>
    public class ConnectTests
    {
        [Fact]
        public void Connect_WithGoodValues_MakesTheLogTableAndASettingsLineThatTheNextStartOpens()
        {
            TestDatabase.Connect();
            Database db = new Database() { ServerName = "localhost", DatabaseName = "imports", UserName = "sa", UserPass = "secret" };
            Database.Close();
            db.Open();
            Assert.True(Database.IsOpenConn());
            Assert.True(Database.CheckTableExists(Database.prefix + DrawData.TblName));
            // CreateTable on the log table, which already exists, is expected to return an empty
            // string, the no-error result.
            Assert.Equal(string.Empty, Database.CreateTable(DrawData.TblName, DrawData.Structure));

            string settings = Path.Combine(TestDatabase.Folder, Env.SettingFile);
            File.WriteAllText(settings, JsonConvert.SerializeObject(db) + Environment.NewLine);
            Database.Close();
            using (StreamReader sr = new StreamReader(settings))
            {
                // Only the first line is read, so the newline written after the JSON is not
                // parsed.
                JsonConvert.DeserializeObject<Database>(sr.ReadLine()).Open();
            }
            Assert.True(Database.IsOpenConn());
            Assert.Equal(0, DrawData.GetTotalRow(string.Empty));
        }

        [Fact]
        public void Connect_WithASemicolonInThePassword_Opens()
        {
            TestDatabase.Connect();
            Database.Close();
            // This opens only if the password reaches the connection string quoted: unquoted,
            // Password=pa;ss would leave a bare ss that the connection string parser refuses.
            new Database() { ServerName = "localhost", DatabaseName = "imports", UserName = "sa", UserPass = "pa;ss" }.Open();
            Assert.True(Database.IsOpenConn());
        }

        [Fact]
        public void Connect_ToADatabaseThatDoesNotExist_LeavesTheProgramUnconnected()
        {
            TestDatabase.Connect();
            Database db = new Database() { ServerName = "localhost", DatabaseName = "missing", UserName = "sa", UserPass = "secret" };

            Exception error = Record.Exception(() => db.Open());
            // The stub's failure message reads Cannot open database "missing" requested by the
            // login, so the name appears in it.
            Assert.Contains("missing", error.Message);
            Assert.False(Database.IsOpenConn());
        }
    }
}
