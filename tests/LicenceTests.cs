/*
 * Tests the licence checks: the trial that runs from a first-run date kept in a file, and the
 * add-on purchase that makes the app full. Create calls the program's own non-public factory
 * through reflection. FirstRunDaysAgo writes a first-run date that lies a given number of days in
 * the past.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using LorsaRix.Licensing;
using Windows.Services.Store;
using Wpf.Helper;
using Xunit;

namespace Wpf.Tests
{
    public class LicenceTests
    {
        /// <summary>
        /// The licence as LicenseManager creates it.
        /// </summary>
        private static LicensingLibrary Create()
        {
            // The factory is non-public and static, so it is found through reflection and invoked
            // with no target and no arguments.
            MethodInfo create = typeof(Env).Assembly.GetType("Wpf.LicenseManager").GetMethod("CreateLicensingLibrary", BindingFlags.NonPublic | BindingFlags.Static);
            return (LicensingLibrary)create.Invoke(null, null);
        }

        private static LicensingLibrary FirstRunDaysAgo(int days)
        {
            LicensingLibrary library = Create();
            // The date is written as yyyy-MM-dd in the invariant culture; a negative number of
            // days gives a date in the future.
            File.WriteAllText(library.TrialFile, DateTime.Today.AddDays(-days).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            return library;
        }

        [Fact]
        public void Trial_CountsItsDaysFromTheFirstRunAndEnds()
        {
            LicensingLibrary library = Create();
            // With no trial file, the check counts this run as the first one, so all 30 days are
            // left.
            File.Delete(library.TrialFile);
            Assert.True(library.CheckLicense());
            Assert.Contains("30 of 30 days left", library.AdditionalInfo);

            library = FirstRunDaysAgo(29);
            Assert.True(library.CheckLicense());
            Assert.Contains("1 of 30 days left", library.AdditionalInfo);
            Assert.False(library.LicensedUser);

            // Thirty days after the first run, 30 − 30 leaves 0 days, so the trial has ended.
            library = FirstRunDaysAgo(30);
            Assert.False(library.CheckLicense());
            Assert.Contains("trial has ended", library.AdditionalInfo);
            Assert.False(library.LicensedUser);
        }

        [Fact]
        public void Trial_IsNotPassedByAFirstRunDateInTheFutureOrUnreadable()
        {
            Assert.False(FirstRunDaysAgo(-5).CheckLicense());

            LicensingLibrary library = Create();
            File.WriteAllText(library.TrialFile, "not a date");
            Assert.False(library.CheckLicense());
            // The unreadable file is removed so that it does not affect a later test.
            File.Delete(library.TrialFile);
        }

        [Fact]
        public async Task AddOn_MakesTheAppFullOnlyWhileItsLicenceIsActive()
        {
            StoreContext store = StoreContext.GetDefault();
            try
            {
                await new InAppPurchase().InitializeAddOnsList();
                Assert.False(Env.AppIsFull);

                // The add-on id is the product id followed by "/0010".
                store.SetAddOnLicenseForTest(Env.ProductId + "/0010", true);
                await new InAppPurchase().InitializeAddOnsList();
                Assert.True(Env.AppIsFull);

                store.SetAddOnLicenseForTest(Env.ProductId + "/0010", false);
                await new InAppPurchase().InitializeAddOnsList();
                Assert.False(Env.AppIsFull);
            }
            finally
            {
                // The test licences are cleared even when an assertion fails, so none of them
                // carry over into other runs.
                store.ClearAddOnLicensesForTest();
            }
        }
    }
}
