using RenmeTo.Models.Users;

namespace RenmeTo.Models.Registration
{
    /// <summary>
    /// Reply to registration and profile update. Result can be true with IsEmailExists set, and
    /// then nothing was created. Data is the user as stored.
    /// </summary>
    public class RegistrationResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public bool IsEmailExists { get; set; }
        public UserModel Data { get; set; }
    }
}
