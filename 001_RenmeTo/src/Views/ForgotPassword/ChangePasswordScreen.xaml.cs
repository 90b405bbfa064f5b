/*
 * A page class whose generic base page is typed to ForgotPasswordViewModel; its constructor is
 * empty.
 */
using RenmeTo.Views.BaseViews;
using RenmeTo.ViewModels.ForgotPassword;
using Xamarin.Forms;

namespace RenmeTo.Views.ForgotPassword
{
    public class ChangePasswordScreenXaml : BaseContentPage<ForgotPasswordViewModel>
    {
        public ChangePasswordScreenXaml ()
        {
        }
    }
}
