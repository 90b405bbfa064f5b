/*
 * Holds a settings screen's three on/off preferences and saves them through the user service. Each
 * flag starts from its stored Settings value, and the bindable properties notify the view when
 * set. The update command sends all three flags with the user id. The flags are written back to
 * Settings only when the service reports success; otherwise the stored values stay as they were,
 * while this instance keeps the edited ones.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;


using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;

using RenmeTo.Helpers;
using RenmeTo.Models.Users;
using RenmeTo.Services.Users;

namespace RenmeTo.ViewModels.UserSettings
{
   public class UserSettingsViewModel : BaseViewModel
    {

        #region Data Members
        /// <summary>
        /// These are read from Settings once, when the instance is created, so later changes to
        /// Settings are not picked up by an existing instance.
        /// </summary>
        bool _IsNotificationEnabled { get; set; } = Settings.IsNotificationEnabled;
        bool _IsMailEnabled { get; set; } = Settings.IsMailEnabled;
        bool _IsMessageEnabled { get; set; } = Settings.IsMessageEnabled;

        #endregion
        public UserSettingsViewModel()
        {

        }

        #region Properties
        public bool IsNotificationEnabled
        {
            get
            {
                return _IsNotificationEnabled;
            }
            set
            {
                _IsNotificationEnabled = value;
                // The change is announced on every set, even when the new value equals the old
                // one.
                SetPropertyChanged(nameof(IsNotificationEnabled));
            }
        }
        public bool IsMailEnabled
        {
            get
            {
                return _IsMailEnabled;
            }
            set
            {
                _IsMailEnabled = value;
                SetPropertyChanged(nameof(IsMailEnabled));
            }
        }
        public bool IsMessageEnabled
        {
            get
            {
                return _IsMessageEnabled;
            }
            set
            {
                _IsMessageEnabled = value;
                SetPropertyChanged(nameof(IsMessageEnabled));
            }
        }
        #endregion
        #region Command
        public ICommand UpdateSettingsCommand
        {
            // Each read returns a new Command with no can-execute check, so it can always run.
            get { return new Command(UpdateSettings); }
        }

        /// <summary>
        /// Because this is async void, the Command starts it without waiting, and its caller cannot
        /// await it.
        /// </summary>
        async void UpdateSettings()
        {
            if (App.IsNetworkRechable)
            {
                ProgressViewModel.ShowAlert("");
                // The request takes the current property values, not the stored Settings values.
                var settingResult = await UserServices.UserSettingsService(
                    new UserSettingsModel() 
                    {
                        UserId = Settings.UserId,
                        IsNotificationEnabled = this.IsNotificationEnabled,
                        IsMailEnabled = this.IsMailEnabled,
                        IsMessageEnabled = this.IsMessageEnabled,
                        Mode = 1

                    });
                // A null result and a false Result both end in the same failure alert. Every
                // online path closes the progress popup before showing its alert.
                if (settingResult != null)
                {
                    if (settingResult.Result)
                    {
                        //save settings
                        Settings.IsNotificationEnabled = this.IsNotificationEnabled;
                        Settings.IsMailEnabled = this.IsMailEnabled;
                        Settings.IsMessageEnabled = this.IsMessageEnabled;

                        await ClosePopup();
                        AlertPopupViewModel.Alert("SETTINGS UPDATED", Keys.OkCapsText, TextAlignment.Center);
                    }
                    else
                    {
                        await ClosePopup();
                        AlertPopupViewModel.Alert("SETTINGS NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
                    }

                }
                else
                {
                    await ClosePopup();
                    AlertPopupViewModel.Alert("SETTINGS NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
                }

            }
            else
            {
                // When offline, no progress popup was opened, so none is closed.
                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
            }
        }
        #endregion
    }
}
