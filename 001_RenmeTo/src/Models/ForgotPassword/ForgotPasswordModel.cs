namespace RenmeTo.Models.ForgotPassword
{
    /// <summary>
    /// Request body asking for a password reset code by mail, or, with VerificationCode, checking
    /// the code; UserTypeID is the wire user type (1 agent, 2 lender, 3 other).
    /// </summary>
    public class ForgotPasswordModel
    {
        public ForgotPasswordModel()
        {
        }

        public string Email { get; set; }
        public int UserTypeID { get; set; }
        public string VerificationCode { get; set; }
    }
}
