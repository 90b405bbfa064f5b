/*
 * Declares a view typed by its base to ForgotPasswordViewModel, with only an empty constructor.
 */
namespace RenmeTo.Views.ForgotPassword{
    using RenmeTo.ViewModels.ForgotPassword;
    using RenmeTo.Views.BaseViews;

    public class VerificationScreenXaml : BaseContentPage<ForgotPasswordViewModel>
    {
        public VerificationScreenXaml ()
        {
        }
    }
}
