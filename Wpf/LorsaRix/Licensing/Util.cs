/*
 * Path and conversion helpers for the licensing code. Most forward to FileUtil and ConvertUtil;
 * PathSlash makes sure a directory path ends in a separator.
 */
using System;
using System.IO;

using LorsaRix.Common;

namespace LorsaRix.Licensing
{
    static class Util
    {
        public static string GetCurrentDirectory()
        {
            return PathSlash(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Adds the platform separator only when it is missing: on Windows, C:\app becomes C:\app\,
        /// while C:\app\ and an empty string come back unchanged.
        /// </summary>
        public static string PathSlash(string path)
        {
            string slash = Convert.ToString(Path.DirectorySeparatorChar);

            if (path.Length == 0)
            {
                return path;
            }
            else if (path.EndsWith(slash))
            {
                return path;
            }
            else
            {
                return path + slash;
            }
        }

        public static bool Writable(string path)
        {
            return FileUtil.Writable(path);
        }

        public static DateTime cDate(object value)
        {
            return ConvertUtil.cDate(value);
        }

        public static int cInt(object value)
        {
            return ConvertUtil.cInt(value);
        }

        public static string ExtractPath(string fullPath)
        {
            return FileUtil.ExtractPath(fullPath);
        }
    }
}
