using RenmeTo.Models.Users;

namespace RenmeTo.Models.Agent
{
    /// <summary>
    /// Reply to a lookup (Data is the user found) or to a connect or disconnect (only Result and
    /// Message are read).
    /// </summary>
    public class LenderConnectionResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public UserModel Data { get; set; }
    }
}
