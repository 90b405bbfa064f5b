namespace RenmeTo.Models.Registration
{
    /// <summary>
    /// Request body of registration and of a profile update (which sets UserID). UserType is the
    /// wire user type, IsActive 1 or 0, DeviceType 1 iOS or 2 Android. UserImage and UserLogo are
    /// the values returned by the image uploads.
    /// </summary>
    public class RegistrationInputModel
    {
        public RegistrationInputModel()
        {
        }

        public string UserID { get; set; }
        public int UserType { get; set; }
        public string FullName { get; set; }
        public string CompanyName { get; set; }
        public string Address { get; set; }
        public string UserImage { get; set; }
        public string UserLogo { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Mobile { get; set; }
        public string Website { get; set; }
        public int IsActive { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string FacebookId { get; set; }
        public string TwitterId { get; set; }
        public string LinkedinId { get; set; }
        public string InstagramId { get; set; }
        public string License { get; set; }
        public string DeviceToken { get; set; }
        public int DeviceType { get; set; }
    }
}
