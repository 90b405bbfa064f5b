namespace RenmeTo.Models.InAppPurchase
{
    /// <summary>
    /// Request body recording a store purchase: DeviceType 1 iOS or 2 Android, ProductType
    /// "AgentMembershipProduct" or "LenderMembershipProduct". On Android the Receipt is itself
    /// JSON read back into this type for its OrderId.
    /// </summary>
    public class IAPSubscriptionInputModel
    {
        public IAPSubscriptionInputModel()
        {
        }

        public string UserId { get; set; }
        public string Receipt { get; set; }
        public int DeviceType { get; set; }
        public string ProductType { get; set; }
        public string OrderId { get; set; }
    }
}
