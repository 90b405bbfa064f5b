/*
 * Opens the tour form screen, either filled from a saved tour for editing or empty for a new tour.
 * Open_EditToursScreen loads the tour by id and then the master dropdown data from TourServices,
 * copies the tour fields into a new AddToursViewModel, adds any room videos and featured image
 * saved on the device through the platform IMergeVideo service, and pushes AddToursScreen bound to
 * that view model. MergeSubmistVideoClicked loads only the dropdown data, which gives an empty add
 * form. After the network check, both show a progress popup and close it with ClosePopup on each
 * later path, whether they succeed, get a failed service result or throw.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Agent;
using RenmeTo.Services.Tours;
using RenmeTo.ViewModels.Agent;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Views.Agent.AddTours;
using FFImageLoading.Forms;
using Plugin.Connectivity;
using Plugin.Geolocator.Abstractions;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Plugin.Share;
using Plugin.Share.Abstractions;
using PushNotification.Plugin.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.BaseViewModels
{
    public partial class BaseViewModel : BaseNotify
    {
        /// <summary>
        /// Declared async void, so callers cannot await it or see its errors, and every exception
        /// is caught inside. A null or empty TourId makes it return without doing anything.
        /// </summary>
        public async void Open_EditToursScreen(string TourId)
        {
            if (!string.IsNullOrEmpty(TourId))
            {
                try
                {
                    // The network check runs before the progress popup is shown, so this early
                    // return has no popup to close.
                    if (!App.IsNetworkRechable)
                    {
                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        return;
                    }
                    ProgressViewModel.ShowAlert("");
                    AddToursViewModel addTour = new AddToursViewModel();
                    AddToursScreen addToursScreen = new AddToursScreen();
                    // The screen and view model above are created before this call and are simply
                    // dropped if the tour cannot be loaded.
                    InsertUpdateDeleteToursResultModel tours = await TourServices.GetTourByTourIdService(TourId);

                    if (tours != null && tours.Result)
                    {
                        ToursModel tourmodel = tours.Data;

                        // Master data is requested only after the tour loads, so the two requests
                        // run one after the other.
                        DropDownListResultModel dropDownListResultModel = await TourServices.ListAllMasterDataService();

                        if (dropDownListResultModel != null && dropDownListResultModel.Result)
                        {
                            addTour.TourData = tourmodel;
                            // Each dropdown keeps two forms: the full models, which hold the IDs
                            // used for lookups below, and lists of just the names, which the
                            // pickers show. PropertyTypeList is null when the master data has no
                            // property types.
                            addTour.PropertyTypeOrignalList = dropDownListResultModel.Data.PropertyType;
                            addTour.PropertyTypeList = dropDownListResultModel.Data.PropertyType != null ? new System.Collections.ObjectModel.ObservableCollection<string>(dropDownListResultModel.Data.PropertyType.Select(p => p.Name).ToList()) : null;
                            addTour.TourStatusList = new System.Collections.ObjectModel.ObservableCollection<string>(dropDownListResultModel.Data.StatusType.Select(s => s.Name).ToList());
                            addTour.TypesOfRoomsList = new System.Collections.ObjectModel.ObservableCollection<string>(dropDownListResultModel.Data.RoomType.Select(r => r.Name).ToList());
                            addTour.RoomTypeList = dropDownListResultModel.Data.RoomType;
                            addTour.StatusTypeList = dropDownListResultModel.Data.StatusType;
                            // OldToursModel and TourData are given the same tourmodel instance.
                            addTour.OldToursModel = tourmodel;
                            addTour.SellerName = tourmodel.SellerName;
                            addTour.SellerEmail = tourmodel.Email;
                            addTour.AllowSellerAuth = tourmodel.IsAuthorised;

                            // Maps the tour's PropertyTypeID to its display name. When no type
                            // matches, PropertyType keeps its default value.
                            var selectedPropertyType = dropDownListResultModel.Data.PropertyType.Where(p => p.ID == tourmodel.PropertyTypeID).FirstOrDefault();
                            if (selectedPropertyType != null)
                                addTour.PropertyType = selectedPropertyType.Name;
                            addTour.TourStatusTypeID = tourmodel.StatusTypeID;
                            // The status name is looked up in StatusTypeList using the ID set on
                            // the line above.
                            addTour.TourStatus = addTour.StatusTypeList.Where(s => s.ID == addTour.TourStatusTypeID).FirstOrDefault().Name;
                            addTour.TourAddress = tourmodel.Address;
                            addTour.ShortAddress = tourmodel.ShortAddress;
                            // ShortAddress is split on commas: "12, Main St, Springfield" gives
                            // HouseOfficeNo "12" and StreetName "Main St", and later parts are
                            // ignored. With no comma, StreetName is empty.
                            var streetName = tourmodel.ShortAddress.Split(',');
                            addTour.HouseOfficeNo = streetName[0].Trim();
                            addTour.StreetName = streetName.Length > 1 ? streetName[1].Trim() : string.Empty;
                            addTour.TourCity = tourmodel.City;
                            addTour.TourState = tourmodel.State;
                            addTour.TourZip = tourmodel.Zip;
                            addTour.TourMLS = tourmodel.MLS;
                            // Numeric fields are turned into strings through interpolation so they
                            // can bind to text entries.
                            addTour.TourPropertyBedrooms = $"{tourmodel.Bed}";
                            addTour.TourPropertyBaths = $"{tourmodel.Bath}";
                            addTour.TourPropertyPrice = $"{tourmodel.Price}";
                            addTour.Latitude = tourmodel.Latitude;
                            addTour.Longitude = tourmodel.Longitude;
                            addTour.TourId = tourmodel.TourId;
                            addTour.AllowNotification = tourmodel.Notify;

                            // The server featured image is set only when the tour has one. A
                            // locally saved image may replace FeaturedImageUrl further down.
                            if (!string.IsNullOrEmpty(tourmodel.FeaturedImage))
                            {
                                addTour.FeaturedImageUrl = tourmodel.FeaturedImagePath;
                                addTour.FeaturedImage = tourmodel.FeaturedImage;
                            }

                            addTour.FeaturedVideo = tourmodel.FeaturedVideo;
                            addTour.FeaturedVideoURL = tourmodel.FeaturedVideo;
                            // The two flags switch together. A tour with a featured video hides
                            // the featured-image button and shows the text instead, and a tour
                            // without one does the reverse.
                            if (!string.IsNullOrEmpty(addTour.FeaturedVideoURL))
                            {
                                addTour.btnFeaturedImageIsVisible = false;
                                addTour.textFeaturedImageIsVisible = true;
                            }
                            else
                            {
                                addTour.btnFeaturedImageIsVisible = true;
                                addTour.textFeaturedImageIsVisible = false;
                            }

                            addTour.FeaturedVideoThumb = tourmodel.FeaturedVideoThumb;
                            addTour.BrandedVideoURL = tourmodel.BrandedVideo;
                            addTour.BrandedVideo = tourmodel.BrandedVideo;
                            addTour.BrandedVideoThumb = tourmodel.BrandedVideoThumb;
                            addTour.TourVideoThumbPath = tourmodel.TourVideoThumbPath;
                            addTour.ScreenTitle = Keys.titleEditTours;
                            addTour.IsDeleteTourVisible = true;

                            ObservableCollection<TypesOfRoomsModel> listItems = new ObservableCollection<TypesOfRoomsModel>();
                            // Resolves the platform implementation. If none is registered, the
                            // local videos and image are skipped and only server data is shown.
                            var MediaService = DependencyService.Get<IMergeVideo>();

                            if (MediaService != null)
                            {
                                // Each local file name is split on underscores. Part 0 becomes
                                // VideoID and part 2 the room type ID, so "2_a_5" gives VideoID 2
                                // and PropertyRoomTypeID "5". If part 0 cannot be converted to
                                // Int16, the call throws and the catch block closes the popup.
                                string[] localVideoFiles = await MediaService.GetAllLocalVideos(tourmodel.TourId);
                                var rootPath = MediaService.GetDocumentRootPath();
                                foreach (var localVFiles in localVideoFiles)
                                {
                                    var videoName = localVFiles.Split('_');
                                    TypesOfRoomsModel item = new TypesOfRoomsModel();
                                    item.PropertyRoomTypeID = videoName[2];
                                    item.VideoID = Convert.ToInt16(videoName[0]);
                                    // The full path is built by joining the document root and the
                                    // file name with "/".
                                    item.VideoLocalPath = rootPath + "/" + localVFiles;
                                    // The room name comes from matching the room type ID parsed
                                    // from the file name against RoomTypeList.
                                    item.PropertyRoomType = addTour.RoomTypeList.Where(r => r.ID == videoName[2]).ToList().FirstOrDefault().Name;
                                    listItems.Add(item);
                                }

                                // A locally saved image takes precedence over the server image URL
                                // set earlier.
                                var localImage = await MediaService.GetSavedImageFromLocal(tourmodel.TourId);
                                if (!string.IsNullOrEmpty(localImage))
                                {
                                    addTour.FeaturedImageMediaFile = localImage;
                                    addTour.FeaturedImageUrl = ImageSource.FromFile(localImage);
                                }
                            }

                            if (listItems.Count > 0)
                            {
                                // Rooms are ordered by VideoID, the numeric prefix of the file
                                // name. With no local videos, SelectedRoomsList is left as is.
                                addTour.SelectedRoomsList = new ObservableCollection<TypesOfRoomsModel>(listItems.OrderBy(s => s.VideoID));
                            }

                            // The stored profile image and company logo are converted to base64
                            // strings only when they are set in Settings.
                            if (!string.IsNullOrEmpty(Settings.UserProfile))
                            {
                                addTour.UserProfileBase64 = await Utility.GetBase64Image(Settings.UserProfile);
                            }

                            if (!string.IsNullOrEmpty(Settings.CompanyLogo))
                            {
                                addTour.CompanyLogoBase64 = await Utility.GetBase64Image(Settings.CompanyLogo);
                            }

                            // The binding context is set only after all data has loaded. The
                            // progress popup is closed after the push, so it stays up during
                            // navigation.
                            addToursScreen.BindingContext = addTour;
                            await App.Current.MainPage.Navigation.PushAsync(addToursScreen, false);
                            await ClosePopup(false);
                        }
                        else
                        {
                            // The popup is closed before the alert is shown. Because of the
                            // null-conditional operator, a null result passes a null message to
                            // the alert.
                            await ClosePopup(false);
                            AlertPopupViewModel.Alert(dropDownListResultModel?.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        }

                    }
                    else
                    {
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert(tours?.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                catch (Exception)
                {
                    // Any exception only closes the progress popup. No alert is shown to the user.
                    await ClosePopup(false);
                }
            }
            return;
        }

        /// <summary>
        /// Variant for a new tour: it fetches no tour and reads no local media, and sets the
        /// add-tour title so the same screen opens empty.
        /// </summary>
        async void MergeSubmistVideoClicked()
        {
            try
            {
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                ProgressViewModel.ShowAlert("");
                AddToursViewModel addTour = new AddToursViewModel();
                addTour.ScreenTitle = Keys.titleAddTours;

                DropDownListResultModel dropDownListResultModel = await TourServices.ListAllMasterDataService();

                if (dropDownListResultModel != null && dropDownListResultModel.Result)
                {
                    // Unlike the edit path, the screen is created only after the master data has
                    // loaded.
                    AddToursScreen addToursScreen = new AddToursScreen();
                    addTour.PropertyTypeOrignalList = dropDownListResultModel.Data.PropertyType;
                    addTour.PropertyTypeList = dropDownListResultModel.Data.PropertyType != null ? new System.Collections.ObjectModel.ObservableCollection<string>(dropDownListResultModel.Data.PropertyType.Select(p => p.Name).ToList()) : null;
                    addTour.TourStatusList = new System.Collections.ObjectModel.ObservableCollection<string>(dropDownListResultModel.Data.StatusType.Select(s => s.Name).ToList());
                    addTour.TypesOfRoomsList = new System.Collections.ObjectModel.ObservableCollection<string>(dropDownListResultModel.Data.RoomType.Select(r => r.Name).ToList());
                    addTour.RoomTypeList = dropDownListResultModel.Data.RoomType;
                    addTour.StatusTypeList = dropDownListResultModel.Data.StatusType;

                    // Only the dropdown lists are filled, so all tour fields keep their defaults.
                    addToursScreen.BindingContext = addTour;
                    await App.Current.MainPage.Navigation.PushAsync(addToursScreen, false);
                    await ClosePopup(false);
                }
                else
                {
                    // On a failed or null result the popup is closed and the message, if any, is
                    // shown in upper case.
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(dropDownListResultModel?.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception)
            {
                // As in the edit path, an exception closes the popup with no message to the user.
                await ClosePopup(false);
            }
            return;
        }
    }
}
