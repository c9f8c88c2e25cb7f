/*
 * Handles the Exit command by shutting down the whole application, not just the calling window; it
 * can always run.
 */
using System.Windows;
using System.Windows.Input;

namespace Wpf.Commands
{
    static class ExitCommand
    {
        public static void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        public static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }
}
