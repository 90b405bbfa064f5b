/*
 * Holds the state behind an agent's list of their own tours, split into four tabs: Branded, MLS,
 * Pending and Sold. Choosing a tab goes through FindProperty to SetTabTheam, which sets CurrentTab
 * and swaps the button colors, and then to getToursData, which loads that tab's tours into
 * MyToursList. CurrentTab must be set before a load's response is handled, because getToursData,
 * btnEditTour_Click and PlayMyTourVideo_Click all read it to pick which video field applies. The
 * remaining commands act on a single ToursModel: edit it, delete it, copy or share its link, or
 * play its video. Each command that calls a service opens the progress popup with
 * ProgressViewModel.ShowAlert, and each branch that follows, including the catch blocks, closes it
 * with ClosePopup.
 */
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.Models.Agent;
using RenmeTo.Models.Common;
using RenmeTo.Popup;
using RenmeTo.Popups;
using RenmeTo.Services.Multimedia;
using RenmeTo.Services.Tours;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Views.Agent.AddTours;
using RenmeTo.Views.PreviewVideo;
using Plugin.Share;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.ViewModels.Agent
{
    public class MyToursViewModel : BaseViewModel
    {
        /// <summary>
        /// These backing fields start in the Branded-selected state: Branded has Color4 behind
        /// Color5 text, and the other three tabs have the inverse. This matches the default
        /// _CurrentTab, so the first screen looks right before SetTabTheam has run.
        /// </summary>
        Color _BrandedButtonBackground { get; set; } = Color.FromHex(Keys.Color4);
        Color _BrandedButtonForeground { get; set; } = Color.FromHex(Keys.Color5);

        Color _MLSButtonBackground { get; set; } = Color.FromHex(Keys.Color5);
        Color _MLSButtonForeground { get; set; } = Color.FromHex(Keys.Color4);

        Color _PendingButtonBackground { get; set; } = Color.FromHex(Keys.Color5);
        Color _PendingButtonForeground { get; set; } = Color.FromHex(Keys.Color4);

        Color _SoldButtonBackground { get; set; } = Color.FromHex(Keys.Color5);
        Color _SoldButtonForeground { get; set; } = Color.FromHex(Keys.Color4);

        /// <summary>
        /// Starts as tabBranded. Because FindProperty ignores a tap on the tab that is already
        /// current, a first tap on Branded loads nothing, and RefreshMyTours is the path that loads
        /// it.
        /// </summary>
        string _CurrentTab { get; set; } = Keys.tabBranded;

        /// <summary>
        /// The list starts as an empty collection, so bindings see a list before any load runs.
        /// Later loads may replace it, empty it or set it to null.
        /// </summary>
        public MyToursViewModel()
        {

            MyToursList = new ObservableCollection<ToursModel>();

        }

        /// <summary>
        /// Every color property follows the same pattern: the setter stores the value and passes
        /// the property's own name to SetPropertyChanged. The string has to match the property name
        /// for the binding to update.
        /// </summary>
        public Color BrandedButtonBackground
        {
            get
            {
                return _BrandedButtonBackground;
            }
            set
            {
                _BrandedButtonBackground = value;
                SetPropertyChanged("BrandedButtonBackground");
            }
        }
        public Color BrandedButtonForeground
        {
            get
            {
                return _BrandedButtonForeground;
            }
            set
            {
                _BrandedButtonForeground = value;
                SetPropertyChanged("BrandedButtonForeground");
            }
        }


        public Color MLSButtonBackground
        {
            get
            {
                return _MLSButtonBackground;
            }
            set
            {
                _MLSButtonBackground = value;
                SetPropertyChanged("MLSButtonBackground");
            }
        }
        public Color MLSButtonForeground
        {
            get
            {
                return _MLSButtonForeground;
            }
            set
            {
                _MLSButtonForeground = value;
                SetPropertyChanged("MLSButtonForeground");
            }
        }



        public Color PendingButtonBackground
        {
            get
            {
                return _PendingButtonBackground;
            }
            set
            {
                _PendingButtonBackground = value;
                SetPropertyChanged("PendingButtonBackground");
            }
        }
        public Color PendingButtonForeground
        {
            get
            {
                return _PendingButtonForeground;
            }
            set
            {
                _PendingButtonForeground = value;
                SetPropertyChanged("PendingButtonForeground");
            }
        }



        public Color SoldButtonBackground
        {
            get
            {
                return _SoldButtonBackground;
            }
            set
            {
                _SoldButtonBackground = value;
                SetPropertyChanged("SoldButtonBackground");
            }
        }
        public Color SoldButtonForeground
        {
            get
            {
                return _SoldButtonForeground;
            }
            set
            {
                _SoldButtonForeground = value;
                SetPropertyChanged("SoldButtonForeground");
            }
        }

        /// <summary>
        /// Replaced as a whole by getToursData, which assigns the server's collection, a new empty
        /// one, or null. btnDeleteTour_Click changes it in place by removing one item.
        /// </summary>
        ObservableCollection<ToursModel> _MyToursList { get; set; }
        public ObservableCollection<ToursModel> MyToursList
        {
            get
            {
                return _MyToursList;
            }
            set
            {
                _MyToursList = value;
                SetPropertyChanged("MyToursList");
            }
        }

        /// <summary>
        /// Written only by SetTabTheam within this class. It is read to decide tab switches, which
        /// video field counts for IsURLVisible, which video plays, and it is passed to the edit
        /// screen as SelectedCurrentTab.
        /// </summary>
        public string CurrentTab
        {
            get
            {
                return _CurrentTab;
            }
            set
            {
                _CurrentTab = value;
                SetPropertyChanged("CurrentTab");
            }
        }
        /// <summary>
        /// Always resets to Branded and loads mode 1, whatever tab was showing before. It calls
        /// getToursData directly, so unlike FindProperty it reloads even when Branded is already
        /// the current tab.
        /// </summary>
        public void RefreshMyTours()
        {
            SetTabTheam(Keys.tabBranded);

            getToursData(1);

        }



        /// <summary>
        /// Each read of this property builds a new Command, and the same holds for every command
        /// property below. The string parameter is the tab key.
        /// </summary>
        public ICommand FindPropertyCommand
        {
            get
            {
                return new Command<string>(FindProperty);
            }
        }


        /// <summary>
        /// Maps a tab key to a server mode: Branded 1, MLS 2, Pending 3, Sold 4. For example, on
        /// Branded with command tabSold, it recolors to Sold and calls getToursData(4). A key equal
        /// to CurrentTab, or one matching no tab, does nothing. A null command throws at
        /// command.Equals and ends in the catch.
        /// </summary>
        public async void FindProperty(string command)
        {
            try
            {

                if (!CurrentTab.Equals(command))
                {
                    if (command.Equals(Keys.tabBranded))
                    {
                        // SetTabTheam runs before getToursData so CurrentTab already names the new
                        // tab when the response's tours are flagged. getToursData is async void
                        // and is not awaited, so this method returns while the load is still in
                        // progress.
                        SetTabTheam(Keys.tabBranded);
                        getToursData(1);
                    }
                    else if (command.Equals(Keys.tabMLS))
                    {
                        SetTabTheam(Keys.tabMLS);
                        getToursData(2);

                    }
                    else if (command.Equals(Keys.tabPending))
                    {
                        SetTabTheam(Keys.tabPending);
                        getToursData(3);

                    }
                    else if (command.Equals(Keys.tabSold))
                    {
                        SetTabTheam(Keys.tabSold);
                        getToursData(4);

                    }
                }


            }
            catch (Exception ex)
            {
                await BaseViewModel.ClosePopup(false);
            }
        }

        /// <summary>
        /// The chosen tab gets Color4 behind Color5 text, and the other three get the inverse, so
        /// exactly one button shows as selected. A tab string matching none of the four keys
        /// changes nothing, CurrentTab included. A null tab throws at Equals, and the empty catch
        /// swallows it.
        /// </summary>
        public void SetTabTheam(string tab)
        {
            try
            {
                var SelectedTabColor = Color.FromHex(Keys.Color4);
                var SelectedTabTextColor = Color.FromHex(Keys.Color5);

                var NotSelectedTabColor = Color.FromHex(Keys.Color5);
                var NotSelectedTabTextColor = Color.FromHex(Keys.Color4);

                if (tab.Equals(Keys.tabBranded))
                {
                    CurrentTab = Keys.tabBranded;

                    BrandedButtonBackground = SelectedTabColor;
                    BrandedButtonForeground = SelectedTabTextColor;

                    MLSButtonBackground = NotSelectedTabColor;
                    MLSButtonForeground = NotSelectedTabTextColor;


                    PendingButtonBackground = NotSelectedTabColor;
                    PendingButtonForeground = NotSelectedTabTextColor;

                    SoldButtonBackground = NotSelectedTabColor;
                    SoldButtonForeground = NotSelectedTabTextColor;

                }
                else if (tab.Equals(Keys.tabMLS))
                {
                    CurrentTab = Keys.tabMLS;

                    BrandedButtonBackground = NotSelectedTabColor;
                    BrandedButtonForeground = NotSelectedTabTextColor;


                    MLSButtonBackground = SelectedTabColor;
                    MLSButtonForeground = SelectedTabTextColor;

                    PendingButtonBackground = NotSelectedTabColor;
                    PendingButtonForeground = NotSelectedTabTextColor;

                    SoldButtonBackground = NotSelectedTabColor;
                    SoldButtonForeground = NotSelectedTabTextColor;

                }
                else if (tab.Equals(Keys.tabPending))
                {
                    CurrentTab = Keys.tabPending;

                    BrandedButtonBackground = NotSelectedTabColor;
                    BrandedButtonForeground = NotSelectedTabTextColor;


                    MLSButtonBackground = NotSelectedTabColor;
                    MLSButtonForeground = NotSelectedTabTextColor;

                    PendingButtonBackground = SelectedTabColor;
                    PendingButtonForeground = SelectedTabTextColor;


                    SoldButtonBackground = NotSelectedTabColor;
                    SoldButtonForeground = NotSelectedTabTextColor;

                }
                else if (tab.Equals(Keys.tabSold))
                {
                    CurrentTab = Keys.tabSold;

                    BrandedButtonBackground = NotSelectedTabColor;
                    BrandedButtonForeground = NotSelectedTabTextColor;


                    MLSButtonBackground = NotSelectedTabColor;
                    MLSButtonForeground = NotSelectedTabTextColor;


                    PendingButtonBackground = NotSelectedTabColor;
                    PendingButtonForeground = NotSelectedTabTextColor;


                    SoldButtonBackground = SelectedTabColor;
                    SoldButtonForeground = SelectedTabTextColor;

                }

            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// mode is sent unchanged as ListToursByUserInputModel.Mode, along with the signed-in
        /// user's id. When offline, it alerts and returns before any popup opens, and MyToursList
        /// keeps its previous contents.
        /// </summary>
        public async void getToursData(int mode)
        {
            try
            {
                if (!App.IsNetworkRechable)
                {

                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);

                    return;

                }

                // From here on, every outcome closes this popup: the success branch, the failure
                // and null branches, and the catch.
                ProgressViewModel.ShowAlert("");


                //Service Call
                ToursResultModel Data = await TourServices.ListToursByUserIdService(new ListToursByUserInputModel()
                {
                    UserID = Settings.UserId,
                    Mode = mode,
                });



                if (Data != null)
                {
                    if (Data.Result)
                    {
                        // On success the popup closes before the tours are processed, so the list
                        // fills after the spinner is gone.
                        await BaseViewModel.ClosePopup(false);

                        // The list is replaced only when GetRecords is false and at least one tour
                        // came back. Otherwise the list is emptied, while a failed or null result
                        // below sets the list to null.
                        if (!Data.GetRecords && Data.Data.Count > 0)
                        {



                            foreach (ToursModel tour in Data.Data)
                            {
                                // The placeholder is written to FeaturedImagePath when the tour
                                // has no FeaturedImage. A tour with a FeaturedImage keeps whatever
                                // FeaturedImagePath the server sent.
                                if (string.IsNullOrEmpty(tour.FeaturedImage))
                                {
                                    tour.FeaturedImagePath = "add_video";
                                }
                                // IsURLVisible follows whichever tab CurrentTab names when the
                                // response is handled, not the mode that was requested. MLS checks
                                // FeaturedVideo, and Branded, Pending and Sold check BrandedVideo.
                                // For example, on MLS a tour with an empty FeaturedVideo and a
                                // non-empty BrandedVideo gets false.
                                if (CurrentTab == Keys.tabBranded && string.IsNullOrEmpty(tour.BrandedVideo))//Branded Video
                                {
                                    tour.IsURLVisible = false;

                                }
                                else if (CurrentTab == Keys.tabMLS && string.IsNullOrEmpty(tour.FeaturedVideo))//Featured Video
                                {
                                    tour.IsURLVisible = false;

                                }
                                else if (CurrentTab == Keys.tabPending && string.IsNullOrEmpty(tour.BrandedVideo))//Branded Video
                                {
                                    tour.IsURLVisible = false;

                                }
                                else if (CurrentTab == Keys.tabSold && string.IsNullOrEmpty(tour.BrandedVideo))//Branded Video
                                {
                                    tour.IsURLVisible = false;

                                }
                                else
                                {
                                    tour.IsURLVisible = true;
                                }

                            }

                            // Binds the collection object from the response directly rather than
                            // copying its items.
                            MyToursList = Data.Data;
                        }
                        else
                        {
                            MyToursList = new ObservableCollection<ToursModel>();
                        }



                    }
                    else
                    {

                        MyToursList = null;
                        await BaseViewModel.ClosePopup(false);


                    }

                }
                else
                {
                    MyToursList = null;
                    await BaseViewModel.ClosePopup(false);
                }




                Data = null;


            }
            catch (Exception ex)
            {

                await BaseViewModel.ClosePopup(false);
            }
        }




        public ICommand btnEditTour_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(btnEditTour_Click);
            }
        }


        /// <summary>
        /// Works only for a tour with a non-empty TourId; any other tour is ignored silently and no
        /// popup opens. It loads master data, copies the tour into a new AddToursViewModel, adds
        /// any room videos and featured image stored on the device, and then pushes AddToursScreen.
        /// If the service reports failure, it shows the server's message and does not navigate.
        /// </summary>
        async void btnEditTour_Click(ToursModel tourmodel)
        {
            try
            {
                //Add Video screen
                if (string.IsNullOrEmpty(tourmodel.TourId) == false)
                {

                    if (!App.IsNetworkRechable)
                    {

                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);

                        return;

                    }


                    ProgressViewModel.ShowAlert("");





                    // The view model and screen are created before the master-data call and are
                    // simply dropped if that call does not succeed.
                    AddToursViewModel addTour = new AddToursViewModel();
                    AddToursScreen addToursScreen = new AddToursScreen();


                    DropDownListResultModel Data = await TourServices.ListAllMasterDataService();



                    if (Data != null)
                    {
                        if (Data.Result)
                        {
                            // Both TourData and OldToursModel point to the same tapped instance,
                            // not to copies.
                            addTour.TourData = tourmodel;

                            addTour.PropertyTypeOrignalList = Data.Data.PropertyType;

                            // The name lists fill the pickers. The original lists with IDs are
                            // kept as well, because the lookups below match tours to entries by
                            // ID.
                            addTour.PropertyTypeList = Data.Data.PropertyType != null ? new ObservableCollection<string>(Data.Data.PropertyType.Select(p => p.Name).ToList()) : null;

                            addTour.TourStatusList = new ObservableCollection<string>(Data.Data.StatusType.Select(s => s.Name).ToList());

                            addTour.TypesOfRoomsList = new ObservableCollection<string>(Data.Data.RoomType.Select(r => r.Name).ToList());

                            addTour.RoomTypeList = Data.Data.RoomType;

                            addTour.StatusTypeList = Data.Data.StatusType;

                            addTour.OldToursModel = tourmodel;

                            addTour.SelectedCurrentTab = CurrentTab;


                            addTour.SellerName = tourmodel.SellerName;

                            addTour.SellerEmail = tourmodel.Email;

                            addTour.AllowSellerAuth = tourmodel.IsAuthorised;

                            // Only a PropertyTypeID found in the master list sets PropertyType;
                            // with no match, PropertyType stays unset.
                            var property = Data.Data.PropertyType.Where(p => p.ID == tourmodel.PropertyTypeID).FirstOrDefault();

                            if (property != null)
                            {
                                addTour.PropertyType = property.Name;
                            }



                            addTour.TourStatusTypeID = tourmodel.StatusTypeID;

                            // The tour's StatusTypeID has to be present in StatusTypeList. Without
                            // a match, FirstOrDefault returns null and reading Name throws, so the
                            // catch closes the popup and the edit screen does not open.
                            addTour.TourStatus = addTour.StatusTypeList.Where(s => s.ID == addTour.TourStatusTypeID).FirstOrDefault().Name;

                            addTour.TourAddress = tourmodel.Address;

                            addTour.ShortAddress = tourmodel.ShortAddress;

                            // ShortAddress holds the house number first and the street after a
                            // comma. With no comma, the street is left empty.
                            var SplitAddress = tourmodel.ShortAddress.Split(',');

                            // For example, "12, Main St" gives HouseOfficeNo "12" and StreetName
                            // "Main St". With "12, Main St, Unit 4", everything after the second
                            // comma is dropped.
                            addTour.HouseOfficeNo = SplitAddress[0].Trim();//House No

                            addTour.StreetName = SplitAddress.Length > 1 ? SplitAddress[1].Trim() : string.Empty;//StreetName

                            addTour.TourCity = tourmodel.City;

                            addTour.TourState = tourmodel.State;

                            addTour.TourZip = tourmodel.Zip;

                            addTour.TourMLS = tourmodel.MLS;

                            addTour.TourPropertyBedrooms = tourmodel.Bed.ToString();

                            addTour.TourPropertyBaths = tourmodel.Bath.ToString();

                            addTour.TourPropertyPrice = tourmodel.Price.ToString();

                            addTour.Latitude = tourmodel.Latitude;

                            addTour.Longitude = tourmodel.Longitude;

                            addTour.TourId = tourmodel.TourId;

                            addTour.AllowNotification = tourmodel.Notify;





                            //Featured Image & Featured Video

                            if (string.IsNullOrEmpty(tourmodel.FeaturedImage) == false)
                            {
                                // This is guarded by FeaturedImage and not by FeaturedImagePath,
                                // so the "add_video" placeholder that getToursData writes for
                                // tours without an image never reaches FeaturedImageUrl. A locally
                                // saved image below can replace this value.
                                addTour.FeaturedImageUrl = tourmodel.FeaturedImagePath;

                                addTour.FeaturedImage = tourmodel.FeaturedImage;
                            }

                            addTour.FeaturedVideo = tourmodel.FeaturedVideo;

                            addTour.FeaturedVideoURL = tourmodel.FeaturedVideo;

                            // If a featured video exists, the featured-image button is hidden and
                            // the text is shown; if not, the reverse.
                            if (!string.IsNullOrEmpty(addTour.FeaturedVideoURL)) {
                                addTour.btnFeaturedImageIsVisible = false;
                                addTour.textFeaturedImageIsVisible = true;
                            }
                            else {
                                addTour.btnFeaturedImageIsVisible = true;
                                addTour.textFeaturedImageIsVisible = false;
                            }

                            addTour.FeaturedVideoThumb = tourmodel.FeaturedVideoThumb;

                            //Branded Video

                            addTour.BrandedVideoURL = tourmodel.BrandedVideo;

                            addTour.BrandedVideo = tourmodel.BrandedVideo;

                            addTour.BrandedVideoThumb = tourmodel.BrandedVideoThumb;

                            addTour.TourVideoThumbPath = tourmodel.TourVideoThumbPath;


                            //Rooms Video

                            addTour.ScreenTitle = Keys.titleEditTours;

                            // The delete option is shown because this screen edits an existing
                            // tour.
                            addTour.IsDeleteTourVisible = true;


                            ObservableCollection<TypesOfRoomsModel> AvailableRoomsVideo = new ObservableCollection<TypesOfRoomsModel>();

                            // When no IMergeVideo implementation is registered, the object is
                            // null. In that case no local room videos or local featured image are
                            // loaded, and SelectedRoomsList keeps the default from
                            // AddToursViewModel.
                            var DependecyObj = Xamarin.Forms.DependencyService.Get<IMergeVideo>();

                            if (DependecyObj != null)
                            {
                                string[] result = await DependecyObj.GetAllLocalVideos(tourmodel.TourId);


                                string RootPath = DependecyObj.GetDocumentRootPath();

                                foreach (string videoFileName in result)
                                {
                                    // Each local file name is split on underscores. Part 0 must
                                    // parse as a short (-32768 to 32767) and becomes VideoID, and
                                    // part 2 is the room type ID. For example, parts "4", "x",
                                    // "R9" give VideoID 4 and PropertyRoomTypeID "R9". A name with
                                    // fewer than three parts throws and ends in the catch.
                                    string[] videoName = videoFileName.Split('_');

                                    var RoomTypetourVideo = new TypesOfRoomsModel();

                                    RoomTypetourVideo.PropertyRoomTypeID = videoName[2];

                                    RoomTypetourVideo.VideoID = Convert.ToInt16(videoName[0]);

                                    // The full path is the platform's document root joined to the
                                    // file name with "/". The delete handler builds paths the same
                                    // way.
                                    RoomTypetourVideo.VideoLocalPath = RootPath + "/" + videoFileName;//Local Path of Mearge Videos

                                    // The room type ID taken from the file name has to exist in
                                    // RoomTypeList; without a match, reading Name on null throws
                                    // and the edit screen does not open.
                                    RoomTypetourVideo.PropertyRoomType = addTour.RoomTypeList.Where(r => r.ID == videoName[2]).ToList().FirstOrDefault().Name;

                                    AvailableRoomsVideo.Add(RoomTypetourVideo);

                                }





                                //Featured Image
                                string LocalImagePath = await DependecyObj.GetSavedImageFromLocal(tourmodel.TourId);

                                // A saved local image takes priority over the server's:
                                // FeaturedImageUrl changes from the server path to a file
                                // ImageSource, and the raw path is stored in
                                // FeaturedImageMediaFile.
                                if (!string.IsNullOrEmpty(LocalImagePath))
                                {
                                    addTour.FeaturedImageMediaFile = LocalImagePath;
                                    addTour.FeaturedImageUrl = Xamarin.Forms.ImageSource.FromFile(LocalImagePath);
                                }





                            }



                            // Videos are sorted by VideoID in ascending order, so IDs 3, 1, 2 show
                            // as 1, 2, 3. SelectedRoomsList is set only when at least one local
                            // video was found.
                            if (AvailableRoomsVideo.Count > 0)
                            {
                                addTour.SelectedRoomsList = new ObservableCollection<TypesOfRoomsModel>(AvailableRoomsVideo.OrderBy(s => s.VideoID));
                            }




                            // The stored profile picture and company logo are turned into base64
                            // strings for the edit screen; an empty setting leaves its property
                            // unset.
                            if (string.IsNullOrEmpty(Settings.UserProfile) == false)
                            {
                                addTour.UserProfileBase64 = await Utility.GetBase64Image(Settings.UserProfile);
                            }

                            if (string.IsNullOrEmpty(Settings.CompanyLogo) == false)
                            {
                                addTour.CompanyLogoBase64 = await Utility.GetBase64Image(Settings.CompanyLogo);
                            }


                            addToursScreen.BindingContext = addTour;
                            // The screen is pushed first and the progress popup is closed after
                            // it, so the spinner stays up until navigation has started.
                            await App.Current.MainPage.Navigation.PushAsync(addToursScreen, false);
                            await BaseViewModel.ClosePopup(false);
                            AvailableRoomsVideo = null;
                            DependecyObj = null;
                        }
                        else {
                            await BaseViewModel.ClosePopup(false);
                            AlertPopupViewModel.Alert(Data.Message.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);
                        }



                    }
                    else {
                        await BaseViewModel.ClosePopup(false);
                        AlertPopupViewModel.Alert(Data.Message.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);
                    }




                    addTour = null;
                    addToursScreen = null;
                    Data = null;




                }
            }
            catch (Exception ex)
            {

                await BaseViewModel.ClosePopup(false);
            }
        }

        public ICommand btnDeleteTour_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(btnDeleteTour_Click);
            }
        }

        /// <summary>
        /// Asks for confirmation first. Only after the user confirms does it check connectivity,
        /// call the service to delete the tour, delete that tour's video files from the device, and
        /// remove the tour from MyToursList.
        /// </summary>
        async void btnDeleteTour_Click(ToursModel tourmodel)
        {
            try
            {

                ConfirmAlertPopupView showconfirm = new ConfirmAlertPopupView();
                ConfirmPopupViewModel confirm = new ConfirmPopupViewModel();


                confirm.Title = Keys.DeleteCapsText;
                confirm.LeftButtonName = Keys.CancelCapsText;
                confirm.RightButtonName = Keys.DeleteCapsText;
                confirm.Message = "ARE YOU SURE YOU WANT TO DELETE TOUR?";
                showconfirm.BindingContext = confirm;

                // The result handler is attached after ShowPopup returns, and it is what runs on
                // the user's choice; this method does not wait for that choice itself.
                await ShowPopup(showconfirm);



                confirm.ConfirmResult = async (sender, e) =>
                    {

                        // A true result closes the popup and deletes nothing; only false goes on
                        // to the delete.
                        if (e)
                        {
                            await ClosePopup(false);
                            return;
                        }

                        await ClosePopup(false);


                        // An empty TourId ends here with no request sent and no message.
                        if (string.IsNullOrEmpty(tourmodel.TourId) == false)
                        {



                            if (!App.IsNetworkRechable)
                            {

                                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);

                                return;

                            }


                            ProgressViewModel.ShowAlert("");


                            // The request sends Mode 3 along with the tour's TourId and the
                            // current user's id and name. Most other fields are copied from the
                            // tour, but PropertyTypeID is a fixed literal and not the tour's own
                            // value.
                            InsertUpdateDeleteToursResultModel Data = await TourServices.InsertUpdateDeleteToursService(new ToursModel()
                            {
                                SellerName = tourmodel.SellerName,
                                IsAuthorised = tourmodel.IsAuthorised,
                                PropertyTypeID = "D4B5E647-F29E-494B-BE67-A1055F6CC7A5",
                                Status = tourmodel.Status,
                                Address = tourmodel.Address,
                                City = tourmodel.City,
                                State = tourmodel.State,
                                Zip = tourmodel.Zip,
                                MLS = tourmodel.MLS,
                                Bed = tourmodel.Bed,
                                Bath = tourmodel.Bath,
                                Price = tourmodel.Price,
                                Latitude = tourmodel.Latitude,
                                Longitude = tourmodel.Longitude,
                                FeaturedImage = tourmodel.FeaturedImage,
                                FeaturedVideo = tourmodel.FeaturedVideo,
                                FeaturedVideoThumb = tourmodel.FeaturedVideoThumb,
                                Email = tourmodel.Email,
                                Mode = 3,
                                UserID = Settings.UserId,
                                TourId = tourmodel.TourId,
                                AgentName = Settings.UserName

                            });



                            if (Data != null)
                            {
                                if (Data.Result)
                                {
                                    // Local files are removed only after the server confirms the
                                    // delete, so a failed request leaves the device's videos
                                    // untouched.
                                    var DependecyObj = Xamarin.Forms.DependencyService.Get<IMergeVideo>();
                                    if (DependecyObj != null)
                                    {
                                        ObservableCollection<string> videoPaths = new ObservableCollection<string>();

                                        //Get All local videos To Remove
                                        string[] result = await DependecyObj.GetAllLocalVideos(tourmodel.TourId);
                                        string RootPath = DependecyObj.GetDocumentRootPath();
                                        foreach (var item in result)
                                        {
                                            var path = RootPath + "/" + item;
                                            videoPaths.Add(path);
                                        }

                                        DependecyObj.RemoveLocalVideos(videoPaths);

                                        videoPaths = null;

                                    }

                                    await ClosePopup(false);

                                    // The tapped item is removed from the bound collection so the
                                    // list updates without another load.
                                    MyToursList.Remove(tourmodel);

                                    DependecyObj = null;

                                }
                                else
                                {
                                    await ClosePopup(false);
                                    AlertPopupViewModel.Alert(Data.Message.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);

                                }



                            }
                            else
                            {
                                await ClosePopup(false);
                                // A null response gets this fixed message, while a failed result
                                // shows the message the server sent.
                                AlertPopupViewModel.Alert("UNABLE TO DELETE TOUR. PLEASE TRY AGAIN.", Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);

                            }


                            Data = null;






                        }



                    };


                confirm = null;







            }
            catch (Exception ex)
            {

                await BaseViewModel.ClosePopup(false);
            }
        }


        public ICommand btnCopyTextToClipboard_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(btnCopyTextToClipboard_Click);
            }
        }

        /// <summary>
        /// Copies the tour's TourVideoPath to the clipboard and confirms with an alert. An empty
        /// link returns silently. No network check happens because no service is called.
        /// </summary>
        async void btnCopyTextToClipboard_Click(ToursModel tourmodel)
        {


            try
            {

                var videoLink = tourmodel.TourVideoPath;

                if (string.IsNullOrEmpty(videoLink))
                    return;

                await Plugin.Share.CrossShare.Current.SetClipboardText(videoLink, "");


                AlertPopupViewModel.Alert("URL COPIED TO CLIPBOARD", Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);
            }
            catch (Exception ex)
            {

                await BaseViewModel.ClosePopup(false);
            }
        }



        public ICommand ShareMyTourDetail_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(ShareMyTourDetail);
            }
        }


        /// <summary>
        /// The connectivity check comes before the empty-link check, so when offline the alert
        /// appears even for a tour that has no link. The shared text is TourVideoPath and the title
        /// is the fixed subject in upper case.
        /// </summary>
        public async void ShareMyTourDetail(ToursModel Tour)
        {



            try
            {


                if (!App.IsNetworkRechable)
                {

                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);

                    return;

                }





                string subject = "RenmeTo - see the tour now";



                string message = Tour.TourVideoPath;

                if (string.IsNullOrEmpty(message))
                    return;


                await CrossShare.Current.Share(new Plugin.Share.Abstractions.ShareMessage
                {
                    Text = message,
                    Title = subject.ToUpper()


                });

            }
            catch (Exception)
            {

            }
        }


        public ICommand PlayMyTourVideo_ClickCommand
        {
            get
            {
                return new Command<ToursModel>(PlayMyTourVideo_Click);
            }
        }




        /// <summary>
        /// Chooses the video the same way IsURLVisible does: FeaturedVideo on the MLS tab and
        /// BrandedVideo on every other tab. An empty value returns before the network check, with
        /// no alert. Otherwise it looks up the video's details and plays the first file's link in
        /// PreviewVideoScreen.
        /// </summary>
        public async void PlayMyTourVideo_Click(ToursModel tourmodel)
        {
            try
            {
                string path = "";

                if (CurrentTab.Equals(Keys.tabBranded))
                {
                    path = tourmodel.BrandedVideo;
                }
                else if (CurrentTab.Equals(Keys.tabMLS))
                {
                    path = tourmodel.FeaturedVideo;
                }
                else
                {
                    path = tourmodel.BrandedVideo;
                }



                if (string.IsNullOrEmpty(path))
                {
                    return;
                }



                if (!App.IsNetworkRechable)
                {

                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);

                    return;

                }


                ProgressViewModel.ShowAlert("");

                VideoVimeoResponseModel response = await MultimediaServices.GetVideodetailonVimeo(path);

                if (response != null)
                {
                    string url = "";
                    // Two conditions are needed to play: at least one file entry and a status
                    // exactly equal to "available", compared case-sensitively. If either fails,
                    // the same not-available message is shown.
                    if (response.files != null && response.files.Count() > 0)
                    {
                        if (response.status == "available")
                        {
                            // Only the first file's link is used; any other entries are ignored.
                            url = response.files[0].link;




                            PreviewVideoScreen previewVideoScreen = new PreviewVideoScreen();
                            PreviewVideoPopupViewModel preview = new PreviewVideoPopupViewModel();
                            preview.VideoUrl = url;
                            preview.IsNavigateToPropertyActionsScreen = true;
                            // The preview gets the tour and IsNavigateToPropertyActionsScreen set
                            // to true, and VideoPlayerAction is PLAY so playback starts when the
                            // screen opens.
                            preview.toursModel = tourmodel;
                            preview.VideoPlayerAction = VideoState.PLAY;


                            previewVideoScreen.BindingContext = preview;



                            await App.Current.MainPage.Navigation.PushAsync(previewVideoScreen, false);
                            await BaseViewModel.ClosePopup(false);
                        }
                        else
                        {
                            await BaseViewModel.ClosePopup(false);

                            AlertPopupViewModel.Alert(Keys.VimeoVideoNotAvailableMsg.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);
                        }
                    }
                    else
                    {
                        await BaseViewModel.ClosePopup(false);

                        AlertPopupViewModel.Alert(Keys.VimeoVideoNotAvailableMsg.ToUpper(), Keys.OkCapsText, Xamarin.Forms.TextAlignment.Center);
                    }


                }
                else
                {
                    // A null response only closes the popup, with no alert.
                    await BaseViewModel.ClosePopup(false);
                }




            }
            catch (Exception ex)
            {

                await BaseViewModel.ClosePopup(false);
            }
        }


    }
}
