using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RenmeTo.Helpers;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.InAppPurchase
{
    /// <summary>
    /// The membership store session the payment screen works through: the two membership plans
    /// (agent first, lender second), their products as the store lists them, and the outcome of a
    /// purchase. Completed purchases are kept in the app's properties between runs.
    /// </summary>
    public class InAppViewModel : BaseViewModel
    {
        const string PurchasesKey = "InAppPurchases";

        public event EventHandler ShowIAPHandler;
        public event EventHandler ProductPurchaseSuccessHandler;
        public event EventHandler FailedHandler;

        public IInAppService TheInAppService { get; }
        public List<string> Plans { get; }
        public List<InAppProduct> Products { get; private set; } = new List<InAppProduct>();
        public List<InAppPurchaseItem> Purchases { get; private set; } = new List<InAppPurchaseItem>();
        public string Receipt { get; private set; }

        public InAppViewModel(params string[] plans)
        {
            Plans = plans.ToList();
            TheInAppService = DependencyService.Get<IInAppService>();
            TheInAppService.OnPurchaseProduct += (sender, purchase) =>
            {
                Purchases.Add(purchase);
                Receipt = purchase.Receipt;
                ProductPurchaseSuccessHandler?.Invoke(this, EventArgs.Empty);
            };
            TheInAppService.OnPurchaseProductError += (sender, message) => FailedHandler?.Invoke(this, EventArgs.Empty);
            TheInAppService.OnRestoreProducts += (sender, purchases) => Purchases = purchases;
        }

        /// <summary>
        /// Reads the plans' products from the store, in the order of Plans; the store is then
        /// ready for a purchase.
        /// </summary>
        public async Task LoadProducts()
        {
            var products = await TheInAppService.QueryInventory(Plans);
            Products = Plans.Select(plan => products.FirstOrDefault(p => p.ProductId == plan)).Where(p => p != null).ToList();
            ShowIAPHandler?.Invoke(this, EventArgs.Empty);
        }

        public void SaveState(IDictionary<string, object> properties)
        {
            properties[PurchasesKey] = JsonConvert.SerializeObject(Purchases);
        }

        public void RestoreState(IDictionary<string, object> properties)
        {
            if (properties.TryGetValue(PurchasesKey, out var purchases) && purchases is string text)
                Purchases = JsonConvert.DeserializeObject<List<InAppPurchaseItem>>(text);
        }
    }
}
