/*
 * Shows a modal About window for the command, filled with fixed program and contact details, a
 * version text built from the running assembly, and the license status from LicenseManager; the
 * command can always run.
 */
using LorsaRix_Common_WPF;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace Wpf.Commands
{
    static class AboutCommand
    {
        public static void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            AboutWindow about = new AboutWindow(new AboutSettings
            {
                CompanyName = "Northwind Labs",
                ProgramName = "Quick ETL",
                Version = "Quick ETL " + ver.Major.ToString() + "." + ver.Minor.ToString(),
                SalesEmail = "sales@vendor.example",
                SalesPhone = "",
                SupportEmail = "support@vendor.example",
                WebSite = "http://www.vendor.example",
                LicenseStatus = LicenseManager.GetLicenseInfo()
            });
            // Owner is null when the sender is not a Window, and the dialog then opens without an
            // owner; ShowDialog blocks until it is closed.
            about.Owner = sender as Window;
            about.ShowDialog();
        }

        public static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }
}
