/*
 * Drives a tour listing screen whose view model is a VirtualToursViewModel taken from
 * BindingContext. The constructor sets up colours, platform sizes and two handlers. OnAppearing
 * and OnDisappearing attach and detach the map refresh handler and pick controls by user type.
 * Static delegates let other code toggle a tour's star icon, push new map pins or report a moved
 * map region, which resets the view model's input and refreshes it.
 */
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using RenmeTo.Views.Login;
using Plugin.Connectivity;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.VirtualTours
{
    public partial class VirtualToursScreen : VirtualToursScreenXaml
    {
        /// <summary>
        /// Assigned with = in the constructor, so the latest screen built replaces any earlier
        /// handler.
        /// </summary>
        public static EventHandler<string> VirtualToursListViewChangedEvent;
        public static EventHandler<ObservableCollection<CustomPin>> RefreshMapEvent;
        public ObservableCollection<ToursModel> TempVirtualToursList { get; set; }
        /// <summary>
        /// Kept in a field so the same delegate instance can be removed from RefreshMapEvent later.
        /// </summary>
        private EventHandler<ObservableCollection<CustomPin>> refreshMapHandler;

        public VirtualToursScreen()
        {
            InitializeComponent();
            SearchResultView.BackgroundColor = Color.FromRgba(128, 128, 128, 80);
            LodingView.BackgroundColor = Color.FromRgba(128, 128, 128, 90);
            // The layout bounds height must match HeightRequest: 60 on Android, 30 elsewhere.
            if (Device.RuntimePlatform == Device.Android)
            {
                LodingView.HeightRequest = 60;
                AbsoluteLayout.SetLayoutBounds(LodingView, new Rectangle(0, 0, 1, 60));
            }
            else
            {
                LodingView.HeightRequest = 30;
                AbsoluteLayout.SetLayoutBounds(LodingView, new Rectangle(0, 0, 1, 30));
            }

            // LinksView shows only when Settings.UserId equals string.Empty.
            if (Settings.UserId == string.Empty)
                LinksView.IsVisible = true;
            else
                LinksView.IsVisible = false;

            // Attached to the static event only while this screen is showing.
            refreshMapHandler = (s, e) =>
            {
                // Wraps the pushed pins in a new collection rather than reusing the sender's
                // instance.
                mapView.CustomPins = new ObservableCollection<CustomPin>(e);
            };

            VirtualToursListViewChangedEvent = (s, e) =>
            {
                try
                {
                    var viewModelResult = ((ViewModels.VirtualTours.VirtualToursViewModel)BindingContext);
                    TempVirtualToursList = viewModelResult.VirtualToursList;
                    if (!string.IsNullOrEmpty(e))
                    {
                        foreach (var item in TempVirtualToursList)
                        {
                            // Every tour whose id matches is toggled, so "gray_star" becomes
                            // "red_star" and any other value becomes "gray_star". An empty or null
                            // id skips this and only rebinds.
                            if (item.TourId == e)
                            {
                                if (item.FavoriteImage == "gray_star")
                                    item.FavoriteImage = "red_star";
                                else
                                    item.FavoriteImage = "gray_star";
                            }
                        }
                    }
                    // Clearing ItemsSource first makes the ListView rebind even though the same
                    // collection instance is assigned back.
                    VirtualToursListView.ItemsSource = null;
                    VirtualToursListView.ItemsSource = TempVirtualToursList;
                }
                catch (Exception)
                {
                }
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Detaching here stops pin updates reaching this screen while it is hidden.
            RefreshMapEvent -= refreshMapHandler;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Removing before adding keeps one subscription across repeated appearances. Removing
            // a handler that is not attached does nothing.
            RefreshMapEvent -= refreshMapHandler;
            RefreshMapEvent += refreshMapHandler;

            // Lender and agent users each get only their own tab, with refine and agent search
            // hidden. Any other type gets the user tab and both buttons.
            if (Keys.userTypeLender == App.UserType)
            {
                btnRefineSearch.IsVisible = false;
                btnFindAnAgent.IsVisible = false;
                UserTab.IsVisible = false;
                LenderTab.IsVisible = true;
                AgentTab.IsVisible = false;
                App.IsLenderFooterNavigationbarActive = true;
            }
            else if (Keys.userTypeAgent == App.UserType)
            {
                btnRefineSearch.IsVisible = false;
                btnFindAnAgent.IsVisible = false;
                UserTab.IsVisible = false;
                LenderTab.IsVisible = false;
                AgentTab.IsVisible = true;
                App.IsAgentFooterNavigationbarActive = true;
            }
            else
            {
                btnRefineSearch.IsVisible = true;
                btnFindAnAgent.IsVisible = true;
                UserTab.IsVisible = true;
                LenderTab.IsVisible = false;
                AgentTab.IsVisible = false;
                App.IsFooterNavigationbarActive = true;
            }

            // Reassigned on each appearance. Each moved region replaces ToursInputModel and
            // triggers Refresh_VirtualTours(false).
            CustomMap.VisibleRegionPositionChangedEvent = (s, e) =>
            {
                ((ViewModels.VirtualTours.VirtualToursViewModel)BindingContext).ToursInputModel = e;
                ((ViewModels.VirtualTours.VirtualToursViewModel)BindingContext).Refresh_VirtualTours(false);
            };
        }
    }
}
