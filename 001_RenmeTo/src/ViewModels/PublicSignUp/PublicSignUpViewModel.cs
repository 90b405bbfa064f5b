/*
 * A Xamarin.Forms view model for a public sign-up screen. It binds name, mobile, email, password,
 * an optional profile picture and an appointment date and time. FreeSignUp_Click checks the fields
 * in a fixed order and calls RegistrationServiceCallAsync only when every check passes. That
 * method uploads the picture if one was picked, registers the user and stores the returned session
 * values in Settings. It then books an appointment through AddAppointments when toursModel is set,
 * or otherwise opens the invite-agent screen; btnLogin_Click instead hands the tour, date and Time
 * to the login screen.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using RenmeTo.Models.Registration;
using RenmeTo.Services.Multimedia;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.InviteAgent;
using RenmeTo.ViewModels.Login;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Views.InviteAgent;
using RenmeTo.Views.Login;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.PublicSignUp
{
    /// <summary>
    /// Starts with an empty constructor, so toursModel stays null unless a caller assigns it, and
    /// that null decides which path follows a successful registration.
    /// </summary>
    public class PublicSignUpViewModel : BaseViewModel
    {
 
        /// <summary>
        /// The string converts implicitly to an ImageSource, so this placeholder is shown until a
        /// picture is picked.
        /// </summary>
        private ImageSource _UserProfileImageUrl = "profile_bg";

        public int UserType { get; set; }

        public string _FullName { get; set; }

        public string FullName
        {
            get { return _FullName; }
            set
            {
                _FullName = value;
                SetPropertyChanged("FullName");
            }
        }

        public ImageSource UserProfileImageUrl
        {
            get
            {
                return _UserProfileImageUrl;
            }

            set
            {
                _UserProfileImageUrl = value;
                SetPropertyChanged("UserProfileImageUrl");
            }
        }

        private string _UserProfileMediaFile { get; set; }

        /// <summary>
        /// Null assignments are ignored, so once a file is picked the path stays set.
        /// RegistrationServiceCallAsync uploads it whenever it is non-null.
        /// </summary>
        public string UserProfileMediaFile
        {
            get { return _UserProfileMediaFile; }
            set
            {
                if (value != null)
                {
                    _UserProfileMediaFile = value;
                    SetPropertyChanged("UserProfileMediaFile");
                }
            }
        }
        public string _UserImage { get; set; }

        public string UserImage
        {
            get { return _UserImage; }
            set
            {
                _UserImage = value;
                SetPropertyChanged("UserImage");
            }
        }

        public string _Email { get; set; }

        public string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;
                SetPropertyChanged("Email");
            }
        }

        public string _Password { get; set; }

        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                SetPropertyChanged("Password");
            }
        }

        public string _Mobile { get; set; }

        /// <summary>
        /// The setter filters typed input rather than rejecting it at submit time.
        /// </summary>
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                // The pattern allows only digits and '+', and the empty string also matches.
                Regex regex = new Regex(@"^[0-9+]*$");
                bool isValid = regex.IsMatch(value);
                if (isValid)
                {
                    _Mobile = value;
                    SetPropertyChanged("Mobile");
                }
                else
                {
                    // On a rejected value the previous text is kept and the change is raised again
                    // so the bound entry reverts. For example, typing "12a" after "12" leaves
                    // "12"; with no earlier value the field becomes "".
                    if (Mobile !=null)
                    {
                        _Mobile = Mobile;
                        SetPropertyChanged("Mobile");
                    }
                    else
                    {
                        _Mobile = "";
                        SetPropertyChanged("Mobile");
                    }
                    
                }
            }
        }

        public DateTime _date { get; set; } = DateTime.Now.Date;

        public DateTime date
        {
            get { return _date; }
            set
            {
                // The time of day is dropped because AddAppointments combines this date with the
                // separate Time value.
                _date = value.Date;
                SetPropertyChanged("date");
            }
        }

        /// <summary>
        /// This display string and ScheduleTime are set once from the clock at construction;
        /// nothing in this class updates them when date or Time change.
        /// </summary>
        public string _FormatedDate { get; set; } = DateTime.Now.ToString("dddd, dd MMM yyyy");

        public string FormatedDate
        {
            get { return _FormatedDate; }
            set
            {
                _FormatedDate = value;
                SetPropertyChanged("FormatedDate");
            }
        }

        public string _ScheduleTime { get; set; } = DateTime.Now.ToString("hh:mm tt");

        public string ScheduleTime
        {
            get { return _ScheduleTime; }
            set
            {
                _ScheduleTime = value;
                SetPropertyChanged("ScheduleTime");
            }
        }

        public TimeSpan _Time { get; set; } = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);

        public TimeSpan Time
        {
            get { return _Time; }
            set
            {
                // Seconds are cut off, so 14:37:52 is stored as 14:37:00.
                value = new TimeSpan(value.Hours, value.Minutes, 0);
                _Time = value;
                SetPropertyChanged("Time");
            }
        }

        public string _AppointmentID { get; set; }

        public string AppointmentID
        {
            get { return _AppointmentID; }
            set
            {
                _AppointmentID = value;
                SetPropertyChanged("AppointmentID");
            }
        }



       private ToursModel _toursModel { get; set; }     
        /// <summary>
        /// When non-null, a successful registration books an appointment for this tour instead of
        /// opening the invite-agent screen.
        /// </summary>
        public ToursModel toursModel
        {  
        get { return _toursModel; }  
        set  
        {    
            _toursModel = value;  
            SetPropertyChanged("ToursModel");  
        }
          
        }

        public PublicSignUpViewModel()
        {
        }

        #region COMMANDS
      

        /// <summary>
        /// Each read of the property builds a new Command wrapping the handler.
        /// </summary>
        public ICommand ChangeUserProfileImage_ClickCommand
        {
            get { return new Command(ChangeUserProfileImage_ClickAsync); }
        }

        public async void ChangeUserProfileImage_ClickAsync()
        {
            try
            {
                // The callback returns without changes on a null or empty path; otherwise it
                // stores the path for upload and shows the picture.
                ImagePicker((file) =>
                {
                    if (string.IsNullOrEmpty(file)) return;

                    UserProfileMediaFile = file;
                    UserProfileImageUrl = ImageSource.FromFile(file);
                });
            }
            catch (Exception ex)
            {
            }
        }

        

      
        public ICommand FreeSignUp_ClickCommand
        {
            get { return new Command(FreeSignUp_Click); }
        }

        /// <summary>
        /// Only the first failing check shows its alert. For example, a mobile of "12345" passes
        /// the empty check but fails the length check because 5 &lt; 7. The empty checks trim the
        /// text, but the length checks use the untrimmed value.
        /// </summary>
        public async void FreeSignUp_Click()
        {
            try
            {
                if (FullName == null || FullName.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.FullNameValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
                else if (Mobile == null || Mobile.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.MobileNumberValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
                else if (Mobile.Length < 7)
                {
                    AlertPopupViewModel.Alert(Keys.InvalidMobileNumberMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
                else if (Email == null || Email.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
                else if (!Utility.emailIsValid(Email))
                {
                    AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
                else if (Password == null || Password.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.PasswordValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
                else if (Password.Length < 6)
                {
                    //6 characters password
                    AlertPopupViewModel.Alert(Keys.InvalidPasswordMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
                else
                {
                    // Reached only when every check above has passed.
                    await RegistrationServiceCallAsync();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Requires toursModel to be non-null, because TourId and UserID are read from it. It shows
        /// its own progress popup, so callers close theirs first.
        /// </summary>
        public async Task AddAppointments()
        {
            if (App.IsNetworkRechable)
            {
                ProgressViewModel.ShowAlert("");
                AppointmentsInputModel request = new AppointmentsInputModel();
                request.UserID = Settings.UserId;
                request.TourID = toursModel.TourId;
                request.AgentID = toursModel.UserID;
                request.Status = "DeActive1";
                request.AppointmentID = "";
                request.Mode = 1;
                // The local date and time are combined, then converted to UTC using the device
                // offset. For example, 14:30 local on a UTC+2 device is sent as 12:30 UTC.
                request.AppointmentOn = new DateTime(date.Year,date.Month,date.Day, Time.Hours,Time.Minutes,0).ToUniversalTime();

                request.AppointmentTime = Utility.ConvertTimeTo24HRString(Time);

                AppointmentsResultModel results = await AppointmentsService.InsertUpdateDeleteAppointments(request);

                // A null result only closes the progress popup.
                if (results != null)
                {
                    // On success the popup is closed before navigating. On failure the server's
                    // message is shown in upper case.
                    if (results.Result)
                    {
                        await ClosePopup();
                        Open_AppointmentsScreen();
                    }
                    else
                    {
                        await ClosePopup();
                        AlertPopupViewModel.Alert(results.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await ClosePopup();
                }
            }
            else
            {
                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
            }
        }

        /// <summary>
        /// Any exception, including one thrown from AddAppointments, ends in the catch below, which
        /// closes the progress popup and discards the error.
        /// </summary>
        public async Task RegistrationServiceCallAsync()
        {
            try
            {
                if (App.IsNetworkRechable)
                {
                    ProgressViewModel.ShowAlert("");

                    RegistrationInputModel request = new RegistrationInputModel();
                    RegistrationResultModel results = new RegistrationResultModel();

                    request.UserType = (int)Models.Users.UserType.Other;
                    request.FullName = FullName;                 

                    request.IsActive = 1;
                    //Image Upload is Optional
                    if (UserProfileMediaFile != null)
                    {
                        // The picture is uploaded before registration, and the registration
                        // request carries the value the upload returns.
                        var responseProfileImageUpload = await MultimediaServices.UploadImageService(UserProfileMediaFile, "profile");

                        if (responseProfileImageUpload != null)
                        {
                            if (responseProfileImageUpload.Result)
                            {
                                request.UserImage = responseProfileImageUpload.Data;
                            }
                            else
                            {
                                // A failed upload stops the method before registration, so no
                                // account is created.
                                await ClosePopup();
                                AlertPopupViewModel.Alert(Keys.FailToUploadingProfileImageMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                return;
                            }
                        }
                        else
                        {
                            // A null upload response is handled the same as a failed one.
                            await ClosePopup();
                            AlertPopupViewModel.Alert(Keys.FailToUploadingProfileImageMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                            return;
                        }
                    }
                    else
                    {
                        // Without a picked file an empty image value is sent.
                        request.UserImage = "";
                    }

                    request.Email = Email;
                    request.Password = Password;
                    request.Mobile = Mobile;

                    request.DeviceToken = Settings.DeviceToken;
                    request.DeviceType = 1; //IOS
                    // DeviceType stays 1 on every platform except Android, which sends 2.
                    if (Device.RuntimePlatform == "Android")
                    {
                        request.DeviceType = 2;
                    }

                    results = await UserServices.RegistrationService(request);

                    if (results != null)
                    {
                        if (results.Result)
                        {
                            // A successful call that reports the email as taken is still treated
                            // as a failure, and nothing is stored in Settings.
                            if (results.IsEmailExists)
                            {
                                await ClosePopup();
                                AlertPopupViewModel.Alert(Keys.UserExistValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                return;
                            }

                            // The returned user, token, name, email and counts are written to
                            // Settings; the user type id is always stored as "3".
                            Settings.UserId = results.Data.UserID;
                            Settings.AccessToken = results.Data.AccessToken;
                            Settings.UserTypeId = "3";
                            Settings.UserName = results.Data.FullName;
                            Settings.UserEmail = results.Data.Email;

                            Settings.NotificationBadge =  results.Data.BadgeCount;
                            Settings.TotalAppointments = results.Data.UpcomingAppointmentCount;

                            if (toursModel != null)
                            {
                                // The registration popup is closed first because AddAppointments
                                // opens its own popup.
                                await ClosePopup();
                                await AddAppointments();
                            }
                            else
                            {
                                var viewModel = new InviteAgentViewModel();

                                var Page = new InviteAgentScreen();

                                viewModel.ScreenTitle = Keys.titleInviteAgent;

                                Page.BindingContext = viewModel;

                                // The new page is pushed before the progress popup closes.
                                await App.Current.MainPage.Navigation.PushAsync(Page, false);

                                await ClosePopup();
                            }
                        }
                        else
                        {
                            await ClosePopup();
                            AlertPopupViewModel.Alert(results.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        }
                    }
                    else
                    {
                        await ClosePopup();
                    }
                }
                else
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                // The popup is closed here because the exception may have been thrown after
                // ShowAlert, before any other close ran.
                await ClosePopup();
            }
        }

        public ICommand btnLogin_ClickCommand
        {
            get { return new Command(btnLogin_Click); }
        }

        /// <summary>
        /// The pending tour, date and Time are passed to the LoginViewModel, so the user's choices
        /// carry over to the login screen.
        /// </summary>
        public async void btnLogin_Click()
        {
            var viewModel = new LoginViewModel();

            var Page = new LoginScreen();

            viewModel.ScreenTitle = Keys.titleProfileLogin;

            viewModel.toursModel = toursModel;

            viewModel.date = date;

            viewModel.Time = Time;

            Page.BindingContext = viewModel;

            await App.Current.MainPage.Navigation.PushAsync(Page, false);
        }


    #endregion

    #region PRIVATE METHODS

    /// <summary>
    /// Applies the same rules as the picker callback above: a null or empty path is ignored, and a
    /// valid one is stored for upload and shown as the profile picture.
    /// </summary>
    private void ImageSources(string file)
        {
            if (string.IsNullOrEmpty(file)) return;

            UserProfileMediaFile = file;
            UserProfileImageUrl = ImageSource.FromFile(file);
        }
        #endregion
    }
}
