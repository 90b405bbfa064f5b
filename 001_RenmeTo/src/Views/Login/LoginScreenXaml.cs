/*
 * Declares a page class that adds nothing of its own, so all behavior comes from BaseContentPage
 * closed over LoginViewModel.
 */
namespace RenmeTo.Views.Login
{
    using DurianCode.PlacesSearchBar;
    // Third Party Classes
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    // My Classes
    using RenmeTo.Views.BaseViews;
    // My ViewModels
    using RenmeTo.ViewModels.Login;

    public class LoginScreenXaml : BaseContentPage<LoginViewModel>
    {
        /// <summary>
        /// The empty body means construction runs only the base class's parameterless constructor.
        /// </summary>
        public LoginScreenXaml()
        {
        }
    }
}
