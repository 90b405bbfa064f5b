/*
 * Navigation helpers on the shared view-model base. Each one builds a view model, binds it to a
 * new page and pushes that page onto the main page's navigation stack without animation. Property
 * actions works from a tour the caller already has. Appointments and favourites first check for a
 * logged-in user and a reachable network, then show a progress loader and call a service. They
 * then open their list screen, empty or not, or show the service's message. These methods are
 * async void, so callers cannot await them or observe their exceptions.
 */
using System;
using System.Linq;
using RenmeTo.Helpers;
using RenmeTo.Services.Tours;
using RenmeTo.ViewModels.Appointments;
using RenmeTo.ViewModels.MyFavorites;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.PropertyActions;
using RenmeTo.Views.Appointments;
using RenmeTo.Views.MyFavorites;
using RenmeTo.Views.PropertyActions;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace RenmeTo.ViewModels.BaseViewModels {
    public partial class BaseViewModel : BaseNotify {

        /// <summary>
        /// Lender and agent users get no property actions screen, so this returns before anything
        /// is closed or pushed; for other users, any popup is closed before the screen opens.
        /// </summary>
        public async void Open_PropertyActionsScreen(ToursModel virtualTourModel) {
            try {
                if (App.UserType == Keys.userTypeLender || App.UserType == Keys.userTypeAgent) {
                    return;
                }

                // Close Loader Popup
                await ClosePopup();

                var propertyActionsVM = new PropertyActionsViewModel {
                    ScreenTitle = Keys.titlePropertyActions,
                    VirtualTourId = virtualTourModel.TourId
                };

                // A mobile number that is null, empty or only whitespace falls back to the agent's
                // number; for example, Mobile "  " trims to empty, so AgentMobile is used.
                if (virtualTourModel.Mobile != null && virtualTourModel.Mobile.Trim() != string.Empty) {
                    propertyActionsVM.Mobile = virtualTourModel.Mobile;
                }
                else {
                    propertyActionsVM.Mobile = virtualTourModel.AgentMobile;
                }

                propertyActionsVM.toursModel = virtualTourModel;

                // The "red_star" image marks a tour that is already a favourite, so the button
                // offers removal instead of adding; the newline splits the label over two lines.
                if (propertyActionsVM.toursModel.FavoriteImage == "red_star") {
                    propertyActionsVM.AddToFavText = "REMOVE FROM\nFAVORITES";
                }
                else {
                    propertyActionsVM.AddToFavText = "ADD TO\nFAVORITES";
                }

                var propertyActionsScreen = new PropertyActionsScreen();
                propertyActionsScreen.BindingContext = propertyActionsVM;
                // The page is pushed with animation turned off, as on the other screens here.
                await App.Current.MainPage.Navigation.PushAsync(propertyActionsScreen, false);
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// The order is login check, network check, loader, service call, then navigation or an
        /// alert; returns before the loader is shown need no ClosePopup.
        /// </summary>
        public async void Open_AppointmentsScreen() {
            try {
                if (string.IsNullOrEmpty(Settings.UserId)) {
                    Open_RequiredLoginPopup();
                    return;
                }
                if (!App.IsNetworkRechable) {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                // From here on, every exit path, including the catch, calls ClosePopup so the
                // loader does not stay open.
                ProgressViewModel.ShowAlert("");
                var vm = new ListUpcomingPastAppointmentsInputModel();
                // Agents query by AgentID with Mode 3 and a null UserID; every other user queries
                // by UserID with Mode 1 and a null AgentID.
                if (App.UserType == Keys.userTypeAgent) {
                    vm.AgentID = Settings.UserId;
                    vm.UserID = null;
                    vm.Mode = 3;
                }
                else {
                    vm.AgentID = null;
                    vm.UserID = Settings.UserId;
                    vm.Mode = 1;
                }
                
                var item = await AppointmentsService.ListUpcomingPastAppointmentsService(vm);
                if (item != null) {
                    if (item.Result) {
                        var myappointmentsVM = new AppointmentsViewModel();
                        var toursListPage = new AppointmentsScreen();
                        myappointmentsVM.ScreenTitle = Keys.titleAppointments;
                        if (item.Data != null && item.Data.Count > 0) {
                            myappointmentsVM.AppointmentList = item.Data;
                            // Only Mode 1 lists, meaning non-agent users, mark each appointment as
                            // editable; All with a lambda that always returns true visits every
                            // element, so it works as a for-each.
                            if (vm.Mode == 1) {
                                myappointmentsVM.AppointmentList.All(a => {
                                    a.isEditable = true;
                                    return true;
                                });
                            }
                        }
                        int appointmentsCount = myappointmentsVM.AppointmentList.Count;
                        // The count is written both to Settings and to the view model; for
                        // example, three returned appointments set both values to 3.
                        Settings.TotalAppointments = appointmentsCount;
                        myappointmentsVM.AppointmentCount = appointmentsCount;
                        toursListPage.BindingContext = myappointmentsVM;
                        await App.Current.MainPage.Navigation.PushAsync(toursListPage, false);
                        // The loader is closed only after the push, so it stays up while the page
                        // is being built and shown.
                        await ClosePopup();
                    }
                    else {
                        // A failed result still opens the screen when RecordCount is zero or more
                        // (for example 0 gives an empty list); only a negative RecordCount shows
                        // the service message, upper-cased.
                        if (item.RecordCount >= 0) {
                            // Results Not Found
                            var myappointmentsVM = new AppointmentsViewModel();
                            var toursListPage = new AppointmentsScreen();
                            myappointmentsVM.ScreenTitle = Keys.titleAppointments;
                            // Unlike the success branch, this branch also requires GetRecords
                            // before copying Data.
                            if (item.GetRecords && item.Data.Count > 0) {
                                myappointmentsVM.AppointmentList = item.Data;
                                if (vm.Mode == 1) {
                                    myappointmentsVM.AppointmentList.All(a => {
                                        a.isEditable = true;
                                        return true;
                                    });
                                }
                            }
                            toursListPage.BindingContext = myappointmentsVM;
                            await App.Current.MainPage.Navigation.PushAsync(toursListPage, false);
                            await ClosePopup();
                        }
                        else {
                            // The loader is closed before the alert is shown, so the two popups do
                            // not overlap.
                            await ClosePopup();
                            AlertPopupViewModel.Alert(item.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        }
                    }
                    item = null;
                }
                else {
                    await ClosePopup();
                }
                vm = null;
            }
            catch (Exception ex) {
                // Any exception during the flow ends it with the loader closed and no screen
                // pushed.
                await ClosePopup();
            }
        }

        /// <summary>
        /// Same flow as Open_AppointmentsScreen: login check, offline alert, loader, then a screen
        /// even when nothing was found.
        /// </summary>
        public async void Open_FavoritesPopup() {
            try {
                if (string.IsNullOrEmpty(Settings.UserId)) {
                    Open_RequiredLoginPopup();
                    return;
                }

                if (!App.IsNetworkRechable) {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // The favourites request sends the current user id with Mode 2; the response is
                // handled with the same Result, RecordCount and GetRecords rules as appointments.
                ProgressViewModel.ShowAlert("");

                // List Favorites
                var item = await TourServices.FavouriteToursService(new FavoriteTourInputModel() {
                    UserID = Settings.UserId,
                    Mode = 2
                });

                if (item != null) {
                    // Both the success branch and the fallback require GetRecords and a non-empty
                    // Data before the list is filled; otherwise the screen opens with whatever
                    // list the new view model starts with.
                    if (item.Result) {
                        var vm = new MyFavoritesViewModel();
                        vm.ScreenTitle = Keys.titleMyFavorites;

                        // Take all the tours into FavoriteToursList
                        if (item.GetRecords && item.Data.Count > 0) {
                            vm.FavoriteToursList = item.Data;
                            //Set Favorite Image
                            vm.FavoriteToursList.All(tour => {
                                // Everything returned by this favourites query is already a
                                // favourite, so each tour gets the "red_star" image that
                                // Open_PropertyActionsScreen reads to offer "REMOVE FROM
                                // FAVORITES".
                                tour.FavoriteImage = "red_star";
                                return true;
                            });
                        }

                        var myFavoritesPage = new MyFavoritesScreen();
                        myFavoritesPage.BindingContext = vm;
                        await App.Current.MainPage.Navigation.PushAsync(myFavoritesPage, false);
                        await ClosePopup();
                    }
                    else {
                        // A negative RecordCount is the only case here that shows an alert instead
                        // of the favourites screen.
                        if (item.RecordCount >= 0) {
                            var vm = new MyFavoritesViewModel();
                            vm.ScreenTitle = Keys.titleMyFavorites;
                            if (item.GetRecords && item.Data.Count > 0) {
                                vm.FavoriteToursList = item.Data;
                                //Set Favorite Image
                                vm.FavoriteToursList.All(tour => {
                                    tour.FavoriteImage = "red_star";
                                    return true;
                                });
                            }
                            var myFavoritesPage = new MyFavoritesScreen();
                            myFavoritesPage.BindingContext = vm;
                            await App.Current.MainPage.Navigation.PushAsync(myFavoritesPage, false);
                            await ClosePopup();
                        }
                        else {
                            await ClosePopup();
                            // The service message is upper-cased to match the other alerts in this
                            // file.
                            AlertPopupViewModel.Alert(item.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        }
                    }
                    item = null;
                }
                else {
                    await ClosePopup();
                }
            }
            catch (Exception ex) {
                // On any exception the loader is closed and no page is pushed.
                await ClosePopup();
            }
        }
    }
}
