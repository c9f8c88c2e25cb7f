// Stand-in for Windows.Services.Store (the Microsoft Store billing API). It answers UNPAID: no add-on
// licence is active and a purchase request is never made (NotPurchased). Only a test's own call to
// SetAddOnLicenseForTest / ClearAddOnLicensesForTest sets or clears a licence; the program never calls them.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Windows.Services.Store
{
    public enum StorePurchaseStatus { Succeeded, AlreadyPurchased, NotPurchased, NetworkError, ServerError }

    public class StoreContext
    {
        private static readonly StoreContext Default = new StoreContext();
        private readonly Dictionary<string, StoreLicense> _licenses = new Dictionary<string, StoreLicense>();

        public static StoreContext GetDefault() => Default;

        public Task<StoreAppLicense> GetAppLicenseAsync()
        {
            lock (_licenses)
                return Task.FromResult(new StoreAppLicense(new Dictionary<string, StoreLicense>(_licenses)));
        }

        public Task<StorePurchaseResult> RequestPurchaseAsync(string storeId) =>
            Task.FromResult(new StorePurchaseResult(StorePurchaseStatus.NotPurchased));

        /// <summary>For a test's own use only: adds or replaces the add-on licence keyed by skuStoreId.</summary>
        public void SetAddOnLicenseForTest(string skuStoreId, bool isActive)
        {
            lock (_licenses) _licenses[skuStoreId] = new StoreLicense(skuStoreId, isActive);
        }

        /// <summary>For a test's own use only: removes every add-on licence.</summary>
        public void ClearAddOnLicensesForTest()
        {
            lock (_licenses) _licenses.Clear();
        }
    }

    public class StoreAppLicense
    {
        internal StoreAppLicense(IReadOnlyDictionary<string, StoreLicense> addOns) => AddOnLicenses = addOns;
        public IReadOnlyDictionary<string, StoreLicense> AddOnLicenses { get; }
    }

    public class StoreLicense
    {
        internal StoreLicense(string skuStoreId, bool isActive) { SkuStoreId = skuStoreId; IsActive = isActive; }
        public string SkuStoreId { get; }
        public bool IsActive { get; }
    }

    public class StoreProduct
    {
        public string StoreId { get; set; }
    }

    public class StorePurchaseResult
    {
        internal StorePurchaseResult(StorePurchaseStatus status) => Status = status;
        public StorePurchaseStatus Status { get; }
    }
}
