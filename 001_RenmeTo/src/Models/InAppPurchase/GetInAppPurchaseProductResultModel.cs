namespace RenmeTo.Models.InAppPurchase
{
    /// <summary>
    /// Reply listing the store products. No caller reads it yet.
    /// </summary>
    public class GetInAppPurchaseProductResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
