namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// The check-in address: sent with Mode 1 to save it and Mode 2 to read it, and returned as
    /// the Data of the reply. Same fields as AddressCheckInModel without the on/off switch.
    /// </summary>
    public class AddressDataModel
    {
        public AddressDataModel()
        {
        }

        public string UserId { get; set; }
        public int Mode { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyAddress2 { get; set; }
        public string CompanyState { get; set; }
        public string CompanyZipcode { get; set; }
        public string CompanyLatitude { get; set; }
        public string CompnayLongitude { get; set; }
    }
}
