/*
 * Backs a popup listing tours, where each row binds text, call, favourite, preview, share and
 * property-action commands to its ToursModel. Text and call work as in the agents popup, except
 * that texting passes the tour's Address as the second argument. The favourite toggle flips the
 * row's star image at once, then posts the change through TourServices; on a false result it
 * closes the popup and shows the server's message. Preview closes this popup before handing the
 * tour to VirtualToursViewModel, while share forwards straight to VirtualToursViewModel without
 * closing anything.
 */
using RenmeTo.Helpers;
using RenmeTo.Services.Tours;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.VirtualTours;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.Popup
{
    public class TourAgentsListPopupViewModel : BaseViewModel
    {
        public TourAgentsListPopupViewModel() { }

        ObservableCollection<ToursModel> _AgentsList { get; set; } = new ObservableCollection<ToursModel>();

        public ObservableCollection<ToursModel> AgentsList { get { return _AgentsList; } set { _AgentsList = value; SetPropertyChanged("AgentsList"); } }

        #region send text to Agent/Lender

        public ICommand TextAgent_ClickCommand => new Command<ToursModel>(btnTextAgent_Click);

        private void btnTextAgent_Click(ToursModel tourmodel)
        {
            // The agents popup passes an empty string here, but this call passes the tour's
            // Address as the second argument.
            SendSMSToAgent(tourmodel.Mobile, tourmodel.Address);
        }

        #endregion send text to Agent/Lender

        #region call Agent/Lender

        public ICommand CallAgent_ClickCommand => new Command<ToursModel>(btnCallAgent_Click);

        private void btnCallAgent_Click(ToursModel tourmodel)
        {
            try
            {
                DependencyService.Get<IApp>().Dial(tourmodel.Mobile);
            }
            catch (Exception e)
            {

            }
        }

        #endregion call Agent/Lender

        #region Favourites

        public ICommand AddRemoveFavoriteTour_ClickCommand => new Command<ToursModel>(AddRemoveFavoriteTour_Click);


        /// <summary>
        /// Handles the Click event of the AddRemoveFavoriteTour control.
        /// </summary>
        /// <param name="virtualTourModel">The tour to add to or remove from the favourites.</param>
        public async void AddRemoveFavoriteTour_Click(ToursModel virtualTourModel)
        {
            try
            {
                // Only a user who is neither a lender nor an agent, has a non-empty
                // Settings.UserId, and taps a tour with a TourId reaches the service. In every
                // other case the tap does nothing and shows no message.
                if (App.UserType != Keys.userTypeLender && App.UserType != Keys.userTypeAgent && !(string.IsNullOrEmpty(Settings.UserId)) && !(string.IsNullOrEmpty(virtualTourModel.TourId)))
                {
                    if (App.IsNetworkRechable)
                    {
                        FavoriteTourInputModel inputData = new FavoriteTourInputModel();
                        // The image name holds the current state. If it is "gray_star", Mode 1 is
                        // sent and the star turns red. Any other name, null included, sends Mode 3
                        // and turns the star gray. The image changes before the request, so the
                        // row updates at once.
                        if (virtualTourModel.FavoriteImage == "gray_star")
                        {
                            inputData.Mode = 1;
                            virtualTourModel.FavoriteImage = "red_star";
                        }
                        else
                        {
                            inputData.Mode = 3;
                            virtualTourModel.FavoriteImage = "gray_star";
                        }
                        inputData.UserID = Settings.UserId;
                        inputData.TourID = virtualTourModel.TourId;
                        // A null response skips both branches below, so the flipped star stays as
                        // set and no alert appears.
                        var response = await TourServices.FavouriteToursService(inputData);
                        if (response != null)
                        {
                            if (!response.Result)
                            {
                                // On a false Result the popup is closed first and the server
                                // message is then shown in upper case; the star image is not set
                                // back.
                                await ClosePopup(false);
                                // To display the Alert Popup to the user.
                                AlertPopupViewModel.Alert(response.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                            }
                        }
                    }
                    else
                    {
                        // The offline alert appears only when the guard conditions above already
                        // hold.
                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion Favourites

        #region Preview, share and property actions

        public ICommand PreviewVideo_ClickCommand => new Command<ToursModel>(PreviewVideo_Click);

        /// <summary>
        /// Closes the popup and plays the tour, as a tap on the tour's picture in the list does.
        /// </summary>
        private async void PreviewVideo_Click(ToursModel tourmodel)
        {
            // Awaiting the close means VirtualToursViewModel.PreviewVideo_Click runs only after
            // this popup has been dismissed.
            await ClosePopup(false);
            VirtualToursViewModel.PreviewVideo_Click(tourmodel);
        }

        /// <summary>
        /// The static VirtualToursViewModel handler is used directly as the command action, so
        /// sharing leaves this popup open.
        /// </summary>
        public ICommand ShareTourDetail_ClickCommand => new Command<ToursModel>(VirtualToursViewModel.ShareTourDetail_Click);

        /// <summary>
        /// Open_PropertyActionsScreen closes this popup before it opens the screen.
        /// </summary>
        public ICommand Open_PropertyActionsScreenCommand => new Command<ToursModel>(Open_PropertyActionsScreen);

        #endregion Preview, share and property actions
    }
}
