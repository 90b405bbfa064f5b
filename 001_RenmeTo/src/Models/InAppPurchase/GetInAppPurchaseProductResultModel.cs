namespace RenmeTo.Models.InAppPurchase
{
    /// <summary>
    /// Reply listing the store products: the result and its message.
    /// </summary>
    public class GetInAppPurchaseProductResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
