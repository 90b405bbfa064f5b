/*
 * Declares a page typed to MyFavoritesViewModel through BaseContentPage, adding no members of its
 * own.
 */
using RenmeTo.ViewModels.MyFavorites;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;

namespace RenmeTo.Views.MyFavorites
{
    public class MyFavoritesScreenXaml : BaseContentPage<MyFavoritesViewModel>
    {
        #region Constructors

        /// <summary>
        /// The body is empty, so creating the page runs only the base class's parameterless
        /// constructor.
        /// </summary>
        public MyFavoritesScreenXaml()
        {
        }

        #endregion
    }
}
