/*
 * Declares a page whose generic base class is specialized with ReferFriendViewModel, adding no
 * behavior itself.
 */
using RenmeTo.Views.BaseViews;
using RenmeTo.ViewModels.ReferFriend;
using DurianCode.PlacesSearchBar;
using Xamarin.Forms;

namespace RenmeTo.Views.ReferFriend
{
    public class VerificationReferFriendScreenXaml : BaseContentPage<ReferFriendViewModel>
    {
        /// <summary>
        /// Runs only the implicit base constructor.
        /// </summary>
        public VerificationReferFriendScreenXaml()
        {
        }
    }
}
