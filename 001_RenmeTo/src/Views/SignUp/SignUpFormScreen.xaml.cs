/*
 * Declares a sign-up page whose generic base page is bound to SignUpViewModel; it adds no setup of
 * its own.
 */
using RenmeTo.Views.BaseViews;
using RenmeTo.ViewModels.SignUp;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.SignUp
{
    public class SignUpFormScreenXaml : BaseContentPage<SignUpViewModel>
    {
        public SignUpFormScreenXaml()
        {
        }
    }
}
