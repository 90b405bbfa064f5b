/*
 * Popup menu page whose constructor, on iOS only, sizes a spacer by OS version and, from iOS 11,
 * turns on safe-area padding.
 */
using Plugin.DeviceInfo;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RenmeTo.SubViews
{
    public partial class MenuView : PopupPage
    {
        public MenuView()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == Device.iOS)
            {
                // iOS versions before 11 have no safe area, so the spacer alone gives the height,
                // 70 units.
                if (CrossDeviceInfo.Current.VersionNumber < Version.Parse("11.0"))
                {
                    SpacingView.HeightRequest = Device.RuntimePlatform == Device.iOS ? 70 : 50;
                }
                else
                {
                    SpacingView.HeightRequest = 50;
                    // The safe-area padding now adds the inset, so a 50-unit spacer suffices.
                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
                }
            }
        }
    }
}
