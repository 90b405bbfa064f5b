using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Messaging;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.BaseViewModels
{
    /// <summary>
    /// The members every screen's view model shares: title, busy and double-tap flags, badges,
    /// popups and the navigation that replaces the stack.
    /// </summary>
    public partial class BaseViewModel : BaseNotify
    {
        string _ScreenTitle;
        public string ScreenTitle
        {
            get { return _ScreenTitle; }
            set { _ScreenTitle = value; SetPropertyChanged(nameof(ScreenTitle)); }
        }

        bool _IsBusy;
        public bool IsBusy
        {
            get { return _IsBusy; }
            set { _IsBusy = value; SetPropertyChanged(nameof(IsBusy)); }
        }

        /// <summary>
        /// Set while a button's work runs, so a second tap is ignored.
        /// </summary>
        public bool IsButtonClicked { get; set; }

        // A screen's badge starts at the unread notifications stored at sign-in or by the last push.
        int _NotificationBadgeCount = RenmeTo.Helpers.Settings.NotificationBadge;
        public int NotificationBadgeCount
        {
            get { return _NotificationBadgeCount; }
            set
            {
                _NotificationBadgeCount = value;
                SetPropertyChanged(nameof(NotificationBadgeCount));
                SetPropertyChanged(nameof(NotificationBadgeCountIsVisible));
            }
        }
        public bool NotificationBadgeCountIsVisible => NotificationBadgeCount > 0;

        // A screen's badge starts at the upcoming appointments stored at sign-in or by the last list.
        int _AppointmentCount = RenmeTo.Helpers.Settings.TotalAppointments;
        public int AppointmentCount
        {
            get { return _AppointmentCount; }
            set
            {
                _AppointmentCount = value;
                SetPropertyChanged(nameof(AppointmentCount));
                SetPropertyChanged(nameof(AppointmentCountIsVisible));
            }
        }
        public bool AppointmentCountIsVisible => AppointmentCount > 0;

        static INavigation Navigation => Application.Current.MainPage.Navigation;

        /// <summary>
        /// Opens a popup over the current screen; with closeOpenPopups, the popups already open
        /// (a progress spinner) are closed first.
        /// </summary>
        public static async Task ShowPopup(PopupPage page, bool isAnimated = true, bool closeOpenPopups = false)
        {
            if (closeOpenPopups)
                await PopupNavigation.Instance.PopAllAsync(isAnimated);
            App.IsPopupActive = true;
            await PopupNavigation.Instance.PushAsync(page, isAnimated);
        }

        /// <summary>
        /// Closes the top popup, if one is open.
        /// </summary>
        public static async Task ClosePopup(bool isAnimated = true)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(isAnimated);
            App.IsPopupActive = PopupNavigation.Instance.PopupStack.Count > 0;
        }

        /// <summary>
        /// Opens the page and drops every page beneath it, so back leaves the app instead of
        /// returning to the previous screens.
        /// </summary>
        public static async Task RemovePagesFromStackAndNavigate(Page page)
        {
            await Navigation.PushAsync(page);
            foreach (var oldPage in Navigation.NavigationStack.Where(p => p != page).ToList())
                Navigation.RemovePage(oldPage);
        }

        /// <summary>
        /// Lets the user pick a photo; the callback gets its path, or null when nothing was picked.
        /// </summary>
        public async void ImagePicker(Action<string> onPicked)
        {
            var file = await CrossMedia.Current.PickPhotoAsync();
            onPicked(file?.Path);
        }

        /// <summary>
        /// Opens the phone's messages with a text to the given number.
        /// </summary>
        public void SendSMSToAgent(string mobile, string message)
        {
            var smsMessenger = CrossMessaging.Current.SmsMessenger;
            if (smsMessenger.CanSendSms)
                smsMessenger.SendSms(mobile, message);
        }
    }
}
