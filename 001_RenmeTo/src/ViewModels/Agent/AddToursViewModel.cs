/*
 * Runs the agent's add and edit tour flow, pushing each step's screen with this same instance as
 * its BindingContext so every screen reads and writes one shared set of form values. The seller
 * step loads the lookup lists once and pushes the property step. Saving there builds a ToursModel
 * in TourInput, posts it and pushes the media screen. On the media screen, room videos recorded
 * with the camera plugin collect in SelectedRoomsList; finishing watermarks them, merges them into
 * the MLS video and derives the branded video through the IMergeVideo platform service. The last
 * screen uploads both videos and saves the tour again with their returned IDs. The order matters:
 * TourId comes from the first save and turns later saves into updates, FeaturedImage must be
 * uploaded before finishing, and the two video paths must exist before uploading.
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
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Agent
{
    /// <summary>
    /// One instance serves the whole tour form: AddToursScreen (seller), AddToursNextScreen
    /// (property) and the tour media screens. An empty TourId means a new tour.
    /// </summary>
    public class AddToursViewModel : BaseViewModel
    {
        #region Tour Properties

        public DateTime TourDate { get; set; } = DateTime.Now;

        /// <summary>
        /// The tour as it came from the list or the server, kept while the form edits a copy.
        /// </summary>
        public ToursModel TourData { get; set; }
        public ToursModel OldToursModel { get; set; }

        /// <summary>
        /// The My tours tab the tour was opened from.
        /// </summary>
        public string SelectedCurrentTab { get; set; }

        /// <summary>
        /// The tour options of ListSubOptionsAsync.
        /// </summary>
        public ObservableCollection<SubOptionsModel> InitData { get; set; }

        /// <summary>
        /// Null or empty makes TourInput send Mode 1 and makes delete do nothing.
        /// btnAddTourMedia_Click stores the ID from the server's reply, so the same form's next
        /// save goes out as Mode 2 and updates the tour instead of inserting another one.
        /// </summary>
        public string TourId { get; set; }

        /// <summary>
        /// Each backed property here raises SetPropertyChanged in its setter so the bound screens
        /// refresh; plain auto-properties such as TourCity raise nothing.
        /// </summary>
        private string _SellerName { get; set; }
        public string SellerName
        {
            get { return _SellerName; }
            set
            {
                _SellerName = value;
                SetPropertyChanged(nameof(SellerName));
            }
        }

        private string _SellerEmail { get; set; }
        public string SellerEmail
        {
            get { return _SellerEmail; }
            set
            {
                _SellerEmail = value;
                SetPropertyChanged(nameof(SellerEmail));
            }
        }

        private bool _AllowSellerAuth { get; set; }
        /// <summary>
        /// TourInput sends this flag as IsAuthorised.
        /// </summary>
        public bool AllowSellerAuth
        {
            get { return _AllowSellerAuth; }
            set
            {
                _AllowSellerAuth = value;
                // The check box image always follows the flag.
                AllowSellerAuthImage = value ? "agree_check" : "agree_checkbox";
                SetPropertyChanged(nameof(AllowSellerAuth));
            }
        }

        /// <summary>
        /// The default matches the flag's default of false, so an untouched form shows an unchecked
        /// box that agrees with AllowSellerAuth.
        /// </summary>
        private string _AllowSellerAuthImage { get; set; } = "agree_checkbox";
        public string AllowSellerAuthImage
        {
            get { return _AllowSellerAuthImage; }
            set
            {
                _AllowSellerAuthImage = value;
                SetPropertyChanged(nameof(AllowSellerAuthImage));
            }
        }

        /// <summary>
        /// Raises no change notification; TourInput sends it as Notify.
        /// </summary>
        public bool AllowNotification { get; set; }

        #endregion

        #region Lookup Lists

        /// <summary>
        /// The master lists with their IDs; the pickers show only the names.
        /// </summary>
        public ObservableCollection<PropertyType> PropertyTypeOrignalList { get; set; }
        /// <summary>
        /// The full records with IDs. TourInput and TakeVideo_Click map a picked name back to its
        /// ID by taking the first record with that name, so two records sharing a name resolve to
        /// the first one.
        /// </summary>
        public ObservableCollection<StatusType> StatusTypeList { get; set; }
        public ObservableCollection<RoomType> RoomTypeList { get; set; }

        /// <summary>
        /// The picker lists hold names only, projected from the master lists in
        /// btnAddToursNext_Click in the same order.
        /// </summary>
        private ObservableCollection<string> _PropertyTypeList { get; set; }
        public ObservableCollection<string> PropertyTypeList
        {
            get { return _PropertyTypeList; }
            set
            {
                _PropertyTypeList = value;
                SetPropertyChanged(nameof(PropertyTypeList));
            }
        }

        private ObservableCollection<string> _TourStatusList { get; set; }
        public ObservableCollection<string> TourStatusList
        {
            get { return _TourStatusList; }
            set
            {
                _TourStatusList = value;
                SetPropertyChanged(nameof(TourStatusList));
            }
        }

        private ObservableCollection<string> _TypesOfRoomsList { get; set; }
        public ObservableCollection<string> TypesOfRoomsList
        {
            get { return _TypesOfRoomsList; }
            set
            {
                _TypesOfRoomsList = value;
                SetPropertyChanged(nameof(TypesOfRoomsList));
            }
        }

        #endregion

        #region Property Properties

        private string _PropertyType { get; set; }
        /// <summary>
        /// The name picked in the picker. TourInput turns it into PropertyTypeID through
        /// PropertyTypeOrignalList, and a name with no match sends a null ID.
        /// </summary>
        public string PropertyType
        {
            get { return _PropertyType; }
            set
            {
                _PropertyType = value;
                SetPropertyChanged(nameof(PropertyType));
            }
        }

        public string TourStatusTypeID { get; set; }

        private string _TourStatus { get; set; }
        /// <summary>
        /// Sent both as Status and, mapped through StatusTypeList, as StatusTypeID. It also picks
        /// which video btnFinalVideo_PlayCommand plays.
        /// </summary>
        public string TourStatus
        {
            get { return _TourStatus; }
            set
            {
                _TourStatus = value;
                SetPropertyChanged(nameof(TourStatus));
            }
        }

        private string _TourAddress { get; set; }
        /// <summary>
        /// Also written on each room video as part of the watermark, and given as the name of both
        /// uploaded videos.
        /// </summary>
        public string TourAddress
        {
            get { return _TourAddress; }
            set
            {
                _TourAddress = value;
                SetPropertyChanged(nameof(TourAddress));
            }
        }

        private string _TourAddressOptional { get; set; }
        public string TourAddressOptional
        {
            get { return _TourAddressOptional; }
            set
            {
                _TourAddressOptional = value;
                SetPropertyChanged(nameof(TourAddressOptional));
            }
        }

        /// <summary>
        /// "12, Main St": the house or office number and the street, joined by a comma.
        /// </summary>
        public string ShortAddress { get; set; }

        private string _HouseOfficeNo { get; set; }
        /// <summary>
        /// TourInput joins this with StreetName to build ShortAddress, so "12" and "Main St" become
        /// "12, Main St".
        /// </summary>
        public string HouseOfficeNo
        {
            get { return _HouseOfficeNo; }
            set
            {
                _HouseOfficeNo = value;
                SetPropertyChanged(nameof(HouseOfficeNo));
            }
        }

        private string _StreetName { get; set; }
        public string StreetName
        {
            get { return _StreetName; }
            set
            {
                _StreetName = value;
                SetPropertyChanged(nameof(StreetName));
            }
        }

        public string TourCity { get; set; }

        private string _TourState { get; set; }
        public string TourState
        {
            get { return _TourState; }
            set
            {
                _TourState = value;
                SetPropertyChanged(nameof(TourState));
            }
        }

        private string _TourZip { get; set; }
        public string TourZip
        {
            get { return _TourZip; }
            set
            {
                _TourZip = value;
                SetPropertyChanged(nameof(TourZip));
            }
        }

        private string _TourMLS { get; set; }
        public string TourMLS
        {
            get { return _TourMLS; }
            set
            {
                _TourMLS = value;
                SetPropertyChanged(nameof(TourMLS));
            }
        }

        private string _TourPropertyBedrooms { get; set; }
        /// <summary>
        /// Bedrooms and baths are typed as text; ToNumber parses them and the int cast truncates,
        /// so "2.5" baths is sent as 2 and text that is not a number is sent as 0.
        /// </summary>
        public string TourPropertyBedrooms
        {
            get { return _TourPropertyBedrooms; }
            set
            {
                _TourPropertyBedrooms = value;
                SetPropertyChanged(nameof(TourPropertyBedrooms));
            }
        }

        private string _TourPropertyBaths { get; set; }
        public string TourPropertyBaths
        {
            get { return _TourPropertyBaths; }
            set
            {
                _TourPropertyBaths = value;
                SetPropertyChanged(nameof(TourPropertyBaths));
            }
        }

        private string _TourPropertyPrice { get; set; }
        /// <summary>
        /// Price is parsed the same way but stays a double, so "199.99" keeps its fraction.
        /// </summary>
        public string TourPropertyPrice
        {
            get { return _TourPropertyPrice; }
            set
            {
                _TourPropertyPrice = value;
                SetPropertyChanged(nameof(TourPropertyPrice));
            }
        }

        /// <summary>
        /// Passed to the server unchanged as strings; no shown code parses them.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }

        public bool IsDeleteTourVisible { get; set; }

        #endregion

        #region Media Properties

        private ImageSource _FeaturedImageUrl { get; set; }
        /// <summary>
        /// The display source. UploadFeaturedImage_Click builds it from the local copy after a
        /// successful upload, not from the server's value.
        /// </summary>
        public ImageSource FeaturedImageUrl
        {
            get { return _FeaturedImageUrl; }
            set
            {
                _FeaturedImageUrl = value;
                SetPropertyChanged(nameof(FeaturedImageUrl));
            }
        }

        /// <summary>
        /// The value the upload service returns. btnAddTourMediaNext_Click will not build videos
        /// while it is empty, and TourInput sends it.
        /// </summary>
        public string FeaturedImage { get; set; }
        /// <summary>
        /// Path of the featured image saved on the phone, if any.
        /// </summary>
        public string FeaturedImageMediaFile { get; set; }

        /// <summary>
        /// The plain names hold the IDs returned by the video uploads, the URL names hold local
        /// paths of the merged files, and the thumbs pass through TourInput unchanged.
        /// </summary>
        public string FeaturedVideo { get; set; }
        public string FeaturedVideoURL { get; set; }
        public string FeaturedVideoThumb { get; set; }
        public string BrandedVideo { get; set; }
        public string BrandedVideoURL { get; set; }
        public string BrandedVideoThumb { get; set; }
        public string TourVideoThumbPath { get; set; }

        /// <summary>
        /// Base64 image strings written on the branded video; btnAddTourMediaNext_Click fills them
        /// from Settings only when they are still empty.
        /// </summary>
        public string UserProfileBase64 { get; set; }
        public string CompanyLogoBase64 { get; set; }

        /// <summary>
        /// A tour without a featured video shows the featured image button, one with a video shows
        /// the text instead.
        /// </summary>
        private bool _btnFeaturedImageIsVisible { get; set; } = true;
        public bool btnFeaturedImageIsVisible
        {
            get { return _btnFeaturedImageIsVisible; }
            set
            {
                _btnFeaturedImageIsVisible = value;
                SetPropertyChanged(nameof(btnFeaturedImageIsVisible));
            }
        }

        private bool _textFeaturedImageIsVisible { get; set; }
        public bool textFeaturedImageIsVisible
        {
            get { return _textFeaturedImageIsVisible; }
            set
            {
                _textFeaturedImageIsVisible = value;
                SetPropertyChanged(nameof(textFeaturedImageIsVisible));
            }
        }

        /// <summary>
        /// The room videos recorded for the tour, in recording order.
        /// </summary>
        private ObservableCollection<TypesOfRoomsModel> _SelectedRoomsList { get; set; } = new ObservableCollection<TypesOfRoomsModel>();
        /// <summary>
        /// Assigning a whole new collection recomputes the button states here. Add, Remove and
        /// index writes bypass this setter, so TakeVideo_Click and btnDeleteTourVideo_Click call
        /// RoomVideosChanged themselves.
        /// </summary>
        public ObservableCollection<TypesOfRoomsModel> SelectedRoomsList
        {
            get { return _SelectedRoomsList; }
            set
            {
                _SelectedRoomsList = value;
                SetPropertyChanged(nameof(SelectedRoomsList));
                RoomVideosChanged();
            }
        }

        /// <summary>
        /// The room chosen in the room picker.
        /// </summary>
        private string _RoomType { get; set; }
        /// <summary>
        /// TakeVideo_Click matches this name against RoomTypeList and clears it once the camera
        /// returns.
        /// </summary>
        public string RoomType
        {
            get { return _RoomType; }
            set
            {
                _RoomType = value;
                SetPropertyChanged(nameof(RoomType));
            }
        }

        /// <summary>
        /// RoomVideosChanged compares this for equality with the video count, so the max-reached
        /// text shows only when the count matches exactly: with a limit of 3 it shows at 3 videos.
        /// </summary>
        public int MaxVideoLimite { get; set; }

        private bool _MinNotReachedTextIsVisible { get; set; }
        public bool MinNotReachedTextIsVisible
        {
            get { return _MinNotReachedTextIsVisible; }
            set
            {
                _MinNotReachedTextIsVisible = value;
                SetPropertyChanged(nameof(MinNotReachedTextIsVisible));
            }
        }

        private bool _TakeVideoPopupIsVisible { get; set; }
        public bool TakeVideoPopupIsVisible
        {
            get { return _TakeVideoPopupIsVisible; }
            set
            {
                _TakeVideoPopupIsVisible = value;
                SetPropertyChanged(nameof(TakeVideoPopupIsVisible));
            }
        }

        private bool _TakeVideoPopupMaxReachTextIsVisible { get; set; }
        public bool TakeVideoPopupMaxReachTextIsVisible
        {
            get { return _TakeVideoPopupMaxReachTextIsVisible; }
            set
            {
                _TakeVideoPopupMaxReachTextIsVisible = value;
                SetPropertyChanged(nameof(TakeVideoPopupMaxReachTextIsVisible));
            }
        }

        private bool _btnFinishTourIsVisible { get; set; }
        /// <summary>
        /// Set only by RoomVideosChanged, true while at least one room video is in the list.
        /// </summary>
        public bool btnFinishTourIsVisible
        {
            get { return _btnFinishTourIsVisible; }
            set
            {
                _btnFinishTourIsVisible = value;
                SetPropertyChanged(nameof(btnFinishTourIsVisible));
            }
        }

        private Color _btnFinishTourBGColor { get; set; }
        public Color btnFinishTourBGColor
        {
            get { return _btnFinishTourBGColor; }
            set
            {
                _btnFinishTourBGColor = value;
                SetPropertyChanged(nameof(btnFinishTourBGColor));
            }
        }

        private Color _btnFinishTourFontColor { get; set; }
        public Color btnFinishTourFontColor
        {
            get { return _btnFinishTourFontColor; }
            set
            {
                _btnFinishTourFontColor = value;
                SetPropertyChanged(nameof(btnFinishTourFontColor));
            }
        }

        private Color _btnAddVideoBGColor { get; set; }
        public Color btnAddVideoBGColor
        {
            get { return _btnAddVideoBGColor; }
            set
            {
                _btnAddVideoBGColor = value;
                SetPropertyChanged(nameof(btnAddVideoBGColor));
            }
        }

        private string _btnAddVideoBottomText { get; set; }
        public string btnAddVideoBottomText
        {
            get { return _btnAddVideoBottomText; }
            set
            {
                _btnAddVideoBottomText = value;
                SetPropertyChanged(nameof(btnAddVideoBottomText));
            }
        }

        private Color _btnAddVideoBottomTextColor { get; set; }
        public Color btnAddVideoBottomTextColor
        {
            get { return _btnAddVideoBottomTextColor; }
            set
            {
                _btnAddVideoBottomTextColor = value;
                SetPropertyChanged(nameof(btnAddVideoBottomTextColor));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each getter builds a new Command on every read, and none has a CanExecute, so a bound
        /// button is always enabled.
        /// </summary>
        public ICommand btnAllowSellerAuth_ClickCommand
        {
            get { return new Command(btnAllowSellerAuth_Click); }
        }

        public ICommand btnAddToursNext_ClickCommand
        {
            get { return new Command(btnAddToursNext_Click); }
        }

        public ICommand btnAddTourMedia_ClickCommand
        {
            get { return new Command(btnAddTourMedia_Click); }
        }

        public ICommand btnDeleteTour_ClickCommand
        {
            get { return new Command(btnDeleteTour_Click); }
        }

        public ICommand UploadFeaturedImage_ClickCommand
        {
            get { return new Command(UploadFeaturedImage_Click); }
        }

        public ICommand TakeVideo_ClickCommand
        {
            get { return new Command(TakeVideo_Click); }
        }

        public ICommand TakeVideoPopupDone_ClickCommand
        {
            // Only hides the popup; the video just recorded stays in SelectedRoomsList.
            get { return new Command(() => TakeVideoPopupIsVisible = false); }
        }

        public ICommand TakeVideoPopupPreview_ClickCommand
        {
            // With no SavedVideo yet, PreviewVideo gets null and returns without opening anything.
            get { return new Command(() => PreviewVideo(SavedVideo?.VideoLocalPath)); }
        }

        public ICommand TakeVideoPopupRetake_ClickCommand
        {
            // A null SavedVideo fails RetakeVideo's index check, so nothing happens.
            get { return new Command(() => RetakeVideo(SavedVideo)); }
        }

        public ICommand PreviewLocalVideo_ClickCommand
        {
            // The row's CommandParameter supplies the path or the room video for these three
            // commands.
            get { return new Command<string>(PreviewVideo); }
        }

        public ICommand btnRetake_ClickCommand
        {
            get { return new Command<TypesOfRoomsModel>(RetakeVideo); }
        }

        public ICommand btnDeleteTourVideo_ClickCommand
        {
            get { return new Command<TypesOfRoomsModel>(btnDeleteTourVideo_Click); }
        }

        public ICommand btnAddTourMediaNext_ClickCommand
        {
            get { return new Command(btnAddTourMediaNext_Click); }
        }

        /// <summary>
        /// Plays the tour video of the tour's status: the MLS video for an MLS tour, else the
        /// branded one, as My tours does.
        /// </summary>
        public ICommand btnFinalVideo_PlayCommand
        {
            get { return new Command(() => PreviewVideo(TourStatus == Keys.tabMLS ? FeaturedVideoURL : BrandedVideoURL)); }
        }

        public ICommand btnFinalVideoRetake_ClickCommand
        {
            // Pops back to the media screen. SelectedRoomsList and the recorded files are
            // unchanged, so the user can re-record rooms and finish again.
            get { return new Command(async () => await App.Current.MainPage.Navigation.PopAsync(false)); }
        }

        public ICommand btnUpdateTourMedia_ClickCommand
        {
            get { return new Command(btnUpdateTourMedia_Click); }
        }

        #endregion

        #region Button Actions

        /// <summary>
        /// Flips the seller authorisation; the setter swaps the check box image.
        /// </summary>
        public void btnAllowSellerAuth_Click()
        {
            AllowSellerAuth = !AllowSellerAuth;
        }

        /// <summary>
        /// Goes on from the seller step to the property step on the same view model. A form opened
        /// without the lookup lists loads them first.
        /// </summary>
        public async void btnAddToursNext_Click()
        {
            try
            {
                // Checked before any spinner opens, so going offline only shows the alert.
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // The lists are loaded once per instance. Because all of them are assigned
                // together, this single null test stands for all of them, and a form opened from
                // edit with lists already set skips the request.
                if (PropertyTypeOrignalList == null)
                {
                    // The spinner is closed right after the request returns, before the result is
                    // looked at, so every branch below runs with it closed.
                    ProgressViewModel.ShowAlert("");
                    DropDownListResultModel Data = await TourServices.ListAllMasterDataService();
                    await ClosePopup(false);

                    if (Data == null || !Data.Result)
                    {
                        // A null result closes the spinner silently; a failed one shows its message.
                        if (Data != null)
                            AlertPopupViewModel.Alert(Data.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        return;
                    }

                    // The master lists are kept for ID lookups, and the name lists are projected
                    // in the same order for the pickers.
                    PropertyTypeOrignalList = Data.Data.PropertyType;
                    PropertyTypeList = Data.Data.PropertyType != null ? new ObservableCollection<string>(Data.Data.PropertyType.Select(p => p.Name).ToList()) : null;
                    TourStatusList = new ObservableCollection<string>(Data.Data.StatusType.Select(s => s.Name).ToList());
                    TypesOfRoomsList = new ObservableCollection<string>(Data.Data.RoomType.Select(r => r.Name).ToList());
                    RoomTypeList = Data.Data.RoomType;
                    StatusTypeList = Data.Data.StatusType;
                }

                // The property screen gets this instance, so it edits the same state the seller
                // screen filled.
                await App.Current.MainPage.Navigation.PushAsync(new AddToursNextScreen { BindingContext = this }, false);
            }
            catch (Exception ex)
            {
                // Any exception closes the popup and leaves the user on the current screen.
                await ClosePopup(false);
            }
        }

        /// <summary>
        /// Saves the tour, Mode 1 for a new one and Mode 2 for an existing one, then goes on to its
        /// media. A failed save shows the server's message and stays on the form.
        /// </summary>
        public async void btnAddTourMedia_Click()
        {
            try
            {
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                ProgressViewModel.ShowAlert("");

                // TourInput chooses Mode 1 or 2 from TourId.
                InsertUpdateDeleteToursResultModel Data = await TourServices.InsertUpdateDeleteToursService(TourInput());

                await ClosePopup(false);

                if (Data != null && Data.Result)
                {
                    // The server's tour replaces TourData, and its ID is kept so that pressing
                    // again, or the final media save, updates this tour.
                    TourData = Data.Data;
                    TourId = Data.Data.TourId;

                    // A new tour's form is titled ADD TOUR MEDIA on the media screens;
                    // AddToursNextScreen sets it back when it appears again.
                    if (ScreenTitle == Keys.titleAddTours)
                    {
                        ScreenTitle = Keys.titleAddTourMedia;
                    }

                    // The media screen is bound to this instance as well, so the seller and
                    // property values stay available for the watermark and the final save.
                    await App.Current.MainPage.Navigation.PushAsync(new AddTourMediaScreen { BindingContext = this }, false);

                    // My tours underneath reads its tab again, so it shows the saved values.
                    var myTours = App.Current.MainPage.Navigation.NavigationStack.Select(page => page.BindingContext).OfType<MyToursViewModel>().FirstOrDefault();
                    // The number passed is the tab's position among Branded, MLS, Pending and Sold
                    // plus one, so an MLS tab passes 2; a CurrentTab matching none gives -1 + 1 =
                    // 0.
                    myTours?.getToursData(Array.IndexOf(new[] { Keys.tabBranded, Keys.tabMLS, Keys.tabPending, Keys.tabSold }, myTours.CurrentTab) + 1);
                }
                else if (Data != null)
                {
                    AlertPopupViewModel.Alert(Data.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                await ClosePopup(false);
            }
        }

        /// <summary>
        /// Deletes the tour (Mode 3) once the user confirms, then shows My tours again.
        /// </summary>
        public async void btnDeleteTour_Click()
        {
            try
            {
                ConfirmAlertPopupView showconfirm = new ConfirmAlertPopupView();
                ConfirmPopupViewModel confirm = new ConfirmPopupViewModel(Keys.DeleteCapsText, "ARE YOU SURE YOU WANT TO DELETE TOUR?", Keys.CancelCapsText, Keys.DeleteCapsText);
                showconfirm.BindingContext = confirm;

                // ConfirmResult is assigned after the popup is shown, and the popup's buttons call
                // it when tapped.
                await ShowPopup(showconfirm);

                // A true result is the left Cancel button.
                confirm.ConfirmResult = async (sender, e) =>
                {
                    await ClosePopup(false);

                    // An unsaved form has no TourId, so tapping Delete there only closes the
                    // popup.
                    if (e || string.IsNullOrEmpty(TourId))
                        return;

                    if (!App.IsNetworkRechable)
                    {
                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        return;
                    }

                    ProgressViewModel.ShowAlert("");

                    // A delete carries only the tour ID and the agent; the server needs no form
                    // values for Mode 3.
                    InsertUpdateDeleteToursResultModel Data = await TourServices.InsertUpdateDeleteToursService(new ToursModel()
                    {
                        Mode = 3,
                        TourId = TourId,
                        UserID = Settings.UserId,
                        AgentName = Settings.UserName
                    });

                    await ClosePopup(false);

                    if (Data != null && Data.Result)
                    {
                        // Popping to root first removes the deleted tour's form screens before My
                        // tours opens.
                        await App.Current.MainPage.Navigation.PopToRootAsync(false);
                        Open_MyToursScreen();
                    }
                    else if (Data != null)
                    {
                        AlertPopupViewModel.Alert(Data.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                };
            }
            catch (Exception ex)
            {
                await ClosePopup(false);
            }
        }

        /// <summary>
        /// The room video the take-video popup is about: the one just recorded or retaken.
        /// </summary>
        TypesOfRoomsModel SavedVideo { get; set; }

        /// <summary>
        /// The finish button shows once a room video is recorded, MIN NOT REACHED while none is;
        /// on Android the screen sizes its room list to the rows.
        /// </summary>
        void RoomVideosChanged()
        {
            // With two videos the finish button shows and MIN NOT REACHED hides; with none it is
            // the other way round.
            btnFinishTourIsVisible = SelectedRoomsList.Count > 0;
            MinNotReachedTextIsVisible = SelectedRoomsList.Count == 0;
            TakeVideoPopupMaxReachTextIsVisible = SelectedRoomsList.Count == MaxVideoLimite;
            // A static event, so the screen that subscribed resizes its list; the null check skips
            // it when nobody listens.
            AddTourMediaScreen.SelectedRoomsListChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Picks the featured image, keeps a copy on the phone (found again when the tour is edited)
        /// and uploads it; the tour gets it when its media is saved.
        /// </summary>
        public void UploadFeaturedImage_Click()
        {
            try
            {
                // The callback gets the picked file's path; an empty path means the user
                // cancelled.
                ImagePicker(async (file) =>
                {
                    if (string.IsNullOrEmpty(file))
                        return;

                    if (!App.IsNetworkRechable)
                    {
                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        return;
                    }

                    var MediaService = DependencyService.Get<IMergeVideo>();
                    // The bytes are saved under a name built from TourId, the name later used to
                    // find the image again when the tour is edited.
                    string localImage = MediaService?.SaveImageInLocal(File.ReadAllBytes(file), TourId + "_featuredimage.jpg");
                    // When the platform service is missing or saves nothing, the picked file
                    // itself is uploaded and shown.
                    if (string.IsNullOrEmpty(localImage))
                        localImage = file;

                    ProgressViewModel.ShowAlert("");
                    CommonResponseModel fileUploadModel = await MultimediaServices.UploadImageService(localImage, "featured");
                    await ClosePopup(false);

                    if (fileUploadModel != null && fileUploadModel.Result)
                    {
                        // The server's value goes to the tour, and the local path backs the
                        // on-screen image.
                        FeaturedImage = fileUploadModel.Data;
                        FeaturedImageMediaFile = localImage;
                        FeaturedImageUrl = ImageSource.FromFile(localImage);
                    }
                    else
                    {
                        AlertPopupViewModel.Alert("FAILED TO UPLOAD FEATURE IMAGE.", Keys.OkCapsText, TextAlignment.Center);
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Records a video of the room chosen in the room picker. The camera saves it in the phone's
        /// videos folder as "{VideoID}_{TourId}_{room type ID}_{time}.mp4", the name the edit
        /// screens read the room videos back by.
        /// </summary>
        public async void TakeVideo_Click()
        {
            try
            {
                // No room is matched while the picker is empty, so the camera does not open.
                RoomType room = RoomTypeList?.Where(r => r.Name == RoomType).FirstOrDefault();
                if (room == null)
                    return;

                // The new ID is the highest existing ID plus one, not the count plus one, so IDs
                // stay unique after deletions: with IDs 1 and 3 left, the next is 4.
                int videoID = SelectedRoomsList.Count > 0 ? SelectedRoomsList.Max(v => v.VideoID) + 1 : 1;
                MediaFile video = await CrossMedia.Current.TakeVideoAsync(new StoreVideoOptions { Name = VideoFileName(videoID, room.ID) });

                // The picker is cleared so that the same room can be chosen again for another video.
                RoomType = null;
                // A null video means the camera was cancelled; the picker is already cleared and
                // nothing is added.
                if (video == null)
                    return;

                SavedVideo = new TypesOfRoomsModel()
                {
                    VideoID = videoID,
                    PropertyRoomTypeID = room.ID,
                    PropertyRoomType = room.Name,
                    VideoLocalPath = video.Path
                };
                // Kept in SavedVideo as well, so the popup's preview and retake buttons act on
                // this video.
                SelectedRoomsList.Add(SavedVideo);
                // The list shows or hides with its rows.
                SetPropertyChanged(nameof(SelectedRoomsList));
                RoomVideosChanged();
                TakeVideoPopupIsVisible = true;
            }
            catch (Exception ex)
            {
            }
        }

        string VideoFileName(int videoID, string roomTypeID)
        {
            // videoID 4, TourId T9 and room type 2 give 4_T9_2_ followed by a 14-digit local time
            // stamp to the second and .mp4, so a retake gets a different name from the video it
            // replaces.
            return $"{videoID}_{TourId}_{roomTypeID}_{DateTime.Now:yyyyMMddHHmmss}.mp4";
        }

        /// <summary>
        /// Records the room's video again; the new video replaces the old one, which is deleted.
        /// Cancelling the camera keeps the old one.
        /// </summary>
        public async void RetakeVideo(TypesOfRoomsModel item)
        {
            try
            {
                // A row no longer in the list, or a null one, returns before the camera opens.
                int index = item == null ? -1 : SelectedRoomsList.IndexOf(item);
                if (index < 0)
                    return;

                // The file name keeps the video's ID and room type, so the edit screens still read
                // it back as the same room video.
                MediaFile video = await CrossMedia.Current.TakeVideoAsync(new StoreVideoOptions { Name = VideoFileName(item.VideoID, item.PropertyRoomTypeID) });
                if (video == null)
                    return;

                // The old file is deleted only when the new video was saved at a different path,
                // so a path the camera reused is not removed out from under the new recording.
                if (video.Path != item.VideoLocalPath)
                    DependencyService.Get<IMergeVideo>()?.RemoveLocalVideos(new ObservableCollection<string>() { item.VideoLocalPath });

                SavedVideo = new TypesOfRoomsModel()
                {
                    VideoID = item.VideoID,
                    PropertyRoomTypeID = item.PropertyRoomTypeID,
                    PropertyRoomType = item.PropertyRoomType,
                    VideoLocalPath = video.Path
                };
                // Replacing by index keeps the video's place in the list. The count does not
                // change, so the button states need no update.
                SelectedRoomsList[index] = SavedVideo;
                TakeVideoPopupIsVisible = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Plays a video of the phone full screen.
        /// </summary>
        public async void PreviewVideo(string videoPath)
        {
            try
            {
                if (string.IsNullOrEmpty(videoPath))
                    return;

                // Each preview gets a new screen and view model that start in the PLAY state.
                PreviewVideoScreen previewVideoScreen = new PreviewVideoScreen();
                PreviewVideoPopupViewModel preview = new PreviewVideoPopupViewModel();
                preview.VideoUrl = videoPath;
                preview.VideoPlayerAction = VideoState.PLAY;
                previewVideoScreen.BindingContext = preview;
                await App.Current.MainPage.Navigation.PushAsync(previewVideoScreen, false);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Deletes a room video from the tour and from the phone once the user confirms.
        /// </summary>
        public async void btnDeleteTourVideo_Click(TypesOfRoomsModel item)
        {
            try
            {
                ConfirmAlertPopupView showconfirm = new ConfirmAlertPopupView();
                ConfirmPopupViewModel confirm = new ConfirmPopupViewModel(Keys.DeleteCapsText, "ARE YOU SURE YOU WANT TO DELETE THIS VIDEO?", Keys.CancelCapsText, Keys.DeleteCapsText);
                showconfirm.BindingContext = confirm;

                await ShowPopup(showconfirm);

                // A true result is the left Cancel button.
                confirm.ConfirmResult = async (sender, e) =>
                {
                    await ClosePopup(false);

                    // True means Cancel; in that case neither the file nor the row is touched.
                    if (e || item == null)
                        return;

                    // The file on the phone is removed first, then the row, and the button states
                    // follow the new count.
                    DependencyService.Get<IMergeVideo>()?.RemoveLocalVideos(new ObservableCollection<string>() { item.VideoLocalPath });
                    SelectedRoomsList.Remove(item);
                    // The list shows or hides with its rows.
                    SetPropertyChanged(nameof(SelectedRoomsList));
                    RoomVideosChanged();
                };
            }
            catch (Exception ex)
            {
                await ClosePopup(false);
            }
        }

        /// <summary>
        /// Finishes the tour on the phone: writes the address, beds and baths and the room name on
        /// each room video, joins them into the MLS video, makes the branded video from it (the
        /// agent's footer and the bumper), then shows the final video.
        /// </summary>
        public async void btnAddTourMediaNext_Click()
        {
            // Declared outside the try so that the catch block can stop the progress bar.
            ProgressBarPopupViewModel progress = null;
            try
            {
                // Both checks run before the progress bar opens, so a missing image or an empty
                // list only shows a message.
                if (string.IsNullOrEmpty(FeaturedImage))
                {
                    AlertPopupViewModel.Alert("PLEASE ADD A FEATURE IMAGE.", Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (SelectedRoomsList.Count == 0)
                {
                    MinNotReachedTextIsVisible = true;
                    return;
                }

                var MediaService = DependencyService.Get<IMergeVideo>();

                progress = new ProgressBarPopupViewModel() { Title = "CREATING TOUR VIDEO", IsAutoProgress = true };
                ProgressBarPopupViewModel.ShowProgress(progress);

                // A new tour's form has not loaded the agent's photo and logo for the branded video.
                if (string.IsNullOrEmpty(UserProfileBase64) && !string.IsNullOrEmpty(Settings.UserProfile))
                {
                    UserProfileBase64 = await Utility.GetBase64Image(Settings.UserProfile);
                }

                if (string.IsNullOrEmpty(CompanyLogoBase64) && !string.IsNullOrEmpty(Settings.CompanyLogo))
                {
                    CompanyLogoBase64 = await Utility.GetBase64Image(Settings.CompanyLogo);
                }

                // Bed and bath are truncated the same way as in TourInput, so "3.5" bedrooms are
                // written as 3.
                WatermarkModel detail = new WatermarkModel()
                {
                    Address = TourAddress,
                    Bed = (int)ToNumber(TourPropertyBedrooms),
                    Bath = (int)ToNumber(TourPropertyBaths),
                    userProfileBase64 = UserProfileBase64,
                    CompanyLogoBase64 = CompanyLogoBase64
                };

                // The merge deletes the videos it joins, so it gets the watermarked copies and the
                // recorded room videos stay on the phone.
                ObservableCollection<TypesOfRoomsModel> editedVideos = new ObservableCollection<TypesOfRoomsModel>();
                // Each room is watermarked in turn, waiting for one before starting the next, and
                // the copies keep the list's order and IDs.
                foreach (var room in SelectedRoomsList)
                {
                    editedVideos.Add(new TypesOfRoomsModel()
                    {
                        VideoID = room.VideoID,
                        PropertyRoomTypeID = room.PropertyRoomTypeID,
                        PropertyRoomType = room.PropertyRoomType,
                        VideoLocalPath = await MediaService.AddWatermarkInVideos(room, detail)
                    });
                }

                // MergeVideos and CreateBrandedVideo report through callbacks; a
                // TaskCompletionSource turns each callback into an awaitable result, and
                // TrySetResult ignores any call after the first.
                var merged = new TaskCompletionSource<MergeVideosResultModel>();
                MediaService.MergeVideos(editedVideos, detail, false, result => merged.TrySetResult(result));
                MergeVideosResultModel mlsVideo = await merged.Task;

                MergeVideosResultModel brandedVideo = null;
                // The branded video is built from the merged MLS file, so a null merge result
                // skips it and leads to the failure alert.
                if (mlsVideo != null)
                {
                    var branded = new TaskCompletionSource<MergeVideosResultModel>();
                    MediaService.CreateBrandedVideo(mlsVideo.FileURL, detail, result => branded.TrySetResult(result));
                    brandedVideo = await branded.Task;
                }

                // The bar is stopped before the popup closes, both here and in the catch.
                progress.IsProgressRunig = false;
                await ClosePopup(false);

                if (brandedVideo == null || string.IsNullOrEmpty(brandedVideo.BrandedVideoFileURL))
                {
                    AlertPopupViewModel.Alert("FAILED TO CREATE TOUR VIDEO.", Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // Both values are local paths, used later by btnFinalVideo_PlayCommand and by the
                // uploads.
                FeaturedVideoURL = mlsVideo.FileURL;
                BrandedVideoURL = brandedVideo.BrandedVideoFileURL;

                await App.Current.MainPage.Navigation.PushAsync(new AddTourMediaNextScreen { BindingContext = this }, false);
            }
            catch (Exception ex)
            {
                if (progress != null)
                    progress.IsProgressRunig = false;
                await ClosePopup(false);
            }
        }

        /// <summary>
        /// Uploads the MLS and the branded video to Vimeo, showing each upload's progress, then
        /// saves the tour with their Vimeo IDs and the featured image and shows My tours.
        /// </summary>
        public async void btnUpdateTourMedia_Click()
        {
            try
            {
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // Step 1 is the MLS video and step 2 the branded one.
                ProgressBarPopupViewModel progress = new ProgressBarPopupViewModel() { Title = "UPLOADING TOUR VIDEO", TotalSteps = 2 };
                ProgressBarPopupViewModel.ShowProgress(progress);
                // The upload progress hook is a static member, so it is pointed at this popup only
                // for the two uploads and cleared afterwards, and also in the catch.
                MultimediaServices.ChangeFileUploadProgressEvent = (percentage) => progress.Progress = percentage;

                CommonResponseModel mlsVideo = await MultimediaServices.UploadTourVideoOnVimeoService(FeaturedVideoURL, TourAddress);
                CommonResponseModel brandedVideo = null;
                // The branded upload starts only after the MLS upload succeeds, with the bar reset
                // to 0 for step 2.
                if (mlsVideo != null && mlsVideo.Result)
                {
                    progress.CurrentStep = 2;
                    progress.Progress = 0;
                    brandedVideo = await MultimediaServices.UploadTourVideoOnVimeoService(BrandedVideoURL, TourAddress);
                }

                MultimediaServices.ChangeFileUploadProgressEvent = null;
                await ClosePopup(false);

                // A failed MLS upload leaves brandedVideo null, so either failure ends here
                // without saving.
                if (brandedVideo == null || !brandedVideo.Result)
                {
                    AlertPopupViewModel.Alert("FAILED TO UPLOAD TOUR VIDEO.", Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // Each upload's Data is the ID that TourInput sends with the tour.
                FeaturedVideo = mlsVideo.Data;
                BrandedVideo = brandedVideo.Data;

                ProgressViewModel.ShowAlert("");
                // TourId was set by the first save, so this one is sent as Mode 2.
                InsertUpdateDeleteToursResultModel Data = await TourServices.InsertUpdateDeleteToursService(TourInput());
                await ClosePopup(false);

                if (Data != null && Data.Result)
                {
                    await App.Current.MainPage.Navigation.PopToRootAsync(false);
                    Open_MyToursScreen();
                }
                else if (Data != null)
                {
                    AlertPopupViewModel.Alert(Data.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                MultimediaServices.ChangeFileUploadProgressEvent = null;
                await ClosePopup(false);
            }
        }

        /// <summary>
        /// The tour as the form holds it, Mode 1 for a new one and Mode 2 for an existing one.
        /// </summary>
        ToursModel TourInput()
        {
            // Both saves build their request here, so every form field reaches the server the same
            // way.
            return new ToursModel()
            {
                Mode = string.IsNullOrEmpty(TourId) ? 1 : 2,
                TourId = TourId,
                UserID = Settings.UserId,
                AgentName = Settings.UserName,
                SellerName = SellerName,
                Email = SellerEmail,
                IsAuthorised = AllowSellerAuth,
                Notify = AllowNotification,
                PropertyTypeID = PropertyTypeOrignalList?.Where(p => p.Name == PropertyType).FirstOrDefault()?.ID,
                StatusTypeID = StatusTypeList?.Where(s => s.Name == TourStatus).FirstOrDefault()?.ID,
                Status = TourStatus,
                Address = TourAddress,
                Address2 = TourAddressOptional,
                ShortAddress = $"{HouseOfficeNo}, {StreetName}",
                City = TourCity,
                State = TourState,
                Zip = TourZip,
                MLS = TourMLS,
                Bed = (int)ToNumber(TourPropertyBedrooms),
                Bath = (int)ToNumber(TourPropertyBaths),
                Price = ToNumber(TourPropertyPrice),
                Latitude = Latitude,
                Longitude = Longitude,
                FeaturedImage = FeaturedImage,
                FeaturedVideo = FeaturedVideo,
                FeaturedVideoThumb = FeaturedVideoThumb,
                BrandedVideo = BrandedVideo,
                BrandedVideoThumb = BrandedVideoThumb
            };
        }

        /// <summary>
        /// The number typed in a form field, or 0 when the field is empty or not a number.
        /// </summary>
        static double ToNumber(string text)
        {
            double number;
            // Uses the current culture with thousands separators allowed, so in an English locale
            // "1,500" gives 1500; null, empty text or "abc" give 0.
            return double.TryParse(text, out number) ? number : 0;
        }

        #endregion
    }
}
