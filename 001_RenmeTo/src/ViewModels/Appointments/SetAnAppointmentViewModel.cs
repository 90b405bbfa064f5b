/*
 * Collects the data for booking a showing: the visitor's contact details, a date and a time of day
 * for a tour. The date and time setters keep their display strings in step, and the time setter
 * keeps today's time from falling before the current minute. The schedule command checks that the
 * chosen moment is in the future. A signed-in user is booked directly. A guest's fields are
 * validated first and a confirm popup is shown, whose answer either opens the sign-up screen or
 * registers the guest quietly and then books. AddAppointments sends a create or an update to the
 * appointments service, depending on whether AppointmentID is set.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using System.Text.RegularExpressions;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.Helpers;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.PublicSignUp;
using RenmeTo.Popups;
using RenmeTo.Services.Users;
using System.Threading.Tasks;

namespace RenmeTo.ViewModels.Appointments
{
    /// <summary>
    /// Bindable state for the appointment screen. Each public property raises its change
    /// notification after storing its value.
    /// </summary>
    public class SetAnAppointmentViewModel : BaseViewModel
    {
        /// <summary>
        /// These defaults are read from the clock when the view model is constructed, so a fresh
        /// screen shows the current date and minute.
        /// </summary>
        public DateTime _date { get; set; }= DateTime.Now;
        public String _FormatedDate { get; set; }= DateTime.Now.ToString("dddd, dd MMM yyyy");
        /// <summary>
        /// Seconds are dropped here, as in the Time setter, so comparisons against the current hour
        /// and minute line up.
        /// </summary>
        TimeSpan _Time { get; set; } = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);
        /// <summary>
        /// "hh:mm tt" is a 12-hour clock with a designator, so 14:05 renders as 02:05 PM.
        /// </summary>
        public String _ScheduleTime { get; set; } = DateTime.Now.ToString("hh:mm tt");

        public bool _FieldVisibility { get; set; } = true;
                     
        public SetAnAppointmentViewModel()
        {
          

        }

        public int UserType { get; set; }
        public String _FullName { get; set; }
        public String FullName {
            get { return _FullName; }
            set
            {
                _FullName = value;
                SetPropertyChanged("FullName");
            }
        }

        public String _Email { get; set; }
        public String Email {
            get { return _Email; }
            set
            {
                _Email = value;
                SetPropertyChanged("Email");
            }
        }

        public String _Mobile { get; set; }
        public String Mobile {
            get { return _Mobile; }
            set
            {
                // The pattern allows only digits and '+'. Because of the '*' it also accepts the
                // empty string, so clearing the field is allowed.
                Regex regexMobile = new Regex("^[0-9+]*$");
                if (regexMobile.IsMatch(value))
                {
                    _Mobile = value;
                    SetPropertyChanged("Mobile");
                }
                else if (Mobile != null)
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

        public DateTime date
        {
            get { return _date; }
            set
            {
                _date = value;
                DateTime _ = date;
                // The formatted date is rebuilt on every change so labels bound to FormatedDate
                // follow the picker. Time is not re-clamped here.
                FormatedDate = date.ToString("dddd, dd MMM yyyy");
                SetPropertyChanged("date");
            }
        }

		public String FormatedDate
		{
			get { return _FormatedDate; }
			set
			{
				_FormatedDate = value;
				SetPropertyChanged("FormatedDate");
			}
		}

		public TimeSpan Time
        {
            get { return _Time; }
            set
            {
                // Seconds and milliseconds are discarded before any comparison.
                value = new TimeSpan(value.Hours, value.Minutes, 0);
                // Any day other than today keeps the picked time unchanged, including past days.
                // Those are rejected later by the check in ScheduleAppointment_Click.
                if (date.Date != DateTime.Now.Date)
                {
                    _Time = value;

                }
                else if (value < (new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0)))
                {
                    _Time = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);
                }
                else
                {
                    _Time = value;
                }
                TimeSpan _ = _Time;

                // The time is put on the chosen day only to format it, so 13:45 shows as 01:45 PM.
                DateTime IntermediateDateTiem = new DateTime(date.Year, date.Month, date.Day);
                IntermediateDateTiem = IntermediateDateTiem + new TimeSpan(_Time.Hours, _Time.Minutes, 0);
                ScheduleTime = IntermediateDateTiem.ToString("hh:mm tt");
                SetPropertyChanged("Time");
            }
        }


		public String ScheduleTime 
		{ 
			get{ return _ScheduleTime; } 
			set
            {
                _ScheduleTime = value;
                SetPropertyChanged("ScheduleTime");
            } 
		}

        ToursModel _toursModel { get; set; }
        /// <summary>
        /// Supplies the tour and agent ids in AddAppointments when TourID or AgentID is null.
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

        public bool FieldVisibility 
        { 
			get { return _FieldVisibility; } 
			set
            {
                _FieldVisibility = value;
                SetPropertyChanged("FieldVisibility");
            } 
        }

        public String _AppointmentID { get; set; }
        /// <summary>
        /// Null means a new appointment (Mode 1). Any other value updates that appointment (Mode
        /// 2).
        /// </summary>
        public String AppointmentID
        {
            get { return _AppointmentID; }
            set
            {
                _AppointmentID = value;
                SetPropertyChanged("AppointmentID");
            }
        }

        public String _TourID { get; set; }
        public String TourID
        {
            get { return _TourID; }
            set
            {
                _TourID = value;
                SetPropertyChanged("TourID");
            }
        }
         

        public String _AgentID { get; set; }
        public String AgentID
        {
            get { return _AgentID; }
            set
            {
                _AgentID = value;
                SetPropertyChanged("AgentID");
            }
        }

        #region Button Commands
        /// <summary>
        /// Each read builds a new Command around the click handler.
        /// </summary>
        public ICommand ScheduleAppointment_ClickCommand
        {
            get
            {
                return new Command(ScheduleAppointment_Click);
            }
        }
        /// <summary>
        /// Runs as async void from the command, so any exception is caught here, logged, and any
        /// open popup closed.
        /// </summary>
        public async void ScheduleAppointment_Click()
        {
            try
            {
                // An empty stored user id selects the guest path. There the checks run in order
                // and only the first failing one shows its alert.
                if (Settings.UserId == string.Empty)
                {
                    if (FullName == null || FullName.Trim() == "")
                        AlertPopupViewModel.Alert(Keys.FullNameValidationMsg.ToUpper());
                    else if (Email == null || Email.Trim() == "")
                        AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper());
                    else if (!Utility.emailIsValid(Email))
                        AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper());
                    else if (Mobile == null || Mobile.Trim() == "")
                        AlertPopupViewModel.Alert(Keys.MobileNumberValidationMsg.ToUpper());
                    else if (Mobile.Length < 7)
                        AlertPopupViewModel.Alert(Keys.InvalidMobileNumberMsg.ToUpper());
                    else
                    {
                        // The constructed DateTime has unspecified kind, so ToUniversalTime treats
                        // it as local time before comparing with UtcNow.
                        DateTime IntermediateDateTiem = new DateTime(this.date.Year, this.date.Month, this.date.Day, Time.Hours, Time.Minutes, 0);
                        // The comparison uses <= and seconds are zero. At 10:30:20, the clamped
                        // default of 10:30 is therefore rejected until the time is moved forward.
                        if (IntermediateDateTiem.ToUniversalTime() <= DateTime.UtcNow)
                        {
                            AlertPopupViewModel.Alert("SELECT FUTURE DATE AND TIME");
                        }
                        else
                        {
                            string Body = string.Empty;
                            Body = "Create FREE account with this information for future showings?";
                            ConfirmAlertPopupView popup = new ConfirmAlertPopupView();
                            ConfirmPopupViewModel popupVM = new ConfirmPopupViewModel();
                            popupVM.Title =string.Empty;
                            popupVM.LeftButtonName = Keys.NoCapsText;
                            popupVM.RightButtonName = Keys.YesCapsText;
                            popupVM.Message = Body.ToUpper();
                            popup.BindingContext = popupVM;
                            // The result handler is attached once ShowPopup returns.
                            // ConfirmResultEvent decides between sign-up and quiet registration.
                            await ShowPopup(popup);
                            popupVM.ConfirmResult = ConfirmResultEvent;
                            popupVM = null;
                        }
                    }
                }
                else
                {
                    // A signed-in user skips the contact-field checks and only needs a future
                    // moment.
                    DateTime IntermediateDateTiem = new DateTime(date.Year, date.Month, date.Day, Time.Hours, Time.Minutes, 0);
                    if (IntermediateDateTiem.ToUniversalTime() <= DateTime.UtcNow)
                    {
                        AlertPopupViewModel.Alert("SELECT FUTURE DATE AND TIME");
                    }
                    else
                    {
                        await AddAppointments();
                    }
                }
            }
            catch (Exception ex)
            {
                DebugHelper.Log(ex);
                await ClosePopup();
            }
        }

        public async Task AddAppointments()
        {
            // Without a network only an alert is shown, and no progress popup is opened.
            if (App.IsNetworkRechable)
            {
                RenmeTo.ViewModels.Popup.ProgressViewModel.ShowAlert("");

                AppointmentsInputModel input = new AppointmentsInputModel();
                // This is read at call time, so after RegistrationServiceCallAsync it carries the
                // newly stored user id.
                input.UserID = Settings.UserId;
                // Ids set directly on this view model take precedence over those in toursModel.
                if (TourID == null)
                    input.TourID = toursModel.TourId;
                else
                    input.TourID = TourID;
                if (AgentID == null)
                    input.AgentID = toursModel.UserID;
                else
                    input.AgentID = AgentID;
                input.Status = "Active";
                if (AppointmentID == null)
                { 
                    input.AppointmentID = "";
                    input.Mode = 1;
                }
                else
                { 
                    input.AppointmentID = AppointmentID;
                    input.Mode = 2;
                }
                // AppointmentTime is derived from the local Time value, while AppointmentOn below
                // is the same moment converted to UTC.
                input.AppointmentTime = Utility.ConvertTimeTo24HRString(Time);
                DateTime IntermediateDateTiem = new DateTime(date.Year, date.Month, date.Day, Time.Hours, Time.Minutes, 0);
                input.AppointmentOn = IntermediateDateTiem.ToUniversalTime();

                AppointmentsResultModel result = await AppointmentsService.InsertUpdateDeleteAppointments(input);

                // The progress popup is closed in every case. A null result also shows an alert.
                if (result != null)
                {
                    if (result.Result)
                    {
                        await ClosePopup();

                        // The appointments screen is opened only after the progress popup has
                        // closed on success.
                        Open_AppointmentsScreen();
                    }
                    else
                    {
                        await ClosePopup();
                        AlertPopupViewModel.Alert(result.Message.ToUpper());
                    }
                }
                else
                {
                    await ClosePopup();
                    AlertPopupViewModel.Alert("UNABLE TO SCHEDULE APPOINTMENT. PLEASE TRY AGAIN");
                }
            }
            else
            {
                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper());
            }
        }

        public async Task RegistrationServiceCallAsync()
        {
            try
            {
                if (App.IsNetworkRechable)
                {
                    // This progress popup is closed on each result branch and in the catch block.
                    // A successful registration closes it and then AddAppointments opens its own.
                    RenmeTo.ViewModels.Popup.ProgressViewModel.ShowAlert("");
                    RenmeTo.Models.Registration.RegistrationInputModel input = new RenmeTo.Models.Registration.RegistrationInputModel();
                    RenmeTo.Models.Registration.RegistrationResultModel result = new RenmeTo.Models.Registration.RegistrationResultModel();

                    // Quiet registration always creates an active account of type Other with the
                    // entered name, email and mobile.
                    input.UserType = (int)Models.Users.UserType.Other;
                    input.FullName = FullName;
                    input.IsActive = 1;
                    input.Email = Email;
                    input.Mobile = Mobile;
                    //Device Token//
                    input.DeviceToken = Settings.DeviceToken;
                    //Device type//
                    input.DeviceType = 1;
                    if (Device.RuntimePlatform == "Android")
                    {
                        input.DeviceType = 2;
                    }
                    result = await RenmeTo.Services.Users.UserServices.RegistrationService(input);

                    if (result != null)
                    {
                        if (result.Result)
                        {
                            await ClosePopup();
                            // Result can be true while IsEmailExists is set. In that case the user
                            // is told the account exists and nothing is booked.
                            if (result.IsEmailExists)
                            {
                                AlertPopupViewModel.Alert(Keys.UserExistValidationMsg.ToUpper());
                            }
                            else
                            {
                                // The returned session is stored in Settings before booking, so
                                // AddAppointments sends the new user id.
                                Settings.UserId = result.Data.UserID;
                                Settings.AccessToken = result.Data.AccessToken;
                                Settings.UserTypeId = "3";
                                Settings.UserName = result.Data.FullName;
                                Settings.UserEmail = result.Data.Email;
                                // The badge count goes to both the stored setting and this view
                                // model's bound property.
                                this.NotificationBadgeCount = Settings.NotificationBadge = result.Data.BadgeCount;
                                Settings.TotalAppointments = result.Data.UpcomingAppointmentCount;
                                // Booking follows registration here, and its exceptions fall to
                                // this method's catch block.
                                await AddAppointments();
                            }
                        }
                        else
                        {
                            await ClosePopup();
                            AlertPopupViewModel.Alert(result.Message.ToUpper());
                        }
                    }
                    else
                    {
                        // A null registration result only closes the progress popup, with no
                        // alert.
                        await ClosePopup();
                    }
                }
                else
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper());
                }
            }
            catch (Exception ex)
            {
                DebugHelper.Log(ex);
                await ClosePopup();
            }
        }

        /// <summary>
        /// Yes opens the sign-up screen with everything entered so far carried across. No registers
        /// the visitor quietly and books. The popup reports its left (No) button as true.
        /// </summary>
        async void ConfirmResultEvent(object sender, bool e)
        {
            if (!e)
            {
                Views.PublicSignUp.PublicSignUpScreen publicsignupscreen = new Views.PublicSignUp.PublicSignUpScreen();
                // The new view model receives the contact fields, the date and time with their
                // display strings, and toursModel.
                publicsignupscreen.BindingContext = new PublicSignUpViewModel { ScreenTitle =Keys.titlePublicSignUp, FullName = this.FullName, Email = this.Email, Mobile = this.Mobile, date = this.date, FormatedDate = this.FormatedDate, ScheduleTime = this.ScheduleTime, Time = this.Time, toursModel = this.toursModel };
                // The page is pushed without animation before the confirm popup is closed.
                await App.Current.MainPage.Navigation.PushAsync(publicsignupscreen, false);
                await ClosePopup();
            }
            else
            {
                // The confirm popup is closed first so that the registration's progress popup
                // takes its place.
                await ClosePopup();
                await RegistrationServiceCallAsync();
            }
        }
        #endregion Button Commands
    }
}
