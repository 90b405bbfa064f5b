/*
 * Defines a page bound to ReferFriendViewModel through the generic BaseContentPage base.
 */
using RenmeTo.ViewModels.ReferFriend;
using RenmeTo.Views.BaseViews;


namespace RenmeTo.Views.ReferFriend
{
    public class ReferFriendScreenXaml : BaseContentPage<ReferFriendViewModel>
    {
        /// <summary>
        /// Adds no setup; only the base constructor's work runs.
        /// </summary>
        public ReferFriendScreenXaml()
        {
        }
    }
}
