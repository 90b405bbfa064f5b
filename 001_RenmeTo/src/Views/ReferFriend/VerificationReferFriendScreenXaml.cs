using RenmeTo.Controls;
using RenmeTo.Utils;
using RenmeTo.Views.BaseViews;
using RenmeTo.ViewModels.ReferFriend;
using DurianCode.PlacesSearchBar;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using RenmeTo.Views.Popups;
using Rg.Plugins.Popup.Events;

namespace RenmeTo.Views.ReferFriend
{
    /// <summary>
    /// Page with no behaviour of its own; all state and logic come from ReferFriendViewModel
    /// through BaseContentPage.
    /// </summary>
    public class VerificationReferFriendScreenXaml : BaseContentPage<ReferFriendViewModel>
    {
        /// <summary>
        /// Empty constructor; any setup is left to BaseContentPage.
        /// </summary>
        public VerificationReferFriendScreenXaml()
        {
        }
    }
}
