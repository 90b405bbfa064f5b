namespace RenmeTo.Models.ForgotPassword
{
    /// <summary>
    /// Reply to a reset code request; Message is shown when Result is false.
    /// </summary>
    public class ForgotPasswordResultmodel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
