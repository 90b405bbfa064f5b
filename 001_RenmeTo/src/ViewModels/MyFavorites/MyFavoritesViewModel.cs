using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Plugin.Share;
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.Popup;
using RenmeTo.Services.Multimedia;
using RenmeTo.Services.Tours;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Views.MyFavorites;
using RenmeTo.Views.PreviewVideo;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.MyFavorites
{
    /// <summary>
    /// MyFavoritesScreen (the buyer footer's star): the tours the signed-in buyer starred, loaded
    /// by the opener with FavouriteToursService Mode 2. Per row: play the tour video, open the
    /// tour's actions, remove the star, share the tour, call or text its agent.
    /// </summary>
    public class MyFavoritesViewModel : BaseViewModel
    {
        #region Constructor
        public MyFavoritesViewModel()
        {
            MyFavoritesScreen.FavoriteToursListViewChangedEvent += Reload_FavoriteTours;
        }
        #endregion

        #region Properties

        ObservableCollection<ToursModel> _FavoriteToursList { get; set; } = new ObservableCollection<ToursModel>();
        /// <summary>
        /// Replaced as a whole on every change, so the "no favorites" text and the list's
        /// visibility, which convert this property, follow it.
        /// </summary>
        public ObservableCollection<ToursModel> FavoriteToursList
        {
            get { return _FavoriteToursList; }
            set
            {
                _FavoriteToursList = value;
                SetPropertyChanged(nameof(FavoriteToursList));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A favourite was added or removed (here or on PropertyActions): the screen's handler shows
        /// the reloaded tours itself, and this list follows them, so the "no favorites" text does.
        /// </summary>
        async void Reload_FavoriteTours(object sender, string tourId)
        {
            try
            {
                var result = await TourServices.FavouriteToursService(new FavoriteTourInputModel() { UserID = Settings.UserId, Mode = 2 });
                if (result != null)
                    FavoriteToursList = result.Result && result.GetRecords && result.Data != null ? result.Data : new ObservableCollection<ToursModel>();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The number to call or text for a tour: the tour's own mobile when it has one, else its
        /// agent's, as the property actions screen picks it.
        /// </summary>
        static string AgentNumber(ToursModel tour)
        {
            if (tour.Mobile != null && tour.Mobile.Trim() != string.Empty)
                return tour.Mobile;
            return tour.AgentMobile;
        }

        #endregion

        #region Commands

        public ICommand PreviewVideo_ClickCommand
        {
            get { return new Command<ToursModel>(PreviewVideo_Click); }
        }

        /// <summary>
        /// Plays the tour's branded video (its featured video when there is none); when it ends the
        /// tour's actions screen opens.
        /// </summary>
        public async void PreviewVideo_Click(ToursModel tour)
        {
            try
            {
                if (tour == null)
                    return;

                string path = !string.IsNullOrEmpty(tour.BrandedVideo) ? tour.BrandedVideo : tour.FeaturedVideo;
                if (string.IsNullOrEmpty(path))
                {
                    AlertPopupViewModel.Alert(Keys.VimeoVideoNotAvailableMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                ProgressViewModel.ShowAlert("");

                var response = await MultimediaServices.GetVideodetailonVimeo(path);
                if (response == null)
                {
                    await ClosePopup(false);
                    return;
                }

                // Only the first file is played, and only once the video service has it ready.
                if (response.files == null || response.files.Count() == 0 || response.status != "available")
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(Keys.VimeoVideoNotAvailableMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                var preview = new PreviewVideoPopupViewModel();
                preview.VideoUrl = response.files[0].link;
                preview.IsNavigateToPropertyActionsScreen = true;
                preview.toursModel = tour;
                preview.VideoPlayerAction = VideoState.PLAY;

                var previewVideoScreen = new PreviewVideoScreen();
                previewVideoScreen.BindingContext = preview;
                await App.Current.MainPage.Navigation.PushAsync(previewVideoScreen, false);
                await ClosePopup(false);
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        public ICommand Open_PropertyActionsScreenCommand
        {
            get { return new Command<ToursModel>(Open_PropertyActions); }
        }

        /// <summary>
        /// The tour's actions: more info, call/text, replay, share, schedule a showing.
        /// </summary>
        void Open_PropertyActions(ToursModel tour)
        {
            try
            {
                if (tour == null)
                    return;

                Open_PropertyActionsScreen(tour);
            }
            catch (Exception)
            {
            }
        }

        public ICommand RemoveFavoriteTour_ClickCommand
        {
            get { return new Command<ToursModel>(RemoveFavoriteTour_Click); }
        }

        /// <summary>
        /// Takes the star off the tour (Mode 3); once the server agrees, the favourites reload as
        /// after a change on PropertyActions, so the row leaves the list.
        /// </summary>
        public async void RemoveFavoriteTour_Click(ToursModel tour)
        {
            try
            {
                if (tour == null || string.IsNullOrEmpty(tour.TourId) || string.IsNullOrEmpty(Settings.UserId))
                    return;

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                ProgressViewModel.ShowAlert("");

                var result = await TourServices.FavouriteToursService(new FavoriteTourInputModel()
                {
                    UserID = Settings.UserId,
                    TourID = tour.TourId,
                    Mode = 3
                });

                await ClosePopup(false);

                if (result == null)
                    return;

                if (result.Result)
                {
                    tour.FavoriteImage = "gray_star";
                    MyFavoritesScreen.FavoriteToursListViewChangedEvent?.Invoke(this, tour.TourId);
                    AlertPopupViewModel.Alert(Keys.RemoveFromFavoritesMsg.ToUpper(), Keys.OkCapsText);
                }
                else
                {
                    AlertPopupViewModel.Alert((string.IsNullOrEmpty(result.Message) ? Keys.ServerErrorMsg : result.Message).ToUpper(), Keys.OkCapsText);
                }
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        public ICommand ShareTourDetail_ClickCommand
        {
            get { return new Command<ToursModel>(ShareTourDetail_Click); }
        }

        /// <summary>
        /// Shares the tour's address, price and video link through the phone's share sheet.
        /// </summary>
        public async void ShareTourDetail_Click(ToursModel tour)
        {
            try
            {
                if (tour == null)
                    return;

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                var lines = new List<string>();
                if (!string.IsNullOrWhiteSpace(tour.Address))
                    lines.Add(tour.Address.Trim().ToUpper());
                if (tour.Price > 0)
                    lines.Add("PRICE : " + tour.FormatedPrice);
                if (!string.IsNullOrWhiteSpace(tour.TourVideoPath))
                    lines.Add(tour.TourVideoPath.Trim());

                if (lines.Count == 0)
                    return;

                await CrossShare.Current.Share(new Plugin.Share.Abstractions.ShareMessage
                {
                    Title = "RenmeTo - see the tour now".ToUpper(),
                    Text = string.Join("\n", lines)
                });
            }
            catch (Exception)
            {
            }
        }

        public ICommand btnCallFavoriteTourAgent_ClickCommand
        {
            get { return new Command<ToursModel>(btnCallFavoriteTourAgent_Click); }
        }

        void btnCallFavoriteTourAgent_Click(ToursModel tour)
        {
            try
            {
                if (tour == null)
                    return;

                DependencyService.Get<IApp>().Dial(AgentNumber(tour));
            }
            catch (Exception)
            {
            }
        }

        public ICommand btnTextFavoriteTourAgent_ClickCommand
        {
            get { return new Command<ToursModel>(btnTextFavoriteTourAgent_Click); }
        }

        /// <summary>
        /// A text to the agent about the tour's address.
        /// </summary>
        void btnTextFavoriteTourAgent_Click(ToursModel tour)
        {
            try
            {
                if (tour == null)
                    return;

                SendSMSToAgent(AgentNumber(tour), tour.Address);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
