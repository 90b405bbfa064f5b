namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// Reply to a company address save or read; Data is the stored address.
    /// </summary>
    public class AddressCheckInResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public AddressCheckInModel Data { get; set; }
    }
}
