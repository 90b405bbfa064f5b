using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// The phone's app store, for the memberships: each platform registers its own through
    /// DependencyService. A purchase's outcome arrives through the events.
    /// </summary>
    public interface IInAppService
    {
        event EventHandler<InAppPurchaseItem> OnPurchaseProduct;
        event EventHandler<string> OnPurchaseProductError;
        event EventHandler<List<InAppPurchaseItem>> OnRestoreProducts;

        Task<List<InAppProduct>> QueryInventory(IEnumerable<string> productIds);
        void PurchaseProduct(string productId);
        void RestoreProducts();
    }

    /// <summary>
    /// A product the store sells, with its price as the store shows it.
    /// </summary>
    public class InAppProduct
    {
        public string ProductId { get; set; }
        public string Price { get; set; }
    }

    /// <summary>
    /// A purchase the store completed; Receipt is what the backend checks.
    /// </summary>
    public class InAppPurchaseItem
    {
        public string ProductId { get; set; }
        public string OrderId { get; set; }
        public string Receipt { get; set; }
    }
}
