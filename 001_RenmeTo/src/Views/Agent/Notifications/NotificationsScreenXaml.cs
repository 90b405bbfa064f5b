/*
 * Declares a page class bound to NotificationsViewModel through its generic base page, adding no
 * behavior of its own.
 */
using Xamarin.Forms;
using RenmeTo.ViewModels.Agent;
using FFImageLoading.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.Agent.Notifications
{
    public class NotificationsScreenXaml : BaseContentPage<NotificationsViewModel>
    {
        /// <summary>
        /// The body is empty, so construction only runs the base page's parameterless constructor.
        /// </summary>
        public NotificationsScreenXaml()
        {
        }
    }
}
