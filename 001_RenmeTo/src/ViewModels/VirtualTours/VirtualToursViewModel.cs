/*
 * Backs a screen that finds property tours near the device and shows them as map pins or as a
 * list, with a price and property type filter. Refresh_VirtualTours reads the device position and
 * calls the tour service, with or without the filter. For signed-in users of type "3" it also
 * marks favourites, then fills VirtualToursList and CustomPinsList and hands the pins to the map
 * through VirtualToursScreen.RefreshMapEvent. The tab commands switch the visible view and the map
 * type and record the tab in CurrntTab, which RefineSearch_Click reads when it closes the filter
 * panel. Setting IsPinClicked to true after SelectedPinId opens a call-or-text popup, or a list of
 * agents when several pins share one spot; other commands call or text an agent, toggle
 * favourites, preview a video, share a tour and open sign-up screens.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using RenmeTo.Models.Common;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.Helpers;
using RenmeTo.Popup;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Views.VirtualTours;
using RenmeTo.Views.PreviewVideo;
using RenmeTo.Services.Multimedia;
using RenmeTo.CustomControls;
using Plugin.Share;
using System.Net.Http;
using RenmeTo.ViewModels.SignUpDetail;
using RenmeTo.Services.Tours;
using RenmeTo.Popups;
using RenmeTo.Views.SignUpDetail;
using System.Text.RegularExpressions;
using Plugin.Messaging;

namespace RenmeTo.ViewModels.VirtualTours
{
    #region Model

    /// <summary>
    /// Every bindable property below stores its value and then calls SetPropertyChanged with its
    /// own name, so the view is told of each set, even when the new value equals the old one.
    /// </summary>
    public class VirtualToursViewModel : BaseViewModel
    {
        #region Defintion

        /// <summary>
        /// The initializer does not run the SearchDistance setter, so SearchDistanceString stays
        /// null until SearchDistance is assigned once.
        /// </summary>
        int _SearchDistance { get; set; } = 200;
        /// <summary>
        /// The starting button colours and IsMapViewVisible match what FindProperty("map") sets, so
        /// the screen opens in the map tab state.
        /// </summary>
        Color _MapButtonBackground { get; set; } = Color.FromHex(Keys.Color4);
        Color _MapButtonForeground { get; set; } = Color.FromHex(Keys.Color5);
        Color _ListButtonBackground { get; set; } = Color.FromHex(Keys.Color5);
        Color _ListButtonForeground { get; set; } = Color.FromHex(Keys.Color4);

        Color _SatelliteButtonBackground { get; set; } = Color.FromHex(Keys.Color5);
        Color _SatelliteButtonForeground { get; set; } = Color.FromHex(Keys.Color4);
        bool _IsMapViewVisible { get; set; } = true;
        /// <summary>
        /// The three collections start empty so bindings and counts see an empty list, not null,
        /// before the first refresh replaces them.
        /// </summary>
        public VirtualToursViewModel()
        {
            CustomPinsList = new ObservableCollection<CustomPin>();
            VirtualToursList = new ObservableCollection<ToursModel>();
            PropertyTypeList = new ObservableCollection<string>();
        }

        bool _IsPinClicked { get; set; } = false;
        /// <summary>
        /// Setting true opens the popup for the tour in SelectedPinId, so SelectedPinId must be set
        /// first; setting false only stores the flag.
        /// </summary>
        public bool IsPinClicked
        {
            get
            {
                return _IsPinClicked;
            }
            set
            {
                _IsPinClicked = value;
                SetPropertyChanged("IsPinClicked");
                if (value)
                {
                    ShowCallorTextPopup(SelectedPinId);
                }
            }
        }

        ListNearByToursInputModel _ToursInputModel { get; set; }
        /// <summary>
        /// Holds the map bounds for the tour service; Refresh_VirtualTours does nothing while it is
        /// null, and a filtered request copies its four corner values.
        /// </summary>
        public ListNearByToursInputModel ToursInputModel
        {
            get
            {
                return _ToursInputModel;
            }
            set
            {
                _ToursInputModel = value;
                SetPropertyChanged("ToursInputModel");
            }
        }

        ObservableCollection<CustomPin> _CustomPinsList { get; set; }
        public ObservableCollection<CustomPin> CustomPinsList
        {
            get
            {
                return _CustomPinsList;
            }
            set
            {
                _CustomPinsList = value;
                SetPropertyChanged("CustomPinsList");
            }
        }
        Position _Location { get; set; }
        public Position Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
                SetPropertyChanged("Location");
            }
        }
        string _SelectedPinId { get; set; }
        /// <summary>
        /// Read by the IsPinClicked setter as the TourId to look up in VirtualToursList.
        /// </summary>
        public string SelectedPinId
        {
            get
            {
                return _SelectedPinId;
            }
            set
            {
                _SelectedPinId = value;
                SetPropertyChanged("SelectedPinId");
            }
        }



        string _SearchDistanceString { get; set; }
        public string SearchDistanceString
        {
            get
            {
                return _SearchDistanceString;
            }
            set
            {
                _SearchDistanceString = value;
                SetPropertyChanged("SearchDistanceString");
            }
        }
        public int SearchDistance
        {
            get
            {
                return _SearchDistance;
            }
            set
            {
                _SearchDistance = value;
                SetPropertyChanged("SearchDistance");
                // Distances of 200 and above show as "200+": 150 gives "150", while 200 or 250
                // give "200+".
                if(SearchDistance >= 200)
                {
                    SearchDistanceString = "200+";
                }
                else
                {
                    SearchDistanceString = SearchDistance.ToString();
                }
            }
        }

        public Color MapButtonBackground
        {
            get
            {
                return _MapButtonBackground;
            }
            set
            {
                _MapButtonBackground = value;
                SetPropertyChanged("MapButtonBackground");
            }
        }

        public Color MapButtonForeground
        {
            get
            {
                return _MapButtonForeground;
            }
            set
            {
                _MapButtonForeground = value;
                SetPropertyChanged("MapButtonForeground");
            }
        }

        public Color ListButtonBackground
        {
            get
            {
                return _ListButtonBackground;
            }
            set
            {
                _ListButtonBackground = value;
                SetPropertyChanged("ListButtonBackground");
            }
        }

        public Color ListButtonForeground
        {
            get
            {
                return _ListButtonForeground;
            }
            set
            {
                _ListButtonForeground = value;
                SetPropertyChanged("ListButtonForeground");
            }
        }

        public Color SatelliteButtonBackground
        {
            get
            {
                return _SatelliteButtonBackground;
            }
            set
            {
                _SatelliteButtonBackground = value;
                SetPropertyChanged("SatelliteButtonBackground");
            }
        }

        public Color SatelliteButtonForeground
        {
            get
            {
                return _SatelliteButtonForeground;
            }
            set
            {
                _SatelliteButtonForeground = value;
                SetPropertyChanged("SatelliteButtonForeground");
            }
        }

        bool _IsListViewVisible { get; set; }

        public bool IsMapViewVisible
        {
            get
            {
                return _IsMapViewVisible;
            }
            set
            {
                _IsMapViewVisible = value;
                SetPropertyChanged("IsMapViewVisible");
            }
        }

        public bool IsListViewVisible
        {
            get
            {
                return _IsListViewVisible;
            }
            set
            {
                _IsListViewVisible = value;
                SetPropertyChanged("IsListViewVisible");
            }
        }

        /// <summary>
        /// While the search panel is open, RefineSearch_Click hides both the map and the list, and
        /// closing it shows one of them again.
        /// </summary>
        bool _IsSearchViewVisible { get; set; }
        public bool IsSearchViewVisible
        {
            get
            {
                return _IsSearchViewVisible;
            }
            set
            {
                _IsSearchViewVisible = value;
                SetPropertyChanged("IsSearchViewVisible");
            }
        }

        bool _IsRefreshing { get; set; }
        /// <summary>
        /// Also a guard: Refresh_VirtualTours returns at once while it is true, so a second refresh
        /// started during one in progress is dropped.
        /// </summary>
        public bool IsRefreshing
        {
            get
            {
                return _IsRefreshing;
            }
            set
            {
                _IsRefreshing = value;
                SetPropertyChanged("IsRefreshing");
            }
        }

        bool _IsSearchResultVisible { get; set; }
        /// <summary>
        /// Turned on when a refresh ends and off again three seconds later by Refresh_VirtualTours.
        /// </summary>
        public bool IsSearchResultVisible
        {
            get
            {
                return _IsSearchResultVisible;
            }
            set
            {
                _IsSearchResultVisible = value;
                SetPropertyChanged("IsSearchResultVisible");
            }
        }

        MapType _MapType { get; set; }
        /// <summary>
        /// FindProperty sets Street for the map tab and Hybrid for the satellite tab.
        /// </summary>
        public MapType MapType
        {
            get
            {
                return _MapType;
            }
            set
            {
                _MapType = value;
                SetPropertyChanged("MapType");
            }
        }

        ObservableCollection<ToursModel> _VirtualToursList { get; set; }
        public ObservableCollection<ToursModel> VirtualToursList
        {
            get
            {
                return _VirtualToursList;
            }
            set
            {
                _VirtualToursList = value;
                SetPropertyChanged("VirtualToursList");
            }
        }

        int _FoundTours { get; set; }
        /// <summary>
        /// Set from the count of VirtualToursList after each refresh that reaches the service.
        /// </summary>
        public int FoundTours
        {
            get
            {
                return _FoundTours;
            }
            set
            {
                _FoundTours = value;
                SetPropertyChanged("FoundTours");
            }
        }
       

        /// <summary>
        /// Name and ID pairs used by the PropertyType setter to find the ID for a chosen name; it
        /// must be set before a non-empty PropertyType arrives.
        /// </summary>
        public ObservableCollection<PropertyType> PropertyTypeOrignalList { get; set; }

        ObservableCollection<string> _PropertyTypeList { get; set; }
        public ObservableCollection<string> PropertyTypeList
        {
            get
            {
                return _PropertyTypeList;
            }
            set
            {
                _PropertyTypeList = value;
                SetPropertyChanged("PropertyTypeList");
            }
        }
        string _PropertyType { get; set; }
        public string PropertyType
        {
            get
            {
                return _PropertyType;
            }
            set
            {
                _PropertyType = value;
                SetPropertyChanged("PropertyType");

                // An empty or null name leaves propertyTypeId as it was, so clearing the picker
                // does not clear the ID.
                if (!string.IsNullOrEmpty(value))
                {
                    // With an entry named "Condo" whose ID is "5", choosing "Condo" sets
                    // propertyTypeId to "5"; a name not in the list gives null.
                    propertyTypeId = PropertyTypeOrignalList.Where(p => p.Name == value).Select(a => a.ID).FirstOrDefault();
                }
            }
        }

        string _propertyTypeId { get; set; }
        public string propertyTypeId
        {
            get
            {
                return _propertyTypeId;
            }
            set
            {
                _propertyTypeId = value;
                SetPropertyChanged("propertyTypeId");
            }
        }

        string _MinPropertyPrice { get; set; }
        public string MinPropertyPrice
        {
            get
            {
                return _MinPropertyPrice;
            }
            set
            {
                // Only the empty string or text of digits and plus signs is accepted: "1500" is
                // stored, while "15a" is refused.
                if (new Regex("^[0-9+]*$").IsMatch(value))
                {
                    _MinPropertyPrice = value;
                    SetPropertyChanged("MinPropertyPrice");
                }
                else if (MinPropertyPrice != null)
                {
                    // Reassigning the current value on refused input raises the change
                    // notification, so the bound entry is told to show the last accepted text
                    // again.
                    _MinPropertyPrice = MinPropertyPrice; SetPropertyChanged("MinPropertyPrice");
                }
                else
                {
                    // With no earlier value to fall back on, refused input leaves an empty string.
                    _MinPropertyPrice = ""; SetPropertyChanged("MinPropertyPrice");
                }
            }
        }

        string _MaxPropertyPrice { get; set; }
        public string MaxPropertyPrice
        {
            get
            {
                return _MaxPropertyPrice;
            }
            set
            {
                // Same rule as MinPropertyPrice: digits, plus signs or empty are kept, anything
                // else restores the last value or "".
                if (new Regex("^[0-9+]*$").IsMatch(value))
                {
                    _MaxPropertyPrice = value;
                    SetPropertyChanged("MaxPropertyPrice");
                }
                else if (MaxPropertyPrice != null)
                {
                    _MaxPropertyPrice = MaxPropertyPrice; SetPropertyChanged("MaxPropertyPrice");
                }
                else
                {
                    _MaxPropertyPrice = ""; SetPropertyChanged("MaxPropertyPrice");
                }
            }
        }


        /// <summary>
        /// Holds "map", "list" or "satellite" as set by the tab commands; it is null until one of
        /// them runs, and RefineSearch_Click treats that like "map".
        /// </summary>
        public string CurrntTab { get; set; }
        #endregion

        #region Command
        /// <summary>
        /// Switches between the map and list views of agents.
        /// </summary>
        public ICommand FindAgentsCommand
        {
            get
            {
                // Each read of the property builds a new Command around the method, as do the
                // other command properties here.
                return new Command<string>(FindAgents);
            }
        }

        /// <summary>
        /// Finds the agents.
        /// </summary>
        /// <param name="command">The command.</param>
        void FindAgents(string command)
        {
            try
            {
                // Any value other than "map" or "list" changes nothing; a null command throws, and
                // the catch ends the call quietly.
                if (command.Equals("map"))
                {
                    CurrntTab = "map";
                    // Color4 goes to the active tab's background and Color5 to its text, and the
                    // inactive tab takes the reverse pair.
                    MapButtonBackground = Color.FromHex(Keys.Color4);
                    MapButtonForeground = Color.FromHex(Keys.Color5);
                    ListButtonBackground = Color.FromHex(Keys.Color5);
                    ListButtonForeground = Color.FromHex(Keys.Color4);
                    IsMapViewVisible = true;
                    IsListViewVisible = false;

                }
                else if (command.Equals("list"))
                {
                    CurrntTab = "list";
                    MapButtonBackground = Color.FromHex(Keys.Color5);
                    MapButtonForeground = Color.FromHex(Keys.Color4);
                    ListButtonBackground = Color.FromHex(Keys.Color4);
                    ListButtonForeground = Color.FromHex(Keys.Color5);
                    IsMapViewVisible = false;
                    IsListViewVisible = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the agents in your area screen.
        /// </summary>
        public ICommand FindAnAgentCommand
        {
            get
            {
                return new Command(FindAnAgent);
            }
        }

        /// <summary>
        /// Finds an agent on button press.
        /// </summary>
        void FindAnAgent()
        {
            Open_AgentsInYourAreaScreen(ScreenType: 1);
        }

        /// <summary>
        /// Switches between the map, list and satellite views of tours.
        /// </summary>
        public ICommand FindPropertyCommand
        {
            get
            {
                return new Command<string>(FindProperty);
            }
        }

        /// <summary>
        /// Switches among map, list and satellite tabs: it sets CurrntTab, swaps the three buttons'
        /// colour pairs, shows the map or the list, and always closes the search panel.
        /// </summary>
        void FindProperty(string command)
        {
            try
            {
                if (command.Equals("map"))
                {
                    CurrntTab = "map";
                    MapButtonBackground = Color.FromHex(Keys.Color4);
                    MapButtonForeground = Color.FromHex(Keys.Color5);
                    ListButtonBackground = Color.FromHex(Keys.Color5);
                    ListButtonForeground = Color.FromHex(Keys.Color4);

                    SatelliteButtonBackground = Color.FromHex(Keys.Color5);
                    SatelliteButtonForeground = Color.FromHex(Keys.Color4);

                    IsMapViewVisible = true;
                    IsListViewVisible = false;
                    IsSearchViewVisible = false;
                    // Map and satellite share the same map view; only MapType tells them apart.
                    MapType = MapType.Street;
                    // The current pins are sent to the map again so it redraws after its type or
                    // visibility changes.
                    VirtualToursScreen.RefreshMapEvent(this, CustomPinsList);
                }
                else if (command.Equals("list"))
                {
                    CurrntTab = "list";
                    MapButtonBackground = Color.FromHex(Keys.Color5);
                    MapButtonForeground = Color.FromHex(Keys.Color4);
                    ListButtonBackground = Color.FromHex(Keys.Color4);
                    ListButtonForeground = Color.FromHex(Keys.Color5);

                    SatelliteButtonBackground = Color.FromHex(Keys.Color5);
                    SatelliteButtonForeground = Color.FromHex(Keys.Color4);


                    IsMapViewVisible = false;
                    IsListViewVisible = true;
                    IsSearchViewVisible = false;
                }
                else if (command.Equals("satellite"))
                {
                    CurrntTab = "satellite";
                    MapButtonBackground = Color.FromHex(Keys.Color5);
                    MapButtonForeground = Color.FromHex(Keys.Color4);
                    ListButtonBackground = Color.FromHex(Keys.Color5);
                    ListButtonForeground = Color.FromHex(Keys.Color4);

                    SatelliteButtonBackground = Color.FromHex(Keys.Color4);
                    SatelliteButtonForeground = Color.FromHex(Keys.Color5);

                    IsMapViewVisible = true;
                    IsListViewVisible = false;
                    IsSearchViewVisible = false;
                    // Hybrid is chosen for the satellite tab, so the map shows imagery together
                    // with street labels.
                    MapType = MapType.Hybrid;
                    VirtualToursScreen.RefreshMapEvent(this, CustomPinsList);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Toggles the refine search view.
        /// </summary>
        public ICommand RefineSearch_ClickCommand
        {
            get
            {
                return new Command(RefineSearch_Click);
            }
        }

        /// <summary>
        /// Refine search on button press.
        /// </summary>
        void RefineSearch_Click()
        {
            // Closing the panel: the view to show again comes from CurrntTab, with any value but
            // "list" bringing back the map.
            if(IsSearchViewVisible)
            {
                if(CurrntTab == "list")
                {
                    IsMapViewVisible = false;
                    IsListViewVisible = true;
                }
                else
                {
                    IsMapViewVisible = true;
                    IsListViewVisible = false;
                }
            }
            else
            {
                // Opening the panel clears the three filter inputs, so each filter starts empty;
                // the empty PropertyType does not reset propertyTypeId.
                MinPropertyPrice = string.Empty;
                MaxPropertyPrice = string.Empty;
                this.PropertyType = string.Empty;

                IsMapViewVisible = false;
                IsListViewVisible = false;
            }


            // The flag flips last, so the branch above reads the panel state from before this
            // press.
            IsSearchViewVisible = !IsSearchViewVisible;
           
        }

        /// <summary>
        /// Applies the property filter.
        /// </summary>
        public ICommand FilterPropertyCommand
        {
            get
            {
                return new Command(FilterProperty);
            }
        }

        /// <summary>
        /// Validates the filter values and refreshes the tours with them.
        /// </summary>
        async void FilterProperty()
        {
            try
            {
                // A null, blank or "0" minimum stops the filter with an alert; the maximum and the
                // property type are checked the same way after it, one alert at a time.
                if (MinPropertyPrice == null || MinPropertyPrice.Trim() == "" || MinPropertyPrice == "0")
                {
                    AlertPopupViewModel.Alert("ENTER MIN PRICE.", Keys.OkCapsText);
                    return;
                }
                else if (MaxPropertyPrice == null || MaxPropertyPrice.Trim() == "" || MaxPropertyPrice == "0")
                {
                    AlertPopupViewModel.Alert("ENTER MAX PRICE.", Keys.OkCapsText);
                    return;
                }
                else if (PropertyType == null || PropertyType.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.PropertyTypeValidationMsg, Keys.OkCapsText);
                    return;
                }

                // The panel is open while the filter is applied, so this call closes it and shows
                // the tab in CurrntTab before the filtered refresh starts.
                RefineSearch_Click();
                Refresh_VirtualTours(true);
            }
            catch (Exception)
            {
                await ClosePopup();
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Reloads the tours for ToursInputModel's bounds, either through the plain service or,
        /// when fromFilter is true, through the filter service with the price range and
        /// propertyTypeId. It replaces both lists, updates FoundTours, redraws the map and flashes
        /// the result banner.
        /// </summary>
        public async void Refresh_VirtualTours(bool fromFilter = false)
        {
            try
            {
                // Returning here leaves the banner and the running refresh untouched.
                if (IsRefreshing)
                {
                    return;
                }

                // The banner is hidden first so it can show again when this refresh ends.
                IsSearchResultVisible = false;

                IsRefreshing = true;

                // The network, input and location checks return from the method directly, so the
                // lines after the catch do not run for them; each clears IsRefreshing itself.
                if (!App.IsNetworkRechable)
                {
                    ViewModels.Popup.AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);  
                    IsRefreshing = false;
                    return;
                }
                if (ToursInputModel == null)
                {
                    IsRefreshing = false;
                    return;
                }

                Position position = await App.GetCurrentLocation();

                // A position of exactly 0,0 is taken as no location fix, and the user is asked to
                // check location.
                if (position.Latitude == 0.0 && position.Longitude == 0)
                {
                    ViewModels.Popup.AlertPopupViewModel.Alert(Keys.CheckLocationMsg, Keys.OkCapsText);
                    IsRefreshing = false;
                    return;
                }

                // A position with only one coordinate at zero skips the fetch, yet still reaches
                // the lines after the catch, which clear IsRefreshing and show the banner with the
                // old lists.
                if (position.Latitude != 0 && position.Longitude != 0)
                {
                    ToursResultModel model = null;
                    // The filtered request carries the device position as well as the bounds; the
                    // plain request sends ToursInputModel as it is.
                    if (fromFilter)
                    {
                        FilterNearByToursInputModel filterModel = new FilterNearByToursInputModel();
                        // InvariantCulture keeps a dot as the decimal mark whatever the device
                        // locale, so 40.7 is sent as "40.7" and not "40,7".
                        filterModel.Latitude = position.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        filterModel.Longitude = position.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        filterModel.FirstLatitude = ToursInputModel.FirstLatitude;
                        filterModel.FirstLongitude = ToursInputModel.FirstLongitude;
                        filterModel.SecondLatitude = ToursInputModel.SecondLatitude;
                        filterModel.SecondLongitude = ToursInputModel.SecondLongitude;
                        filterModel.MinPrice = MinPropertyPrice;
                        filterModel.MaxPrice = MaxPropertyPrice;
                        filterModel.PropertyTypeID = propertyTypeId;
                        model = await TourServices.ListNearByToursWithFilterService(filterModel);
                    }
                    else
                    {
                        model = await TourServices.ListNearByToursService_v2(ToursInputModel);
                    }
                    // A null reply, a false Result or an empty Data list all leave both lists
                    // empty, so the map and list show no tours.
                    if (model != null && model.Result)
                    {
                        if (model.Data != null && model.Data.Count > 0)
                        {
                            ObservableCollection<CustomPin> pins = new ObservableCollection<CustomPin>();
                            // The favourite lookup needs network access again, since the tour list
                            // may have taken time to arrive; without it the method returns with
                            // IsRefreshing cleared.
                            if(!string.IsNullOrEmpty(Settings.UserId) && Settings.UserTypeId == "3")
                            {
                                if (!App.IsNetworkRechable)
                                {
                                    ViewModels.Popup.AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);  
                                    IsRefreshing = false;
                                    return;
                                }
                                // Mode 2 asks the favourite service for this user's favourite
                                // tours, not to change one.
                                ListFavoriteToursResultModel virtualModel = await TourServices.FavouriteToursService(new FavoriteTourInputModel
                                {
                                    UserID = Settings.UserId,
                                    Mode = 2
                                });
                                // Each favourite is matched to the fetched tours by TourId, and
                                // every match gets the red star; tours with no match keep the
                                // image the service sent.
                                if(virtualModel != null && virtualModel.GetRecords && virtualModel.Data.Count > 0)
                                {
                                    foreach(ToursModel fav in virtualModel.Data)
                                    {
                                        foreach(ToursModel main in model.Data)
                                        {
                                            if(fav.TourId == main.TourId)
                                            {
                                                main.FavoriteImage = "red_star";
                                            }
                                        }
                                    }
                                }
                                // A buyer sees the favourite star of every tour, also before the
                                // first favourite.
                                model.Data.All(m =>
                                {
                                    m.IsVisibleFavoriteImg = true;
                                    return true;
                                });
                            }
                            // All is used as a loop: the lambda always returns true, so it visits
                            // every tour and adds one pin each.
                            model.Data.All(m =>
                            {
                                // Latitude and Longitude arrive as strings and are parsed with
                                // InvariantCulture, so "40.7" reads as 40.7 on every locale; a
                                // string that is not a number throws and ends the refresh in the
                                // catch.
                                pins.Add(new CustomPin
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
                            // The collections are replaced rather than changed in place, so the
                            // setters raise change notifications for the new lists.
                            CustomPinsList = pins;
                            VirtualToursList = model.Data;
                        }
                        else
                        {
                            VirtualToursList = new ObservableCollection<ToursModel>();
                            CustomPinsList = new ObservableCollection<CustomPin>();
                        }
                    }
                    else
                    {
                        VirtualToursList = new ObservableCollection<ToursModel>();
                        CustomPinsList = new ObservableCollection<CustomPin>();
                    }
                    // The count and the redraw run for every outcome that reached the service,
                    // including the empty one.
                    FoundTours = VirtualToursList.Count();
                    VirtualToursScreen.RefreshMapEvent(this, CustomPinsList);
                    model = null;
                }
            }
            catch (Exception) { }

            // Only paths that do not return early reach here, including any exception caught
            // above.
            IsRefreshing = false;
            IsSearchResultVisible = true;

            // The banner stays up for three seconds, 3000 milliseconds, then hides again.
            await Task.Delay(3000);
            IsSearchResultVisible = false;
        }

        /// <summary>
        /// Finds the tour with the given TourId and the pins at its exact position. When more than
        /// one pin shares that position it shows a list of all tours there; otherwise it shows a
        /// call-or-text popup for the tour and dials or texts the number the user picks.
        /// </summary>
        async void ShowCallorTextPopup(string TourId)
        {
            try
            {
                if (!string.IsNullOrEmpty(TourId))
                {
                    var data = VirtualToursList.Where(a => a.TourId == TourId).FirstOrDefault();
                    // Pins were made from the same strings parsed the same way, so equal strings
                    // give equal doubles and the exact comparison finds them.
                    var MapPins = CustomPinsList.Where(p => p.Pin.Position.Latitude == Convert.ToDouble(data.Latitude, System.Globalization.CultureInfo.InvariantCulture) && p.Pin.Position.Longitude == Convert.ToDouble(data.Longitude, System.Globalization.CultureInfo.InvariantCulture));
                    ObservableCollection<ToursModel> AgentsList = new ObservableCollection<ToursModel>();
                    // Tours at the same spot are found by comparing the latitude and longitude
                    // strings as sent by the service.
                    VirtualToursList?.All(a =>
                    {
                        if (data.Latitude == a.Latitude && data.Longitude == a.Longitude)
                        {
                            AgentsList.Add(a);
                        }
                        return true;
                    });

                    // Several pins on one spot cannot be told apart on the map, so the user picks
                    // from the list of tours there instead.
                    if(MapPins.Count()>1)
                    {
                        TourAgentsListPopup aPopup = new TourAgentsListPopup();
                        TourAgentsListPopupViewModel aModel = new TourAgentsListPopupViewModel { AgentsList = AgentsList };
                        aPopup.BindingContext = aModel;
                        aModel.ScreenTitle = ScreenTitle;
                        await ShowPopup(aPopup);
                        return;
                    }


                    var callorTextPopupView = new CallorTextTourAgentPopupView();
                    var callorTextVM = new CallorTextTourAgentPopupViewModel();
                    if (data != null)
                    {
                        // A tour with no featured image shows the "add_building" image.
                        callorTextVM.TourPic = string.IsNullOrEmpty(data.FeaturedImagePath) ? "add_building" : data.FeaturedImagePath;
                        callorTextVM.TourVideo = data.BrandedVideo;
                        callorTextVM.Address = data.Address;
                        callorTextVM.Bed = data.Bed;
                        callorTextVM.Bath = data.Bath;
                        callorTextVM.Price = data.Price;
                        callorTextVM.Mobile = data.Mobile;
                        callorTextVM.toursModel = data;
                    }
                    callorTextPopupView.BindingContext = callorTextVM;
                    await ShowPopup(callorTextPopupView);
                    // The handler closes the popup, then runs "call" or "text"; any other result
                    // just closes it, and IsPinClicked is cleared in each case.
                    callorTextVM.ConfirmResult = async (sender, e) =>
                    {
                        await ClosePopup();
                        switch (e)
                        {
                            case "call":
                                try
                                {
                                    DependencyService.Get<IApp>().Dial(callorTextVM.Mobile);
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            case "text":                              
                                SendSMSToAgent(callorTextVM.Mobile, callorTextVM.toursModel.Address);
                                break;
                        }
                        // Clearing the flag stores false only, since the setter opens a popup just
                        // for true.
                        IsPinClicked = false;
                    };
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the agent sign up screen.
        /// </summary>
        public ICommand btnAgent_ClickCommand
        {
            get
            {
                return new Command(btnAgent_Click);
            }
        }
        /// <summary>
        /// Opens the sign-up screen as an agent; App.UserType is set before the push, and that
        /// value also decides whether AddRemoveFavoriteTour_Click acts.
        /// </summary>
        public async void btnAgent_Click()
        {
            try
            {
                SignUpDetailViewModel viewModel = new SignUpDetailViewModel();
                SignUpDetailScreen signUpDetailScreen = new SignUpDetailScreen();
                viewModel.ScreenTitle = Keys.titleAgentSignup;
                // App.UserType is shared by the whole app, so this choice stays after the sign-up
                // screen closes.
                App.UserType = Keys.userTypeAgent;
                signUpDetailScreen.BindingContext = viewModel;
                await Application.Current.MainPage.Navigation.PushAsync(signUpDetailScreen, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the lender sign up screen.
        /// </summary>
        public ICommand btnLender_ClickCommand
        {
            get
            {
                return new Command(btnLender_Click);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnLender control.
        /// </summary>
        public async void btnLender_Click()
        {
            try
            {
                SignUpDetailViewModel viewModel = new SignUpDetailViewModel();
                SignUpDetailScreen signUpDetailScreen = new SignUpDetailScreen();
                viewModel.ScreenTitle = Keys.titleLenderSignup;
                // Once App.UserType is the lender type, AddRemoveFavoriteTour_Click does nothing
                // for this user.
                App.UserType = Keys.userTypeLender;
                signUpDetailScreen.BindingContext = viewModel;

                await Application.Current.MainPage.Navigation.PushAsync(signUpDetailScreen, false);

            }
            catch (Exception)
            {
            }
        }

        public ICommand btnTextAgent_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(btnTextAgent_Click);
            }
        }

        /// <summary>
        /// Texts the tour's agent, passing the mobile number and the tour address to
        /// SendSMSToAgent.
        /// </summary>
        void btnTextAgent_Click(ToursModel tourmodel)
        {
            SendSMSToAgent(tourmodel.Mobile, tourmodel.Address);
        }

        public ICommand btnCallAgent_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(btnCallAgent_Click);
            }
        }

        /// <summary>
        /// Dials the agent's mobile number through the platform IApp service; an error from the
        /// dialler is caught and ignored.
        /// </summary>
        void btnCallAgent_Click(ToursModel tourmodel)
        {
            try
            {
                DependencyService.Get<IApp>().Dial(tourmodel.Mobile);

            }
            catch (Exception)
            {
            }
        }

        public ICommand AddRemoveFavoriteTour_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(AddRemoveFavoriteTour_Click);
            }
        }

        /// <summary>
        /// Adds the tour to or removes it from the favorite tours.
        /// </summary>
        public async void AddRemoveFavoriteTour_Click(ToursModel virtualTourModel)
        {
            try
            {
                // Nothing happens for lenders, for users with no UserId or for tours with no
                // TourId, and no message is shown in those cases.
                if (App.UserType != Keys.userTypeLender && !string.IsNullOrEmpty(Settings.UserId) && !string.IsNullOrEmpty(virtualTourModel.TourId))
                {
                    if (!App.IsNetworkRechable)
                    {
                        ViewModels.Popup.AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);  
                        return;
                    }
                    // The progress popup opened here is closed on each path below, including the
                    // catch.
                    ProgressViewModel.ShowAlert("");

                    FavoriteTourInputModel input = new FavoriteTourInputModel();
                    var favImage = virtualTourModel.FavoriteImage;
                    // The image is flipped before the service replies: "gray_star" sends Mode 1
                    // and turns red, while any other image, null included, sends Mode 3 and turns
                    // gray.
                    if (favImage == "gray_star")
                    {
                        input.Mode = 1;
                        virtualTourModel.FavoriteImage = "red_star";
                    }
                    else
                    {
                        input.Mode = 3;
                        virtualTourModel.FavoriteImage = "gray_star";
                    }

                    input.UserID = Settings.UserId;
                    input.TourID = virtualTourModel.TourId;

                    ListFavoriteToursResultModel model = await TourServices.FavouriteToursService(input);

                    if (model != null)
                    {
                        if (model.Result)
                        {
                            // Mode is read again after the await to pick the added or removed
                            // message for this request.
                            await ClosePopup();
                            if (input.Mode == 1)
                            {
                                ViewModels.Popup.AlertPopupViewModel.Alert(Keys.AddToFavoritesMsg.ToUpper(), Keys.OkCapsText);
                            }
                            else
                            {
                                ViewModels.Popup.AlertPopupViewModel.Alert(Keys.RemoveFromFavoritesMsg.ToUpper(), Keys.OkCapsText);

                            }
                        }
                        else
                        {
                            await ClosePopup();
                            // A reply with a false Result shows the service's own message in
                            // capitals.
                            ViewModels.Popup.AlertPopupViewModel.Alert(model.Message.ToUpper(), Keys.OkCapsText);
                        }

                    }
                    else
                    {
                        await ClosePopup();
                    }
                    input = null;
                    model = null;
                }
            }
            catch (Exception)
            {
                // An exception only closes the progress popup; the star keeps the image set above.
                await ClosePopup();
            }
        }

        public ICommand PreviewVideo_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(PreviewVideo_Click);
            }
        }

        /// <summary>
        /// Plays the tour's branded video, or its MLS video when it has no branded one; when it
        /// ends, buyers go on to the property actions screen.
        /// </summary>
        public static async void PreviewVideo_Click(ToursModel tourmodel)
        {
            try
            {
                // The branded video wins when set; with both empty, the method returns before any
                // popup or network check.
                string path = string.IsNullOrEmpty(tourmodel.BrandedVideo) ? tourmodel.FeaturedVideo : tourmodel.BrandedVideo;
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }
                // The progress popup stays up while the video details load and is closed on every
                // path after it.
                ProgressViewModel.ShowAlert("");

                VideoVimeoResponseModel response = await MultimediaServices.GetVideodetailonVimeo(path);
                // The video is played only when the lookup says "available" and lists at least one
                // file; the first file's link is used.
                if (response != null && response.files != null && response.files.Count() > 0 && response.status == "available")
                {
                    PreviewVideoScreen previewVideoScreen = new PreviewVideoScreen();
                    PreviewVideoPopupViewModel preview = new PreviewVideoPopupViewModel();
                    preview.VideoUrl = response.files[0].link;
                    preview.IsNavigateToPropertyActionsScreen = true;
                    preview.toursModel = tourmodel;
                    preview.VideoPlayerAction = VideoState.PLAY;
                    previewVideoScreen.BindingContext = preview;
                    // The player screen is pushed before the progress popup is closed.
                    await App.Current.MainPage.Navigation.PushAsync(previewVideoScreen, false);
                    await ClosePopup(false);
                }
                else
                {
                    await ClosePopup(false);
                    // A null reply closes the popup with no alert; a reply that is not playable
                    // shows the not-available message.
                    if (response != null)
                    {
                        AlertPopupViewModel.Alert(Keys.VimeoVideoNotAvailableMsg.ToUpper(), Keys.OkCapsText);
                    }
                }
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        public ICommand ShareTourDetail_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(ShareTourDetail_Click);
            }
        }

        /// <summary>
        /// Shares the tour's address, price and link (when it has one) through the phone's share
        /// sheet.
        /// </summary>
        public static async void ShareTourDetail_Click(ToursModel tourmodel)
        {
            try
            {
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }
                // Blank parts are dropped before joining with newlines; the price line is never
                // blank because of its prefix, so a tour with no address and no link shares only
                // "PRICE : " and the formatted price.
                string message = string.Join("\n", new[] { tourmodel.Address?.ToUpper(), "PRICE : " + tourmodel.FormatedPrice, tourmodel.TourVideoPath }.Where(text => !string.IsNullOrWhiteSpace(text)));

                // The share title is upper-cased the same way as the rest of the screen's
                // messages.
                await CrossShare.Current.Share(new Plugin.Share.Abstractions.ShareMessage
                {
                    Text = message,
                    Title = "RenmeTo - see the tour now".ToUpper()
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Binds a tour item to Open_PropertyActionsScreen, building a new Command on each read
        /// like the other commands.
        /// </summary>
        public ICommand Open_PropertyActionsScreenCommand
        {
            get
            {
                return new Command<ToursModel>(Open_PropertyActionsScreen);
            }
        }

        #endregion
    }
    #endregion
}
