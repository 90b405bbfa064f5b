/*
 * Lets the user search for an address with a places autocomplete search bar, then turns the chosen
 * prediction into an AddressModel. Typing shows a spinner and hides the results list, and when
 * predictions arrive the spinner stops and the list reappears if it has entries. Selecting a
 * prediction fetches the full place, reads the address components from its raw JSON into the
 * addressModel field, closes the popup and raises the static SelectAddressEvent with that model.
 * Tapping calls Handle_Tapped, which closes the popup without selecting anything.
 */
using System;
using System.Linq;
using RenmeTo.Models.Common;
using RenmeTo.ViewModels.BaseViewModels;
using DurianCode.PlacesSearchBar;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace RenmeTo.Popups
{
    public partial class AutoCompleteLocationPopup : PopupPage
    {
        /// <summary>
        /// Static, so subscribers attach to the type rather than to one popup, and each successful
        /// selection invokes it with the filled model.
        /// </summary>
        public static EventHandler<AddressModel> SelectAddressEvent;
        string GooglePlacesApiKey = "YOUR_GOOGLE_PLACES_API_KEY";
        /// <summary>
        /// One model per popup instance; a later selection overwrites its fields, and any field the
        /// new place lacks keeps its earlier value.
        /// </summary>
        AddressModel addressModel = new AddressModel();

        public AutoCompleteLocationPopup()
        {
            InitializeComponent();

            // Only on Android does the search bar get an explicit height of 50.
            Device.OnPlatform(Android: () =>
            {
                search_bar.HeightRequest = 50;
            });

            search_bar.Focus();

            search_bar.ApiKey = GooglePlacesApiKey;
			search_bar.Type = PlaceType.Address;
			search_bar.PlacesRetrieved += Search_Bar_PlacesRetrieved;
			search_bar.TextChanged += Search_Bar_TextChanged;
			// With a minimum of 1, a search can start from the first typed character.
			search_bar.MinimumSearchText = 1;

			results_list.ItemSelected += Results_List_ItemSelected;

		}

		async void Handle_Tapped(object sender, EventArgs e) {
            await BaseViewModel.ClosePopup(false);
        }

        public void setFocus()
        {
            search_bar.Focus();
            bool s = search_bar.IsFocused;
        }

        void Search_Bar_PlacesRetrieved(object sender, AutoCompleteResult result) {
            // The result is assigned before the count check, so an empty result still replaces the
            // old list, which then stays hidden.
            results_list.ItemsSource = result.AutoCompletePlaces; 
            spinner.IsRunning = false;
            spinner.IsVisible = false;

            if(result.AutoCompletePlaces != null && result.AutoCompletePlaces.Count > 0) {
                results_list.IsVisible = true;
            }

        }

        /// <summary>
        /// Non-empty text means a search is pending, so the list is hidden until
        /// Search_Bar_PlacesRetrieved shows it again.
        /// </summary>
        void Search_Bar_TextChanged(object sender, TextChangedEventArgs e) {
            if(!string.IsNullOrEmpty(e.NewTextValue)) {
                results_list.IsVisible = false;
                spinner.IsVisible = true;
                spinner.IsRunning = true;
            } else {
                results_list.IsVisible = true;
                spinner.IsRunning = false;
                spinner.IsVisible = false;               
            }
		}

        async void Results_List_ItemSelected(object sender, SelectedItemChangedEventArgs e) {
            // Clearing the selection below raises ItemSelected again with null, which this check
            // ignores, and it lets the same row be picked again.
            if (e.SelectedItem != null) {
                AutoCompletePrediction p = (AutoCompletePrediction)e.SelectedItem;

                //deselect the item list
                results_list.SelectedItem = null;

                var place = await Places.GetPlace(p.Place_ID, GooglePlacesApiKey);
                
                if (place != null) {
                    GetAddressResponseModel response = JsonConvert.DeserializeObject<GetAddressResponseModel>(place.Raw);
                    if (response != null) {
                        // Any status other than "OK" leaves the popup open and raises no event.
                        if (response.status == "OK") {
                            addressModel.Address = response.result.formatted_address;
                            // Only each component's first type is compared, so a component typed
                            // ["route", …] sets StreetName and its other types are ignored.
                            foreach (AddressComponent addressComponent in response.result.address_components) {
                                if (addressComponent.types.Count > 0) {
                                    if (addressComponent.types[0] == "street_number")
                                        addressModel.StreetNumber = addressComponent.long_name;
                                    if (addressComponent.types[0] == "route")
                                        addressModel.StreetName = addressComponent.long_name;
                                    if (addressComponent.types[0] == "administrative_area_level_1")
                                        addressModel.State = addressComponent.long_name;
                                    // City from administrative_area_level_2 is only a fallback,
                                    // because the locality pass below runs later and overwrites
                                    // it.
                                    if (addressComponent.types[0] == "administrative_area_level_2")
                                        addressModel.City = addressComponent.long_name;
                                    if (addressComponent.types[0] == "postal_code")
                                        addressModel.ZipCode = addressComponent.long_name;
                                }
                            }

                            // The lambda always returns true, so All visits every component.
                            response.result.address_components.All(address =>
                            {
                                if (address.types.Count > 0)
                                {
                                    if (address.types[0] == "locality")
                                        addressModel.City = address.long_name;
                                }
                                return true;
                            });
                            
                            addressModel.Latitude = place.Latitude;
                            addressModel.Longitude = place.Longitude;

                            // The popup closes before the event is raised, so handlers run after
                            // it is dismissed.
                            await BaseViewModel.ClosePopup(false);
                            SelectAddressEvent.Invoke(this, addressModel);
                        }
                    }
                }
            }
        }
    }
}
