namespace RenmeTo.Models.ForgotPassword
{
    /// <summary>
    /// Reply to a password change; Message is shown when Result is false.
    /// </summary>
    public class UpdatePasswordResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
