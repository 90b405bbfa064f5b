/*
 * Defines a page built on BaseContentPage, typed to PublicProfileViewModel.
 */
using RenmeTo.ViewModels.PublicProfile;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.PublicProfile
{
    public class PublicProfileScreenXaml : BaseContentPage<PublicProfileViewModel>
    {
        /// <summary>
        /// Empty body, so only the base class constructor runs.
        /// </summary>
        public PublicProfileScreenXaml()
        {
        }
    }
}
