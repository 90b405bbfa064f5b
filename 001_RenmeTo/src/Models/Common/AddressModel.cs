namespace RenmeTo.Models.Common
{
    /// <summary>
    /// An address picked in the place search popup, split into the parts the tour form fills.
    /// </summary>
    public class AddressModel
    {
        public string Address { get; set; }
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
