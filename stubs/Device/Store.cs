// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// The app store's billing, as a stand-in: it lists the two memberships and answers every purchase unpaid
// (cancelled), the app sleeping while its purchase sheet is up. Only a test's own call to ApproveNextPurchase
// lets one purchase through.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenmeTo.Helpers;
using Xamarin.Forms;

namespace Phone
{
    public sealed class PhoneStore : IInAppService
    {
        static readonly List<InAppProduct> Catalogue = new List<InAppProduct>
        {
            new InAppProduct { ProductId = "renmeto.membership.agent", Price = "$99.99" },
            new InAppProduct { ProductId = "renmeto.membership.lender", Price = "$149.99" },
        };
        static string approvedOrderId;

        /// <summary>For tests only: the next purchase completes with this order id.</summary>
        public static void ApproveNextPurchase(string orderId) => approvedOrderId = orderId;

        public event EventHandler<InAppPurchaseItem> OnPurchaseProduct;
        public event EventHandler<string> OnPurchaseProductError;
        public event EventHandler<List<InAppPurchaseItem>> OnRestoreProducts;

        public Task<List<InAppProduct>> QueryInventory(IEnumerable<string> productIds) =>
            Task.FromResult(Catalogue.Where(p => productIds.Contains(p.ProductId)).ToList());

        /// <summary>
        /// As on the phone, the store's purchase sheet covers the app: it sleeps, resumes when the
        /// sheet closes, and then gets the answer.
        /// </summary>
        public void PurchaseProduct(string productId)
        {
            var orderId = approvedOrderId;
            approvedOrderId = null;
            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.SendSleep();
                Application.Current.SendResume();
                if (orderId == null)
                {
                    Console.Out.WriteLine("> store: purchase of " + productId + " not paid (cancelled)");
                    OnPurchaseProductError?.Invoke(this, "cancelled");
                    return;
                }
                var receipt = "{\"OrderId\":\"" + orderId + "\",\"ProductId\":\"" + productId + "\"}";
                OnPurchaseProduct?.Invoke(this, new InAppPurchaseItem { ProductId = productId, OrderId = orderId, Receipt = receipt });
            });
        }

        public void RestoreProducts() => OnRestoreProducts?.Invoke(this, new List<InAppPurchaseItem>());
    }
}
