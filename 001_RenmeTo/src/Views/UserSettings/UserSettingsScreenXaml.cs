/*
 * Fixes the generic base page to UserSettingsViewModel, giving pages a non-generic type to derive
 * from.
 */
using System.Runtime.CompilerServices;
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.ViewModels.UserSettings;
using RenmeTo.Views.BaseViews;
using Plugin.Share;
using PushNotification.Plugin;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace RenmeTo.Views.UserSettings
{
    public class UserSettingsScreenXaml:BaseContentPage<UserSettingsViewModel>
    {
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public UserSettingsScreenXaml()
        {
        }
    }
}
