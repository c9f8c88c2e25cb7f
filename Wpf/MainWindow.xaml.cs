using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using DatabaseLibrary;

using LorsaRix.Common;
using LorsaRix.Licensing;
using Microsoft.Win32;
using Wpf;
using Wpf.Commands;

namespace Wpf
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        private RegistryKey _registryKey;

        public MainWindow()
        {
            InitializeComponent();

            Loaded += Window_Loaded;

            BindCommands();

            // The culture is fixed to en-US for this thread so number and date formatting does not
            // change with machine settings.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");

            LorsaRix_Common_WPF.GuiException.ProgramName = "Quick ETL";

            // Builds Software\Quick ETL\1.0 under the current user. CreateSubKey leaves existing
            // keys in place and opens them writable; the keys on the way are closed again.
            using (RegistryKey software = Registry.CurrentUser.OpenSubKey("Software", true))
            using (RegistryKey product = software.CreateSubKey("Quick ETL"))
            {
                _registryKey = product.CreateSubKey("1.0");
            }
        }

        private void BindCommands()
        {
            CommandsBinder.BindExitCommand(this);
            CommandsBinder.BindAboutCommand(this);
            CommandsBinder.BindRegisterCommand(this);
            CommandsBinder.BindHelpCommand(this);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on load rather than in the constructor, so the reminder dialog can take this
            // window as its owner.
            LicenseManager.CheckLicense(this);
        }
    }
}
