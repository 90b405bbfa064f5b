using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using RenmeTo.Helpers;
using RenmeTo.Services.Notification;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Agent
{
    /// <summary>
    /// NotificationsScreen (the bell tab of all three footers): the signed-in user's
    /// notifications, newest as the server orders them. The badge shows how many there are.
    /// Tapping one opens the screen its type is about, with the same routes a push of that type
    /// takes when the app starts from it.
    /// </summary>
    public class NotificationsViewModel : BaseViewModel
    {
        #region Constructor
        public NotificationsViewModel()
        {

        }
        #endregion

        #region Properties

        ObservableCollection<NotificationsModel> _Notificationlist { get; set; } = new ObservableCollection<NotificationsModel>();
        /// <summary>
        /// Replaced as a whole on every load, so the empty-list text and the list's visibility,
        /// which convert this property, follow it.
        /// </summary>
        public ObservableCollection<NotificationsModel> Notificationlist
        {
            get { return _Notificationlist; }
            set
            {
                _Notificationlist = value;
                SetPropertyChanged(nameof(Notificationlist));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reloads the list, as when a push arrives while this screen is open. The stored and
        /// shown badge become the number of notifications. Offline or on a failed call the list
        /// stays as it is.
        /// </summary>
        public async void RefreshNotifications()
        {
            try
            {
                if (string.IsNullOrEmpty(Settings.UserId))
                    return;

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                ProgressViewModel.ShowAlert("");

                var notificationResult = await NotificationServices.ListNotificationByUserIdService(new NotificationsInputModel() { UserID = Settings.UserId });

                await ClosePopup(false);

                if (notificationResult == null)
                    return;

                if (notificationResult.Result)
                {
                    Notificationlist = notificationResult.Data ?? new ObservableCollection<NotificationsModel>();
                }
                else if (notificationResult.RecordCount >= 0)
                {
                    // A failed list with no error count means "none".
                    Notificationlist = new ObservableCollection<NotificationsModel>();
                }
                else
                {
                    return;
                }

                NotificationBadgeCount = Settings.NotificationBadge = Notificationlist.Count;
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        /// <summary>
        /// The route for one notification type, by the signed-in user's type (Settings.UserTypeId
        /// "1" agent, "2" lender, "3" other). A type that names no screen leaves this one open.
        /// </summary>
        void OpenNotificationTarget(NotificationsModel notification)
        {
            int type = notification.type;

            if (Settings.UserTypeId == "1")
            {
                switch (type)
                {
                    case 1:
                        Open_AppointmentsScreen();
                        break;
                    case 4:
                        Open_MyLeadsScreen();
                        break;
                    case 7:
                        Open_AgentLenderConnectionScreen();
                        break;
                    case 14:
                        // The reminder to update a tour opens that tour when it is named.
                        if (!string.IsNullOrEmpty(notification.TourId))
                            Open_EditToursScreen(notification.TourId);
                        else
                            Open_MyToursScreen();
                        break;
                    case 2:
                    case 8:
                    case 11:
                    case 13:
                        Open_AgentDashboardScreen();
                        break;
                }
            }
            else if (Settings.UserTypeId == "2")
            {
                switch (type)
                {
                    case 6:
                        Open_ManageAgentsScreen();
                        break;
                    case 5:
                    case 9:
                    case 10:
                    case 13:
                        Open_LenderDashbordScreen();
                        break;
                }
            }
            else
            {
                switch (type)
                {
                    case 3:
                        // An appointment of the buyer changed.
                        Open_AppointmentsScreen();
                        break;
                    case 12:
                    case 15:
                        // A new tour, or a tour's price or status changed.
                        Open_VirtualToursScreen();
                        break;
                }
            }
        }

        #endregion

        #region Commands

        public ICommand NotificationItem_ClickCommand
        {
            get { return new Command<NotificationsModel>(NotificationItem_Click); }
        }

        /// <summary>
        /// A tapped row, passed as the command parameter.
        /// </summary>
        public void NotificationItem_Click(NotificationsModel notification)
        {
            try
            {
                if (notification == null)
                    return;

                OpenNotificationTarget(notification);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
