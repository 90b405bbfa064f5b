namespace RenmeTo.Models.Common
{
    /// <summary>
    /// Place details answer of the places lookup; status is "OK" on success.
    /// </summary>
    public class GetAddressResponseModel
    {
        public string status { get; set; }
        public GetAddressResult result { get; set; }
    }
}
