/*
 * Handles the Help command by opening a help file in the current directory through a shell call,
 * asking for a maximized window; it can always run.
 */
using LorsaRix.Common;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Wpf.Commands
{
    static class HelpCommand
    {
        public static void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var path = Path.Combine(FileUtil.GetCurrentDirectory(), "LorsaRix-Help.chm");
            // Any exception from the shell call is caught and dropped, so a failure to open the
            // help file shows nothing to the user.
            try
            {
                ProcessUtil.Shell(path, string.Empty, ProcessWindowStyle.Maximized, false);
            }
            catch { }
        }

        public static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }
}
