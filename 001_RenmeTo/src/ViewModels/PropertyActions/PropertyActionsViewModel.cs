using System;
using System.Windows.Input;
using Xamarin.Forms;
using RenmeTo.Helpers;
using RenmeTo.Popup;
using RenmeTo.Popups;
using RenmeTo.Services.Tours;
using RenmeTo.ViewModels.Appointments;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.VirtualTours;
using RenmeTo.Views.Appointments;
using RenmeTo.Views.MyFavorites;
using RenmeTo.Views.VirtualTours;

namespace RenmeTo.ViewModels.PropertyActions
{
    /// <summary>
    /// PropertyActionsScreen: what a buyer can do with one tour, opened by
    /// Open_PropertyActionsScreen, which sets the tour, its id, the number to call and the
    /// favourite button's text.
    /// </summary>
    public class PropertyActionsViewModel : BaseViewModel
    {
        #region Constructor
        public PropertyActionsViewModel()
        {
        }
        #endregion

        #region Properties
        private string _VirtualTourId { get; set; }
        public string VirtualTourId
        {
            get { return _VirtualTourId; }
            set
            {
                _VirtualTourId = value;
                SetPropertyChanged(nameof(VirtualTourId));
            }
        }

        private string _Mobile { get; set; }
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                _Mobile = value;
                SetPropertyChanged(nameof(Mobile));
            }
        }

        private ToursModel _toursModel { get; set; }
        public ToursModel toursModel
        {
            get { return _toursModel; }
            set
            {
                _toursModel = value;
                SetPropertyChanged(nameof(toursModel));
            }
        }

        private string _AddToFavText { get; set; }
        /// <summary>
        /// "ADD TO\nFAVORITES" or "REMOVE FROM\nFAVORITES"; it also tells which of the two the
        /// favourite button does.
        /// </summary>
        public string AddToFavText
        {
            get { return _AddToFavText; }
            set
            {
                _AddToFavText = value;
                SetPropertyChanged(nameof(AddToFavText));
            }
        }
        #endregion

        #region Commands
        public ICommand MoreInformation_ClickCommand { get { return new Command(MoreInformation_Click); } }

        /// <summary>
        /// Shows the tour's details (picture, address, rooms, price) with call and text buttons.
        /// </summary>
        async void MoreInformation_Click()
        {
            try
            {
                var callorTextPopupView = new CallorTextTourAgentPopupView();
                var callorTextVM = new CallorTextTourAgentPopupViewModel();
                callorTextVM.TourPic = string.IsNullOrEmpty(toursModel.FeaturedImagePath) ? "add_building" : toursModel.FeaturedImagePath;
                callorTextVM.TourVideo = toursModel.BrandedVideo;
                callorTextVM.Address = toursModel.Address;
                callorTextVM.Bed = toursModel.Bed;
                callorTextVM.Bath = toursModel.Bath;
                callorTextVM.Price = toursModel.Price;
                callorTextVM.Mobile = Mobile;
                callorTextVM.toursModel = toursModel;
                callorTextPopupView.BindingContext = callorTextVM;
                await ShowPopup(callorTextPopupView);
                callorTextVM.ConfirmResult = async (sender, e) =>
                {
                    await ClosePopup();
                    if (e == "call")
                        btnCallAgent_Click();
                    else if (e == "text")
                        btnTextAgent_Click();
                };
            }
            catch (Exception)
            {
            }
        }

        public ICommand btnCallAgent_ClickCommand { get { return new Command(btnCallAgent_Click); } }

        void btnCallAgent_Click()
        {
            try
            {
                DependencyService.Get<IApp>().Dial(Mobile);
            }
            catch (Exception)
            {
            }
        }

        public ICommand btnTextAgent_ClickCommand { get { return new Command(btnTextAgent_Click); } }

        void btnTextAgent_Click()
        {
            SendSMSToAgent(Mobile, toursModel.Address);
        }

        public ICommand Replay_ClickCommand { get { return new Command(Replay_Click); } }

        /// <summary>
        /// Plays the tour again; closing the video comes back to this screen.
        /// </summary>
        void Replay_Click()
        {
            VirtualToursViewModel.PreviewVideo_Click(toursModel);
        }

        public ICommand ShareTourDetail_ClickCommand { get { return new Command<ToursModel>(VirtualToursViewModel.ShareTourDetail_Click); } }

        public ICommand ScheduleShowing_ClickCommand { get { return new Command(ScheduleShowing_Click); } }

        /// <summary>
        /// Opens the booking screen for this tour; a guest also fills in name, email and mobile
        /// there.
        /// </summary>
        async void ScheduleShowing_Click()
        {
            try
            {
                var appointmentVM = new SetAnAppointmentViewModel();
                var page = new SetAnAppointmentScreen();
                appointmentVM.ScreenTitle = "SET AN APPOINTMENT";
                appointmentVM.toursModel = toursModel;
                appointmentVM.FieldVisibility = string.IsNullOrEmpty(Settings.UserId);
                page.BindingContext = appointmentVM;
                await App.Current.MainPage.Navigation.PushAsync(page, false);
            }
            catch (Exception)
            {
            }
        }

        public ICommand AddToFavorites_ClickCommand { get { return new Command(AddToFavorites_Click); } }

        /// <summary>
        /// Adds the tour to the favourites (Mode 1) or removes it (Mode 3), as the button says;
        /// the tours list and the favourites list are told so they follow.
        /// </summary>
        async void AddToFavorites_Click()
        {
            try
            {
                if (string.IsNullOrEmpty(Settings.UserId))
                {
                    Open_RequiredLoginPopup();
                    return;
                }
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }
                ProgressViewModel.ShowAlert("");

                FavoriteTourInputModel input = new FavoriteTourInputModel();
                input.Mode = AddToFavText.StartsWith("ADD") ? 1 : 3;
                input.UserID = Settings.UserId;
                input.TourID = VirtualTourId;

                ListFavoriteToursResultModel model = await TourServices.FavouriteToursService(input);
                await ClosePopup();
                if (model != null)
                {
                    if (model.Result)
                    {
                        if (input.Mode == 1)
                        {
                            AddToFavText = "REMOVE FROM\nFAVORITES";
                            AlertPopupViewModel.Alert(Keys.AddToFavoritesMsg.ToUpper(), Keys.OkCapsText);
                        }
                        else
                        {
                            AddToFavText = "ADD TO\nFAVORITES";
                            AlertPopupViewModel.Alert(Keys.RemoveFromFavoritesMsg.ToUpper(), Keys.OkCapsText);
                        }
                        // The tours list flips this tour's star; the favourites list reloads.
                        VirtualToursScreen.VirtualToursListViewChangedEvent?.Invoke(this, VirtualTourId);
                        MyFavoritesScreen.FavoriteToursListViewChangedEvent?.Invoke(this, VirtualTourId);
                    }
                    else
                    {
                        AlertPopupViewModel.Alert(model.Message.ToUpper(), Keys.OkCapsText);
                    }
                }
            }
            catch (Exception)
            {
                await ClosePopup();
            }
        }

        public ICommand btnContinueSearching_ClickCommand { get { return new Command(btnContinueSearching_Click); } }

        /// <summary>
        /// Back to the tours search: the one underneath if this screen was opened from it, else a
        /// new one.
        /// </summary>
        async void btnContinueSearching_Click()
        {
            try
            {
                var stack = App.Current.MainPage.Navigation.NavigationStack;
                if (stack.Count > 1 && stack[stack.Count - 2] is VirtualToursScreen)
                    await App.Current.MainPage.Navigation.PopAsync(false);
                else
                    Open_VirtualToursScreen();
            }
            catch (Exception)
            {
            }
        }

        public ICommand btnGetPre_Approved_ClickCommand { get { return new Command(btnGetPre_Approved_Click); } }

        /// <summary>
        /// Pre-approval comes from a lender: the lenders near the buyer are shown.
        /// </summary>
        void btnGetPre_Approved_Click()
        {
            GetLendersInYourAreaPressed(this, EventArgs.Empty);
        }
        #endregion
    }
}
