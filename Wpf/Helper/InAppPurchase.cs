/*
 * Uses the Windows Store context to check for an active add-on license and to start an add-on
 * purchase. InitializeAddOnsList reads the app license, takes the first add-on license whose store
 * ID starts with Env.ProductId, and sets Env.AppIsFull from its active flag. Purchase reads that
 * flag and buys the first product in Env.AddOns only when the app is not full.
 */
using Windows.Services.Store;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Wpf.Helper
{
    public class InAppPurchase
    {
        StoreContext storeContext = null;

        public InAppPurchase()
        {
            storeContext = StoreContext.GetDefault();
        }

        public async Task<bool> InitializeAddOnsList()
        {
            var appLicense = await storeContext.GetAppLicenseAsync();

            StoreLicense license;
            license = appLicense.AddOnLicenses
                                .Select(l => l.Value)
                                .FirstOrDefault(l => l.SkuStoreId.StartsWith(Env.ProductId));

            // The flag is cleared first, so a missing or inactive license leaves it false.
            Env.AppIsFull = false;
            if (license != null)
            {
                if (license.IsActive)
                    Env.AppIsFull = true;
            }
            else
            {
                Env.AppIsFull = false;
            }

            // Always returns true, so the result tells callers that the check finished, not that a
            // license was found.
            return true;
        }

        public async Task<StorePurchaseResult> Purchase()
        {
            if (!Env.AppIsFull)
            {
                if (Env.AddOns.Count > 0)
                    return await PurchaseAddOn(Env.AddOns[0]);
            }
            // Null is returned both when the app is already full and when Env.AddOns is empty, so
            // callers must check for it.
            return null;
        }

        static int IAP_E_UNEXPECTED = -2143330041;

        async Task<StorePurchaseResult> PurchaseAddOn(StoreProduct product)
        {
            // A desktop app must bind the Store purchase dialog to a window handle through
            // IInitializeWithWindow before requesting a purchase. The handle comes from the
            // current process's main window, which is zero if that process has no main window.
            IInitializeWithWindow initWithWindow = (IInitializeWithWindow)(object)storeContext;
            initWithWindow.Initialize(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);

            StorePurchaseResult result = await storeContext.RequestPurchaseAsync(product.StoreId);
            return result;
        }
        [System.Runtime.InteropServices.ComImport]
        [System.Runtime.InteropServices.Guid("3E68D4BD-7135-4D10-8018-9FB6D9F33FA1")]
        [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
        public interface IInitializeWithWindow
        {
            void Initialize(IntPtr hwnd);
        }
    }
}
