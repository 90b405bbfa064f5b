/*
 * View model for a tour popup that shows the tour's picture, video, address, beds, baths, price
 * and mobile number. Its commands call or text, toggle a favorite, preview the video, share, and
 * open property actions. Setting Price also writes FormatedPrice as whole US dollars. Call and
 * text taps go to the ConfirmResult handler. The favorite toggle flips the tour's star image first
 * and then posts the change through TourServices.FavouriteToursService. Preview closes the popup
 * and hands the tour to VirtualToursViewModel.PreviewVideo_Click.
 */
using RenmeTo.Helpers;
using RenmeTo.Services.Tours;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.VirtualTours;
using System;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.Popup
{
    public class CallorTextTourAgentPopupViewModel : BaseViewModel
    {
        /// <summary>
        /// FormatedPrice starts as "add_video" and keeps that value until Price or FormatedPrice is
        /// assigned.
        /// </summary>
        private string _FormatedPrice{ get; set; } = "add_video";

        #region Constructor
        public CallorTextTourAgentPopupViewModel()
		{
		}
        #endregion

        #region Properties
        private string _TourPic{ get; set; }
        public string TourPic
        {
            get { return _TourPic; }
            set
            {
                _TourPic = value;
                SetPropertyChanged(nameof(TourPic));
            }
        }
        private string _TourVideo{ get; set; }
        public string TourVideo
        {
            get { return _TourVideo; }
            set
            {
                _TourVideo = value;
                SetPropertyChanged(nameof(TourVideo));
            }
        }
        private string _Address{ get; set; }
        public string Address
        {
            get { return _Address; }
            set
            {
                _Address = value;
                SetPropertyChanged(nameof(Address));
            }
        }
        private int _Bed{ get; set; }
        public int Bed
        {
            get { return _Bed; }
            set
            {
                _Bed = value;
                SetPropertyChanged(nameof(Bed));
            }
        }
        private int _Bath{ get; set; }
        public int Bath
        {
            get { return _Bath; }
            set
            {
                _Bath = value;
                SetPropertyChanged(nameof(Bath));
            }
        }
        private double _Price{ get; set; }
        public double Price
        {
            get { return _Price; }
            set
            {
                _Price = value;
                // The "C0" format in en-US gives a dollar sign, thousands separators and no
                // decimals, so 1234567.4 becomes "$1,234,567". It is set before Price is notified,
                // so a handler reacting to Price already sees the new text.
                FormatedPrice = value.ToString("C0", new CultureInfo("en-US"));
                SetPropertyChanged(nameof(Price));
            }
        }
        public string FormatedPrice
        {
            get { return _FormatedPrice; }
            set
            {
                _FormatedPrice = value;
                SetPropertyChanged(nameof(FormatedPrice));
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
            get
            {
                return _toursModel;
            }
            set
            {
                _toursModel = value;
                // Raises the event with the property name "toursModel", so bindings to
                // toursModel are told of the change.
                SetPropertyChanged(nameof(toursModel));
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// As in the agent popup, this is a delegate field that CallorTextAgent invokes without a
        /// null check, so it must be assigned before any call or text tap.
        /// </summary>
        public EventHandler<string> ConfirmResult;
        #endregion

        #region Commands
        public ICommand CallorTextTappedCommand { get { return new Command<string>(CallorTextAgent); } }
        private void CallorTextAgent(string view)
        {
            ConfirmResult.Invoke(this, view);
        }
        public ICommand AddRemoveFavoriteTour_ClickCommand { get { return new Command<ToursModel>(AddRemoveFavoriteTour_Click); } }
        public async void AddRemoveFavoriteTour_Click(ToursModel virtualTourModel)
        {
            try
            {
                // The toggle only runs for users who are neither lenders nor agents, have a
                // non-empty Settings.UserId, and pass a tour with a TourId; otherwise the tap does
                // nothing. A null tour throws here, and the catch swallows the exception.
                if (App.UserType != Keys.userTypeLender && App.UserType != Keys.userTypeAgent && !string.IsNullOrEmpty(Settings.UserId) && !string.IsNullOrEmpty(virtualTourModel.TourId))
                {
                    // The network check comes before the star image is touched, so an offline tap
                    // leaves the star unchanged and only shows the alert.
                    if (!App.IsNetworkRechable)
                    {
                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        return;
                    }
                    FavoriteTourInputModel input = new FavoriteTourInputModel();
                    // "gray_star" marks a tour that is not a favorite. It sends Mode 1 and turns
                    // the star red; any other image sends Mode 3 and turns it gray. The image
                    // changes before the service replies.
                    if (virtualTourModel.FavoriteImage == "gray_star")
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
                    var results = await TourServices.FavouriteToursService(input);
                    // Only a non-null reply with Result false closes the popup and shows the
                    // upper-cased message; the star keeps its new image. A null reply, from any
                    // failure inside the service call, ends the method silently.
                    if (results != null && !results.Result)
                    {
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert(results.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }
        public ICommand PreviewVideo_ClickCommand { get { return new Command<ToursModel>(PreviewVideo_Click); } }
        /// <summary>
        /// Closes the popup and plays the tour, as a tap on the tour's picture in the list does.
        /// </summary>
        private async void PreviewVideo_Click(ToursModel virtualTourModel)
        {
            await ClosePopup(false);
            // The popup close is awaited first, so the preview opens over the page beneath the
            // popup rather than over the popup.
            VirtualToursViewModel.PreviewVideo_Click(virtualTourModel);
        }
        /// <summary>
        /// Sharing is handed straight to the static VirtualToursViewModel.ShareTourDetail_Click,
        /// with the tour from the command parameter.
        /// </summary>
        public ICommand ShareTourDetail_ClickCommand { get { return new Command<ToursModel>(VirtualToursViewModel.ShareTourDetail_Click); } }
        /// <summary>
        /// Open_PropertyActionsScreen closes this popup before it opens the screen.
        /// </summary>
        public ICommand Open_PropertyActionsScreenCommand { get { return new Command<ToursModel>(Open_PropertyActionsScreen); } }
        #endregion
    }
}
