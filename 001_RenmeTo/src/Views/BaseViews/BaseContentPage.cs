using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;

namespace RenmeTo.Views.BaseViews
{
    /// <summary>
    /// Base of every screen: the page draws its own header, so the navigation bar is hidden; the
    /// title follows the view model's ScreenTitle and PageContent is the page's body.
    /// </summary>
    public class BaseContentPage<T> : ContentPage where T : BaseViewModel
    {
        public BaseContentPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            this.SetBinding(TitleProperty, nameof(BaseViewModel.ScreenTitle));
        }

        public T ViewModel => BindingContext as T;

        public View PageContent
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    /// <summary>
    /// A screen whose form stays visible above the keyboard; the phone moves the content itself.
    /// </summary>
    public class KeyboardUpAwareContentPage<T> : BaseContentPage<T> where T : BaseViewModel
    {
    }
}
