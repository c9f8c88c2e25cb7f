/*
 * Handles the Register command by passing the calling window, or null if the sender is not a
 * Window, to LicenseManager.Register; it can always run.
 */
using System.Windows;
using System.Windows.Input;

namespace Wpf.Commands
{
    static class RegisterCommand
    {
        public static void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            LicenseManager.Register(sender as Window);
        }

        public static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }
}
