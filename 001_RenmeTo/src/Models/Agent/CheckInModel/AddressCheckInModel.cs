namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// The company address used for check-in: sent with Mode 1 to save it and Mode 2 to read it,
    /// and returned as the Data of the reply. Coordinates are text; CompnayLongitude keeps the
    /// service's spelling.
    /// </summary>
    public class AddressCheckInModel
    {
        public AddressCheckInModel()
        {
        }

        public string UserId { get; set; }
        public int Mode { get; set; }
        public bool IsCompanyAddressEnabled { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyAddress2 { get; set; }
        public string CompanyState { get; set; }
        public string CompanyZipcode { get; set; }
        public string CompanyLatitude { get; set; }
        public string CompnayLongitude { get; set; }
    }
}
