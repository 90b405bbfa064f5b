namespace RenmeTo.Models.ForgotPassword
{
    /// <summary>
    /// Request body setting a new password with the mailed verification code; UserTypeID is the
    /// wire user type.
    /// </summary>
    public class UpdatePasswordInputModel
    {
        public UpdatePasswordInputModel()
        {
        }

        public string Email { get; set; }
        public int UserTypeID { get; set; }
        public string VerificationCode { get; set; }
        public string Password { get; set; }
    }
}
