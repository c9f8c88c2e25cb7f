using System;
using System.Globalization;
using System.IO;

namespace LorsaRix.Licensing
{
    /// <summary>
    /// The program's trial licence. The trial counts TrialDays from the first run on this machine,
    /// whose date is kept in a file in the first writable place that Util finds. No key check is
    /// held here, so no user is ever licensed: once the trial has ended, CheckLicense stays false.
    /// </summary>
    public class LicensingLibrary
    {
        private readonly string _productKey;
        private readonly string _productName;
        private readonly string _webSite;
        private readonly string _dataFolder;

        public int TrialDays { get; set; }
        public bool LicensedUser { get; private set; }
        public string License { get; private set; }
        public string AdditionalInfo { get; private set; }

        /// <summary>
        /// dataFolder, when empty, is the program's folder, or the user's application data folder
        /// when the program's folder is not writable.
        /// </summary>
        public LicensingLibrary(string productKey, string productName, string webSite, string dataFolder, string license)
        {
            _productKey = productKey;
            _productName = productName;
            _webSite = webSite;
            _dataFolder = dataFolder;
            License = license;
        }

        /// <summary>
        /// The file that holds the first-run date, as yyyy-MM-dd.
        /// </summary>
        public string TrialFile
        {
            get
            {
                string folder = _dataFolder;
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Util.GetCurrentDirectory();
                    if (!Util.Writable(folder))
                    {
                        folder = Util.PathSlash(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _productName));
                        Directory.CreateDirectory(folder);
                    }
                }
                return Path.Combine(folder, _productKey + ".trial");
            }
        }

        /// <summary>
        /// True while the trial runs. The first call on a machine starts the trial; a first-run date
        /// that is later than today, or that cannot be read, counts as an ended trial.
        /// </summary>
        public bool CheckLicense()
        {
            string file = TrialFile;
            if (!File.Exists(file))
            {
                File.WriteAllText(file, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }

            DateTime firstRun = Util.cDate(File.ReadAllText(file).Trim()).Date;
            int used = (DateTime.Today - firstRun).Days;
            int daysLeft = used < 0 ? 0 : Math.Max(0, TrialDays - used);

            LicensedUser = false;
            AdditionalInfo = daysLeft > 0
                ? string.Format("{0}: trial version, {1} of {2} days left. Buy a licence at {3}", _productName, daysLeft, TrialDays, _webSite)
                : string.Format("{0}: the {1}-day trial has ended. Buy a licence at {2}", _productName, TrialDays, _webSite);
            return daysLeft > 0;
        }
    }
}
