/*
 * Closes the generic base content page over the home view model.
 */
using RenmeTo.ViewModels.Home;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Home
{
    public class HomeScreenXaml : BaseContentPage<HomeViewModel> { }
}
