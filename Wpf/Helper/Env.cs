using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Windows.Services.Store;

namespace Wpf.Helper
{
    /// <summary>
    /// Settings and lists shared by the whole program.
    /// </summary>
    public static class Env
    {
        /// <summary>
        /// The program's folder: the settings file and the source folder live here.
        /// </summary>
        public static string CurrentPath = AppDomain.CurrentDomain.BaseDirectory;
        public static string SettingFile = "Settings.json";
        public static string FolderSource = "Source";
        /// <summary>
        /// Where each imported file is copied, so that a relaunch finds it by name.
        /// </summary>
        public static string PathSource = Path.Combine(CurrentPath, FolderSource);

        /// <summary>
        /// Saved as the delimiter of a tab-delimited import; the tab itself, so that a relaunch
        /// splits on it again.
        /// </summary>
        public static readonly string tab = "\t";
        /// <summary>
        /// Both lists keep the same order: the tab is at slot 4 of each.
        /// </summary>
        public static readonly List<string> StrDelimiters = new List<string>() { ",", ";", "|", " ", tab };
        public static readonly List<char> PossibleDelimiters = new List<char>() { ',', ';', '|', ' ', '\t' };

        /// <summary>
        /// Scale of the decimal(18, n) columns.
        /// </summary>
        public static int Decimals = 2;

        /// <summary>
        /// Formats tried after each '-' became '/'.
        /// </summary>
        public static readonly string[] DateFormats = { "yyyy/M/d", "M/d/yyyy", "d/M/yyyy", "yyyyMMdd" };
        public static readonly string[] DateTimeFormats = { "yyyy/M/d H:mm:ss", "yyyy/M/d H:mm", "yyyy/M/d h:mm:ss tt", "M/d/yyyy H:mm:ss", "M/d/yyyy H:mm", "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt", "d/M/yyyy H:mm:ss", "yyyy/M/dTH:mm:ss", "yyyy/M/dTH:mm:ss.fff" };
        public static readonly string[] DateTimeOffsetFormats = { "yyyy/M/d H:mm:ss zzz", "yyyy/M/dTH:mm:sszzz", "yyyy/M/dTH:mm:ss.fffzzz", "M/d/yyyy h:mm:ss tt zzz", "M/d/yyyy H:mm:ss zzz" };

        public static InAppPurchase inApp = null;
        public static bool AppIsFull = false;
        public static List<StoreProduct> AddOns = new List<StoreProduct>();
        /// <summary>
        /// Store ID prefix of the add-on that unlocks the full program.
        /// </summary>
        public static string ProductId = "FullVersion";

        public enum FileType
        {
            XML,
            XLS,
            XLSX,
            JSON
        }

        /// <summary>
        /// Column types offered for an import; the names are written into CREATE TABLE as they are.
        /// </summary>
        public enum SQLType
        {
            text,
            @decimal,
            bigint,
            bit,
            @float,
            @int,
            real,
            date,
            datetime,
            smallint,
            datetimeoffset,
            time,
            uniqueidentifier,
            tinyint
        }

        public static class EnvHelper
        {
            private const int APPMODEL_ERROR_NO_PACKAGE = 15700;

            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            private static extern int GetCurrentPackageFullName(ref int packageFullNameLength, StringBuilder packageFullName);

            /// <summary>
            /// True when the program runs as a packaged (Store) app.
            /// </summary>
            public static bool IsRunningAsUwp()
            {
                try
                {
                    int length = 0;
                    return GetCurrentPackageFullName(ref length, null) != APPMODEL_ERROR_NO_PACKAGE;
                }
                catch (Exception)
                {
                    // Before Windows 8, or off Windows: not packaged.
                    return false;
                }
            }
        }
    }
}
