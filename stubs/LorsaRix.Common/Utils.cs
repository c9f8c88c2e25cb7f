// Stand-in for the maker's LorsaRix.Common library: file, process and conversion helpers.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace LorsaRix.Common
{
    public static class FileUtil
    {
        public static string GetCurrentDirectory() => AppContext.BaseDirectory;

        /// <summary>True when a temporary file can be created and deleted in the folder.</summary>
        public static bool Writable(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path) || !Directory.Exists(path)) return false;
                string probe = Path.Combine(path, "~write_" + Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>The folder part of a full path, ending with the directory separator.</summary>
        public static string ExtractPath(string fullPath)
        {
            string dir = Path.GetDirectoryName(fullPath) ?? fullPath ?? "";
            return dir.Length == 0 || Path.EndsInDirectorySeparator(dir) ? dir : dir + Path.DirectorySeparatorChar;
        }
    }

    public static class ProcessUtil
    {
        public static void Shell(string path, string arguments, ProcessWindowStyle style, bool wait)
        {
            var info = new ProcessStartInfo(path) { UseShellExecute = true, WindowStyle = style, Arguments = arguments ?? "" };
            using var process = Process.Start(info);
            if (wait) process?.WaitForExit();
        }
    }

    public static class ConvertUtil
    {
        public static DateTime cDate(object value)
        {
            if (value is DateTime d) return d;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.MinValue;
        }

        public static int cInt(object value) =>
            int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
    }
}
