namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// Reply to a check-in address save or read; Data is the stored address.
    /// </summary>
    public class AddressResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public AddressDataModel Data { get; set; }
    }
}
