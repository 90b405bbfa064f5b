namespace RenmeTo.Models.Login
{
    /// <summary>
    /// Request body of login and auto-login (auto-login sends no Password). UserTypeID is the
    /// wire user type, DeviceType 1 iOS or 2 Android.
    /// </summary>
    public class LoginInputModel
    {
        public LoginInputModel()
        {
        }

        public string Email { get; set; }
        public string Password { get; set; }
        public int UserTypeID { get; set; }
        public string DeviceToken { get; set; }
        public int DeviceType { get; set; }
    }
}
