/*
 * Opens three agent tour screens from the shared base view model: nearby public tours, the
 * signed-in user's own tours, and the add-tour form. Each entry point checks the network first,
 * shows the progress popup, calls one TourServices method, builds a view model from the reply and
 * pushes the page without animation. ClosePopup is awaited on every path after ShowAlert,
 * including the catch blocks, which swallow any exception. The methods are async void, so callers
 * cannot await them or observe their failures.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using RenmeTo.Helpers;
using RenmeTo.Models.Agent;
using RenmeTo.Services.Tours;
using RenmeTo.ViewModels.Agent;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.VirtualTours;
using RenmeTo.Views.Agent.AddTours;
using RenmeTo.Views.Agent.MyTours;
using RenmeTo.Views.Agent.PublicTours;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace RenmeTo.ViewModels.BaseViewModels
{
    public partial class BaseViewModel : BaseNotify
    {
        #region Popups



        /// <summary>
        /// Builds the public tours map around the device position: each returned tour becomes a
        /// CustomPin and the raw list is kept for the results view.
        /// </summary>
        public async void OpenFindToursPopup()
        {
            try
            {
                // The offline check runs before ShowAlert, so this early return has no progress
                // popup to close.
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }


                ProgressViewModel.ShowAlert("");

                var position = await App.GetCurrentLocation();

                // A position of exactly 0,0 is treated as no location fix, so a real point at that
                // coordinate would also be rejected.
                if (position.Latitude == 0 && position.Longitude == 0)
                {
                    await ClosePopup();
                    AlertPopupViewModel.Alert(Keys.CheckLocationMsg, Keys.OkCapsText, TextAlignment.Center);
                    return;

                }

                // Coordinates are sent as strings with a point as the decimal separator, as they come back.
                var input = new ListNearByToursInputModel()
                {
                    Latitude = position.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    Longitude = position.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)
                };

                // The reply has three outcomes: Result true opens the screen with pins, Result
                // false with RecordCount of 0 or more opens it without pins, and a negative
                // RecordCount shows the server message.
                var result = await TourServices.ListNearByToursService(input);

                if (result != null)
                {
                    if (result.Result)
                    {

                        var model = new VirtualToursViewModel
                        {
                            ScreenTitle = Keys.titlePublicTours,
                            Location = position
                        };


                        // Pins and the tour list are only filled when Data has items; otherwise
                        // the view model keeps whatever lists it was created with.
                        if (result.Data != null && result.Data.Count > 0)
                        {
                            var pins = new ObservableCollection<Models.Common.CustomPin>();
                            // All is used as a loop here: the lambda always returns true, so every
                            // tour is visited.
                            result.Data.All(m =>
                            {
                                // Coordinates are parsed with the invariant culture, so "51.5"
                                // gives 51.5 on any device locale; text that is not a number
                                // throws FormatException, which the catch below turns into a
                                // silent close.
                                pins.Add(new Models.Common.CustomPin
                                {
                                    Pin = new Pin
                                    {
                                        Type = PinType.Place,
                                        Position = new Position(double.Parse(m.Latitude, System.Globalization.CultureInfo.InvariantCulture), double.Parse(m.Longitude, System.Globalization.CultureInfo.InvariantCulture)),
                                        Label = m.AgentName,
                                        Address = m.Address
                                    },
                                    UserId = m.UserID,
                                    Url = "http://xamarin.com/about/",
                                    Id = m.TourId,
                                    PinImage = string.Empty,
                                    Price = "$" + Utility.ToSimpleK(m.Price)
                                });
                                return true;
                            });

                            model.CustomPinsList = pins;
                            model.VirtualToursList = result.Data;
                        }


                        // When Data was empty, this counts the list the view model was created
                        // with.
                        model.FoundTours = model.VirtualToursList.Count();


                        var view = new PublicToursScreen
                        {
                            BindingContext = model
                        };


                        await App.Current.MainPage.Navigation.PushAsync(view, false);
                        await ClosePopup();

                    }
                    else if (result.RecordCount >= 0)
                    {
                        // This branch builds the screen from the list alone and sets no
                        // CustomPinsList, so the map has no pins.
                        var model = new VirtualToursViewModel
                        {
                            ScreenTitle = Keys.titlePublicTours,
                            Location = position
                        };

                        if (result.Data != null && result.Data.Count > 0)
                        {
                            model.VirtualToursList = result.Data;
                        }

                        model.FoundTours = model.VirtualToursList.Count();

                        var view = new PublicToursScreen
                        {
                            BindingContext = model
                        };

                        await App.Current.MainPage.Navigation.PushAsync(view, false);
                        await ClosePopup();

                    }
                    else
                    {
                        // Close the progress popup first so the alert is not shown underneath it.
                        await ClosePopup();
                        AlertPopupViewModel.Alert(result.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else //null
                {
                    // A null reply closes the progress popup and shows no message.
                    await ClosePopup();
                }


            }
            catch (Exception ex)
            {
                // Any exception, including a failed parse or navigation, is swallowed after
                // closing the popup.
                await ClosePopup();
            }
        }

        /// <summary>
        /// Loads the signed-in user's tours, adjusts each tour's display fields, and pushes the My
        /// Tours screen.
        /// </summary>
        public async void Open_MyToursScreen()
        {
            try
            {
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }


                ProgressViewModel.ShowAlert("");

                // UserID comes from stored settings, so the request reflects whoever is currently
                // saved there.
                var input = new ListToursByUserInputModel
                {
                    UserID = RenmeTo.Helpers.Settings.UserId,
                    Mode = 1
                };


                var result = await TourServices.ListToursByUserIdService(input);

                if (result != null)
                {
                    if (result.Result)
                    {
                        var model = new MyToursViewModel();
                        var view = new MyToursScreen();

                        model.ScreenTitle = Keys.titleMyTours;

                        if (result.Data != null && result.Data.Count > 0)
                        {
                            foreach (var tour in result.Data)
                            {

                                // The test reads FavoriteImage but writes FeaturedImagePath,
                                // setting it to the "add_video" image name only when FavoriteImage
                                // is empty; a non-empty value leaves FeaturedImagePath as the
                                // service returned it.
                                if (string.IsNullOrEmpty(tour.FavoriteImage))
                                {
                                    tour.FeaturedImagePath = "add_video";
                                }

                                // IsURLVisible is set on every tour, true only when BrandedVideo
                                // has text.
                                if (string.IsNullOrEmpty(tour.BrandedVideo))
                                {
                                    tour.IsURLVisible = false;
                                }
                                else
                                {
                                    tour.IsURLVisible = true;
                                }

                            }

                            // The adjusted items are the same objects assigned here, so the edits
                            // above show up in MyToursList.
                            model.MyToursList = result.Data;
                        }

                        view.BindingContext = model;
                        await App.Current.MainPage.Navigation.PushAsync(view, false);
                        await ClosePopup();
                    }
                    else if (result.RecordCount >= 0)
                    {

                        var model = new MyToursViewModel();
                        var view = new MyToursScreen();

                        model.ScreenTitle = Keys.titleMyTours;

                        // This branch checks GetRecords, not null, before reading Data.Count, and
                        // does not apply the per-tour display adjustments from the success branch.
                        if (result.GetRecords && result.Data.Count > 0)
                        {
                            model.MyToursList = result.Data;
                        }

                        view.BindingContext = model;
                        await App.Current.MainPage.Navigation.PushAsync(view, false);
                        await ClosePopup();
                    }
                    else
                    {
                        await ClosePopup();
                        // A negative RecordCount on a failed reply shows the server message
                        // upper-cased.
                        AlertPopupViewModel.Alert(result.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await ClosePopup();
                }

            }
            catch (Exception e)
            {
                await ClosePopup();
            }
        }

        /// <summary>
        /// Fetches the option list for tours and opens the add-tour form with it; unlike the other
        /// two methods, a reply with Result false always shows the message, whatever its
        /// RecordCount.
        /// </summary>
        public async void Open_AddToursScreen()
        {
            try
            {
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }


                ProgressViewModel.ShowAlert("");
                // Keys.ToursTitle selects which sub-options the service returns.
                var result = await TourServices.ListSubOptionsAsync(Keys.ToursTitle); //title is tours
                if (result != null)
                {
                    if (result.Result)
                    {

                        var model = new AddToursViewModel();

                        model.ScreenTitle = Keys.titleAddTours;

                        if (result.Data != null && result.Data.Count > 0)
                        {
                            foreach (var data in result.Data)
                            {
                                // Every item's SubOption is overwritten with the drop-down icon
                                // name, discarding the value the service sent.
                                data.SubOption = "area_code"; //drop down icon
                            }
                        }

                        // InitData is assigned even when Data is null or empty, so the form must
                        // cope with both.
                        model.InitData = result.Data;

                        var view = new AddToursScreen
                        {
                            BindingContext = model
                        };


                        // The page is pushed before the popup closes, so the progress popup stays
                        // up until navigation completes.
                        await App.Current.MainPage.Navigation.PushAsync(view, false); //push AddTours Screen
                        await ClosePopup();
                    }
                    else 
                    {
                        await ClosePopup(); 
                        AlertPopupViewModel.Alert(result.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await ClosePopup();
                }

            }
            catch (Exception e)
            {
                await ClosePopup();
            }
        }

        #endregion


    }
}
