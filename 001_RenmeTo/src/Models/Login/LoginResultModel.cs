using RenmeTo.Models.Users;

namespace RenmeTo.Models.Login
{
    /// <summary>
    /// Reply to login and auto-login; Data is the signed-in user with its token and counters.
    /// </summary>
    public class LoginResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public UserModel Data { get; set; }
    }
}
