/*
 * Typed page base whose ViewModel is read as a SignUpViewModel.
 */
using RenmeTo.ViewModels.SignUp;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.SignUp
{
    public class SocialNetworksScreenXaml : BaseContentPage<SignUpViewModel>
    {
    }
}
