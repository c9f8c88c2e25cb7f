/*
 * Wraps the licensing library for the windows; each call builds a fresh library object, runs its
 * check and updates the shared trial flag in ApplicationSettings. CheckLicense is the gate at load
 * time. A licensed user just leaves trial mode; otherwise a modal nag dialog is shown, and the
 * program shuts down if the check still fails after it closes. Register clears trial mode only
 * when its dialog returns true.
 */
using System;
using System.Reflection;
using System.Windows;

using LorsaRix.Common;
using LorsaRix.Licensing;

using LorsaRix_Common_WPF;

namespace Wpf
{
    static class LicenseManager
    {
        /// <summary>
        /// Set only on the unlicensed path of CheckLicense; it stays null after a licensed check.
        /// </summary>
        private static string _license;

        public static string License
        {
            get
            {
                return _license;
            }
        }

        public static void Register(Window parentWindow)
        {
            Window dialogWindow = new RegistrationWindow(CreateLicensingLibrary());

            dialogWindow.Owner = parentWindow;

            bool? result = dialogWindow.ShowDialog();

            if (result == true)
            {
                ApplicationSettings.Instance.IsTrialMode = false;
            }
        }

        public static void CheckLicense(Window parentWindow)
        {
            LicensingLibrary licensingLibrary = CreateLicensingLibrary();

            licensingLibrary.CheckLicense();

            if (licensingLibrary.LicensedUser)
            {
                ApplicationSettings.Instance.IsTrialMode = false;
            }
            else
            {
                Window dialogWindow = new NagWindow(licensingLibrary, "http://www.vendor.example");

                dialogWindow.Owner = parentWindow;

                dialogWindow.ShowDialog();

                // Shutdown is only requested, so the method keeps running and still sets the flag
                // and license text below.
                if (!licensingLibrary.CheckLicense())
                {
                    Application.Current.Shutdown();
                }

                if (licensingLibrary.LicensedUser)
                {
                    ApplicationSettings.Instance.IsTrialMode = false;
                }

                _license = licensingLibrary.License;
            }
        }

        public static string GetLicenseInfo()
        {
            LicensingLibrary licensingLibrary = CreateLicensingLibrary();

            licensingLibrary.CheckLicense();

            return licensingLibrary.AdditionalInfo;
        }

        private static LicensingLibrary CreateLicensingLibrary()
        {
            Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

            // The first argument embeds the assembly's major version, so builds with different
            // major versions use different identifiers.
            return new LicensingLibrary(String.Format("QuickETL-V{0}-SD", assemblyVersion.Major.ToString()), "Quick ETL", "http://www.vendor.example", String.Empty, String.Empty)
            {
                TrialDays = int.Parse("30")
            };
        }
    }
}
