/*
 * Defines a page class typed by its base to PublicSignUpViewModel, adding only an empty
 * constructor.
 */
using RenmeTo.ViewModels.PublicSignUp;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.PublicSignUp
{
    public class PublicSignUpScreenXaml : BaseContentPage<PublicSignUpViewModel>
    {
        public PublicSignUpScreenXaml()
        {
        }
    }
}
