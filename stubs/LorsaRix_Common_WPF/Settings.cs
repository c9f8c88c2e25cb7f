// Stand-in for the maker's LorsaRix_Common_WPF settings classes: AboutSettings, GuiException, ApplicationSettings.
namespace LorsaRix_Common_WPF
{
    public class AboutSettings
    {
        public string CompanyName { get; set; }
        public string ProgramName { get; set; }
        public string Version { get; set; }
        public string SalesEmail { get; set; }
        public string SalesPhone { get; set; }
        public string SupportEmail { get; set; }
        public string WebSite { get; set; }
        public string LicenseStatus { get; set; }
    }

    public static class GuiException
    {
        public static string ProgramName { get; set; }
    }

    public class ApplicationSettings
    {
        public static ApplicationSettings Instance { get; } = new ApplicationSettings();
        public bool IsTrialMode { get; set; } = true;
    }
}
