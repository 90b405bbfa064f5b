/*
 * Runs a check-in settings screen with two modes. In one mode a company address is shown while the
 * user is away; in the other the user checks in, either all day or on a weekly schedule of time
 * ranges. Each command calls UserServices behind a progress popup, closes the popup, then copies
 * the result into bindable properties or shows an alert. Seven day buttons share state through
 * Day1Color..Day7Color, IsDay1Enabled..IsDay7Enabled, IsUsedDay and tempuseddata.
 * ConcateScheduleDays turns the tapped days into the DayIds of the pending row.
 * btnAddAnotherTime_Click saves pending rows, reloads the list and calls FindSelectedDays to start
 * the next row.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Agent.CheckInModel;
using RenmeTo.Popups;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Agent
{
    public class CheckInViewModel : BaseViewModel
    {
        /// <summary>
        /// Day ids, "1" to "7", that a new row may not use. It holds days of saved schedules added
        /// by OnButton_Click and days tapped to Red. FindSelectedDays greys every id in it.
        /// List.Add does no duplicate check and List.Remove takes out only the first match, so an
        /// id added twice needs two removals.
        /// </summary>
        public List<string> IsUsedDay = new List<string>();
        /// <summary>
        /// Day ids picked for the pending row only, kept in tap order. ConcateScheduleDays joins
        /// them, so tapping "3" and then "1" gives DayIds "3,1". FindSelectedDays and the delete
        /// handler take ids out again.
        /// </summary>
        public List<string> tempuseddata = new List<string>();

        #region BindingProperties
        #region Label color properties

        /// <summary>
        /// Prompt text for the check-in side of the screen. The shown code only ever uses this
        /// initial value.
        /// </summary>
        private string _lbltext { get; set; } = "Check in below if you'd like to be visible to home buyers at any given time.";
        public string lbltext
        {
            get { return _lbltext; }
            set
            {
                _lbltext = value;
                SetPropertyChanged("lbltext");
            }
        }

        /// <summary>
        /// OnBackground, OffBackground, OnForeground and OffForeground color the two halves of the
        /// On/Off toggle. OnButton_Click and OffButton_Click swap Keys.Color4 and Keys.Color5
        /// between them. These initial values match what OffButton_Click sets, so the toggle first
        /// appears with the Off side active.
        /// </summary>
        private Color _OnBackground { get; set; } = Color.FromHex(Keys.Color5);
        public Color OnBackground
        {
            get { return _OnBackground; }
            set
            {
                _OnBackground = value;
                SetPropertyChanged(nameof(OnBackground));
            }
        }

        private Color _OffBackground { get; set; } = Color.FromHex(Keys.Color4);
        public Color OffBackground
        {
            get { return _OffBackground; }
            set
            {
                _OffBackground = value;
                SetPropertyChanged(nameof(OffBackground));
            }
        }

        private Color _OnForeground { get; set; } = Color.FromHex(Keys.Color4);
        public Color OnForeground
        {
            get { return _OnForeground; }
            set
            {
                _OnForeground = value;
                SetPropertyChanged(nameof(OnForeground));
            }
        }

        private Color _OffForeground { get; set; } = Color.FromHex(Keys.Color5);
        public Color OffForeground
        {
            get { return _OffForeground; }
            set
            {
                _OffForeground = value;
                SetPropertyChanged(nameof(OffForeground));
            }
        }

        /// <summary>
        /// Each day button uses one of three colors, and ScheduleDay_Click branches on exact
        /// equality with them. Black means free, Red means picked for the pending row, and Gray
        /// means used by a saved schedule. Any color other than Black or Gray falls into
        /// ScheduleDay_Click's last branch and is set back to Black.
        /// </summary>
        private Color _Day1Color { get; set; } = Color.Black;
        public Color Day1Color
        {
            get { return _Day1Color; }
            set
            {
                _Day1Color = value;
                SetPropertyChanged(nameof(Day1Color));
            }
        }

        private Color _Day2Color { get; set; } = Color.Black;
        public Color Day2Color
        {
            get { return _Day2Color; }
            set
            {
                _Day2Color = value;
                SetPropertyChanged(nameof(Day2Color));
            }
        }

        private Color _Day3Color { get; set; } = Color.Black;
        public Color Day3Color
        {
            get { return _Day3Color; }
            set
            {
                _Day3Color = value;
                SetPropertyChanged(nameof(Day3Color));
            }
        }

        private Color _Day4Color { get; set; } = Color.Black;
        public Color Day4Color
        {
            get { return _Day4Color; }
            set
            {
                _Day4Color = value;
                SetPropertyChanged(nameof(Day4Color));
            }
        }

        private Color _Day5Color { get; set; } = Color.Black;
        public Color Day5Color
        {
            get { return _Day5Color; }
            set
            {
                _Day5Color = value;
                SetPropertyChanged(nameof(Day5Color));
            }
        }

        private Color _Day6Color { get; set; } = Color.Black;
        public Color Day6Color
        {
            get { return _Day6Color; }
            set
            {
                _Day6Color = value;
                SetPropertyChanged(nameof(Day6Color));
            }
        }

        private Color _Day7Color { get; set; } = Color.Black;
        public Color Day7Color
        {
            get { return _Day7Color; }
            set
            {
                _Day7Color = value;
                SetPropertyChanged(nameof(Day7Color));
            }
        }

        ObservableCollection<GetScheduleTypeModel> _TimeCheckInOrignalList { get; set; }
        /// <summary>
        /// Full schedule-type records from GetScheduleType. This setter raises no change
        /// notification, so a bound view does not see a reassignment.
        /// </summary>
        public ObservableCollection<GetScheduleTypeModel> TimeCheckInOrignalList
        {
            get
            {
                return _TimeCheckInOrignalList;
            }
            set
            {
                _TimeCheckInOrignalList = value;
            }
        }

        ObservableCollection<string> _TimeCheckInPickerList { get; set; }
        /// <summary>
        /// ScheduleType strings taken from TimeCheckInOrignalList for a picker. The constructor
        /// creates an empty collection. GetScheduleType replaces it, or sets it to null when the
        /// service returns no Data.
        /// </summary>
        public ObservableCollection<string> TimeCheckInPickerList
        {
            get
            {
                return _TimeCheckInPickerList;
            }
            set
            {
                _TimeCheckInPickerList = value;
                SetPropertyChanged(nameof(TimeCheckInPickerList));
            }
        }

        string _GetScheduleTypeModel { get; set; }
        /// <summary>
        /// The selected schedule type. Its setter reconfigures the screen by comparing against "ALL
        /// DAY" and "SCHEDULED" exactly, with case counting. Any other value, such as the "" set by
        /// OffButton_Click or a null from GetScheduleType, only raises a change notification and
        /// loads nothing.
        /// </summary>
        public string GetScheduleTypeModel
        {
            get
            {
                return _GetScheduleTypeModel;
            }
            set
            {
                _GetScheduleTypeModel = value;
                // All-day mode hides the day buttons, Add time, and the schedule list. It shows
                // Save and collapses the list height to 0, so rows that are still loaded take no
                // space.
                if (_GetScheduleTypeModel == "ALL DAY")
                {
                    IsDaysSectionVisible = false;
                    IsAddTimeVisible = false;
                    IsSavebtnVisible = true;
                    IsScheduleListData = false;
                    ListHeight = 0;
                    // GetCheckInAddressData is async void, so this setter returns before the
                    // address arrives. The method shows and closes its own progress popup.
                    GetCheckInAddressData();
                }
                if (_GetScheduleTypeModel == "SCHEDULED")
                {
                    // Scheduled mode shows the day section and Add time and hides Save. GetData
                    // and GetCheckInAddressData both start here without awaiting, so their service
                    // calls can be in flight together.
                    IsDaysSectionVisible = true;
                    IsAddTimeVisible = true;
                    IsSavebtnVisible = false;
                    IsScheduleListData = true;
                    GetData();
                    GetCheckInAddressData();
                }
                SetPropertyChanged(nameof(GetScheduleTypeModel));
            }
        }


        #endregion Label color properties

        #region Radio properties
        /// <summary>
        /// Text shown on the company-address side. The shown code only ever uses this initial
        /// value.
        /// </summary>
        private string _lblOfftext { get; set; } = "While you are away we will display your company address. Please fill out your address below.";
        public string lblOfftext
        {
            get { return _lblOfftext; }
            set
            {
                _lblOfftext = value;
                SetPropertyChanged("lblOfftext");
            }
        }

        /// <summary>
        /// Starts true, so btnSubmit_Click validates and saves the company address. OnButton_Click
        /// sets it false and OffButton_Click sets it true again. While it is false, btnSubmit_Click
        /// does nothing after its network check.
        /// </summary>
        private bool _IsCompanyAddressEnabled { get; set; } = true;
        public bool IsCompanyAddressEnabled
        {
            get { return _IsCompanyAddressEnabled; }
            set
            {
                _IsCompanyAddressEnabled = value;
                SetPropertyChanged("IsCompanyAddressEnabled");
            }
        }

        /// <summary>
        /// Set true by OnButton_Click and false by OffButton_Click, alongside
        /// IsCompanyAddressEnabled, so the two always hold opposite values after either toggle.
        /// </summary>
        private bool _IsScheduleCheckInEnabled { get; set; }
        public bool IsScheduleCheckInEnabled
        {
            get
            {
                return _IsScheduleCheckInEnabled;
            }
            set
            {
                _IsScheduleCheckInEnabled = value;
                SetPropertyChanged(nameof(IsScheduleCheckInEnabled));
            }
        }

        private bool _IsAllDayEnabled { get; set; }
        public bool IsAllDayEnabled
        {
            get
            {
                return _IsAllDayEnabled;
            }
            set
            {
                _IsAllDayEnabled = value;
                SetPropertyChanged(nameof(IsAllDayEnabled));
            }
        }
        #endregion Radio properties

        #region Company Address Properties
        private string _Address { get; set; } = "Enter address";
        /// <summary>
        /// The getter swaps a null or empty value for the placeholder "Enter address", so it never
        /// returns null or "". It writes the placeholder into the backing field without a change
        /// notification. btnSubmit_Click rejects the placeholder as a missing address.
        /// </summary>
        public string Address
        {
            get
            {
                if (string.IsNullOrEmpty(_Address))
                {
                    _Address = "Enter address";
                }
                return _Address;
            }
            set
            {
                _Address = value;
                SetPropertyChanged(nameof(Address));
            }
        }

        private string _AddressOptional { get; set; }
        public string AddressOptional
        {
            get
            {
                return _AddressOptional;
            }
            set
            {
                _AddressOptional = value;
                SetPropertyChanged(nameof(AddressOptional));
            }
        }

        private string _State { get; set; }
        /// <summary>
        /// Accepts only ASCII letters and spaces, through the pattern ^[A-Za-z ]*$. If "ab" is
        /// stored and "ab1" is entered, the regex fails and "ab" stays. The notification still
        /// fires, so a bound entry shows "ab" again. Null or empty input stores "".
        /// </summary>
        public string State
        {
            get
            {
                return _State;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // A new Regex object is built on every assignment. The anchors ^ and $ make
                    // the whole string match the pattern, not just a part of it.
                    Regex regex = new Regex("^[A-Za-z ]*$");
                    if (regex.IsMatch(value))
                    {
                        _State = value;
                    }
                    else
                    {
                        if (State != null)
                        {
                            // Reading State here returns the value from before this assignment,
                            // because _State has not been written yet. It is null only if State
                            // was never set, and then "" is stored instead.
                            _State = State;
                        }
                        else
                        {
                            _State = "";

                        }
                    }
                }
                else
                {
                    _State = "";
                }
                SetPropertyChanged(nameof(State));
            }
        }

        private string _Zip { get; set; }
        /// <summary>
        /// Accepts only ASCII letters and digits. Spaces and hyphens fail the pattern, so entering
        /// "12345-6789" keeps the previous value, or "" if there was none. Null or empty input
        /// stores "".
        /// </summary>
        public string Zip
        {
            get
            {
                return _Zip;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    Regex regex = new Regex("^[A-Za-z0-9]*$");
                    if (regex.IsMatch(value))
                    {
                        _Zip = value;
                    }
                    else
                    {
                        if (Zip != null)
                        {
                            _Zip = Zip;
                        }
                        else
                        {
                            _Zip = "";
                        }
                    }
                }
                else
                {
                    _Zip = "";
                }
                SetPropertyChanged(nameof(Zip));
            }
        }

        private string _Latitude { get; set; }
        /// <summary>
        /// Copied from the company-address service by OffButton_Click. btnSubmit_Click calls
        /// Latitude.ToString(), so this must be non-null before a save. A null here throws, and
        /// that method's catch closes the popup without sending.
        /// </summary>
        public string Latitude
        {
            get
            {
                return _Latitude;
            }
            set
            {
                _Latitude = value;
                SetPropertyChanged(nameof(Latitude));
            }
        }

        private string _Longitude { get; set; }
        /// <summary>
        /// Copied and used the same way as Latitude. btnSubmit_Click calls Longitude.ToString(), so
        /// it must also be non-null before that save.
        /// </summary>
        public string Longitude
        {
            get
            {
                return _Longitude;
            }
            set
            {
                _Longitude = value;
                SetPropertyChanged(nameof(Longitude));
            }
        }

        #endregion
        #region Check-In Properties

        private string _CheckInAddress { get; set; } = "Enter address";
        /// <summary>
        /// The CheckIn address fields mirror the company fields but go through AddressService.
        /// GetCheckInAddressData loads them with Mode 2 and btnAddressSubmit_Click saves them with
        /// Mode 1. This getter has the same "Enter address" substitution as Address.
        /// </summary>
        public string CheckInAddress
        {
            get
            {
                if (string.IsNullOrEmpty(_CheckInAddress))
                {
                    _CheckInAddress = "Enter address";
                }
                return _CheckInAddress;
            }
            set
            {
                _CheckInAddress = value;
                SetPropertyChanged(nameof(CheckInAddress));
            }
        }

        private string _CheckInAddressOptional { get; set; }
        public string CheckInAddressOptional
        {
            get
            {
                return _CheckInAddressOptional;
            }
            set
            {
                _CheckInAddressOptional = value;
                SetPropertyChanged(nameof(CheckInAddressOptional));
            }
        }

        private string _CheckInState { get; set; }
        /// <summary>
        /// Same letters-and-spaces rule as State. An invalid value keeps the previous CheckInState,
        /// or "" if none, and null or empty input stores "".
        /// </summary>
        public string CheckInState
        {
            get
            {
                return _CheckInState;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    Regex regex = new Regex("^[A-Za-z ]*$");
                    if (regex.IsMatch(value))
                    {
                        _CheckInState = value;
                    }
                    else
                    {
                        if (CheckInState != null)
                        {
                            _CheckInState = CheckInState;
                        }
                        else
                        {
                            _CheckInState = "";
                        }
                    }
                }
                else
                {
                    _CheckInState = "";
                }
                SetPropertyChanged(nameof(CheckInState));
            }
        }

        private string _CheckInZip { get; set; }
        /// <summary>
        /// Same letters-and-digits rule as Zip, keeping the previous value when the pattern fails.
        /// </summary>
        public string CheckInZip
        {
            get
            {
                return _CheckInZip;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    Regex regex = new Regex("^[A-Za-z0-9]*$");
                    if (regex.IsMatch(value))
                    {
                        _CheckInZip = value;
                    }
                    else
                    {
                        if (CheckInZip != null)
                        {
                            _CheckInZip = CheckInZip;
                        }
                        else
                        {
                            _CheckInZip = "";
                        }
                    }
                }
                else
                {
                    _CheckInZip = "";
                }
                SetPropertyChanged(nameof(CheckInZip));
            }
        }

        private string _CheckInLatitude { get; set; }
        /// <summary>
        /// btnAddressSubmit_Click calls ToString on CheckInLatitude and CheckInLongitude, so both
        /// must be non-null before that save. A null throws into its catch.
        /// </summary>
        public string CheckInLatitude
        {
            get
            {
                return _CheckInLatitude;
            }
            set
            {
                _CheckInLatitude = value;
                SetPropertyChanged(nameof(CheckInLatitude));
            }
        }

        private string _CheckInLongitude { get; set; }
        public string CheckInLongitude
        {
            get
            {
                return _CheckInLongitude;
            }
            set
            {
                _CheckInLongitude = value;
                SetPropertyChanged(nameof(CheckInLongitude));
            }
        }
        #endregion Company Address Properties
        #region Days Color Properties

        private string _ScheduleFromTime { get; set; }
        /// <summary>
        /// String form of FromTime, written only by the FromTime setter. After the seconds are
        /// trimmed it has the TimeSpan.ToString shape "hh:mm:ss", for example "09:30:00".
        /// </summary>
        public string ScheduleFromTime
        {
            get
            {
                return _ScheduleFromTime;
            }
            set
            {
                _ScheduleFromTime = value;
                SetPropertyChanged("ScheduleTime");
            }
        }

        private bool _IsDay1Enabled { get; set; }
        /// <summary>
        /// Several places write IsDay1Enabled..IsDay7Enabled. GetData and OnButton_Click set them
        /// true for days of loaded schedules. FindSelectedDays, the delete handler and the Gray
        /// branch of ScheduleDay_Click set them false.
        /// </summary>
        public bool IsDay1Enabled
        {
            get
            {
                return _IsDay1Enabled;
            }
            set
            {
                _IsDay1Enabled = value;
                SetPropertyChanged(nameof(IsDay1Enabled));
            }
        }

        private bool _IsDay2Enabled { get; set; }
        public bool IsDay2Enabled
        {
            get
            {
                return _IsDay2Enabled;
            }
            set
            {
                _IsDay2Enabled = value;
                SetPropertyChanged(nameof(IsDay2Enabled));
            }
        }

        private bool _IsDay3Enabled { get; set; }
        public bool IsDay3Enabled
        {
            get
            {
                return _IsDay3Enabled;
            }
            set
            {
                _IsDay3Enabled = value;
                SetPropertyChanged(nameof(IsDay3Enabled));
            }
        }

        private bool _IsDay4Enabled { get; set; }
        public bool IsDay4Enabled
        {
            get
            {
                return _IsDay4Enabled;
            }
            set
            {
                _IsDay4Enabled = value;
                SetPropertyChanged(nameof(IsDay4Enabled));
            }
        }

        private bool _IsDay5Enabled { get; set; }
        public bool IsDay5Enabled
        {
            get
            {
                return _IsDay5Enabled;
            }
            set
            {
                _IsDay5Enabled = value;
                SetPropertyChanged(nameof(IsDay5Enabled));
            }
        }

        private bool _IsDay6Enabled { get; set; }
        public bool IsDay6Enabled
        {
            get
            {
                return _IsDay6Enabled;
            }
            set
            {
                _IsDay6Enabled = value;
                SetPropertyChanged(nameof(IsDay6Enabled));
            }
        }

        private bool _IsDay7Enabled { get; set; }
        public bool IsDay7Enabled
        {
            get
            {
                return _IsDay7Enabled;
            }
            set
            {
                _IsDay7Enabled = value;
                SetPropertyChanged(nameof(IsDay7Enabled));
            }
        }


        /// <summary>
        /// Starts at the hour and minute when the view model is built, with seconds at zero.
        /// </summary>
        private TimeSpan _FromTime { get; set; } = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);
        public TimeSpan FromTime
        {
            get { return _FromTime; }
            set
            {
                // Keeps only the hour and minute components. For example, 09:30:45 becomes
                // 09:30:00, so the checks in btnAddAnotherTime_Click compare hours and minutes
                // only. TimeSpan.Hours excludes whole days, so a one-day-and-two-hour span becomes
                // 02:00.
                value = new TimeSpan(value.Hours, value.Minutes, 0);
                _FromTime = value;
                // Copies the time into the pending row. Any exception is swallowed, so FromTime is
                // still stored and notified.
                try
                {
                    ScheduleFromTime = value.ToString();
                    SelectedSchedule.FromTime = ScheduleFromTime;
                }
                catch (Exception)
                {
                }
                SetPropertyChanged("FromTime");
            }
        }

        public string _ScheduleToTime { get; set; }
        /// <summary>
        /// String form of ToTime, written only by the ToTime setter and shaped like
        /// ScheduleFromTime.
        /// </summary>
        public string ScheduleToTime
        {
            get
            {
                return _ScheduleToTime;
            }
            set
            {
                _ScheduleToTime = value;
                SetPropertyChanged("ScheduleTime");
            }
        }


        /// <summary>
        /// Trimmed the same way as FromTime. btnAddAnotherTime_Click needs FromTime to be strictly
        /// earlier, so a range that crosses midnight, such as 22:00 to 02:00, is rejected as a To
        /// time that is too early.
        /// </summary>
        private TimeSpan _ToTime { get; set; } = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);
        public TimeSpan ToTime
        {
            get { return _ToTime; }
            set
            {
                value = new TimeSpan(value.Hours, value.Minutes, 0);
                _ToTime = value;
                try
                {
                    ScheduleToTime = value.ToString();
                    SelectedSchedule.ToTime = ScheduleToTime;
                }
                catch (Exception)
                {
                }
                SetPropertyChanged(nameof(ToTime));
            }
        }

        private ObservableCollection<ScheduleDay> _ScheduleDaysList { get; set; } = new ObservableCollection<ScheduleDay>();
        /// <summary>
        /// Rows of the weekly schedule. A saved row has a nonzero ScheduleCheckInId and a pending
        /// row has 0. btnAddAnotherTime_Click sends only rows with id 0. Loads and saves replace
        /// the whole collection, and FindSelectedDays or ConcateScheduleDays append the pending
        /// row.
        /// </summary>
        public ObservableCollection<ScheduleDay> ScheduleDaysList
        {
            get { return _ScheduleDaysList; }
            set
            {
                _ScheduleDaysList = value;
                SetPropertyChanged("ScheduleDaysList");
            }
        }

        private ObservableCollection<SelectedScheduleCheckInModel> _ScheduleDayslblList { get; set; }
        /// <summary>
        /// Display copies of the saved schedules, with their per-day label flags set from DayIds.
        /// It stays null until a load or btnAllDaySubmit_Click assigns it. The delete handler
        /// removes rows from this list, not from ScheduleDaysList.
        /// </summary>
        public ObservableCollection<SelectedScheduleCheckInModel> ScheduleDayslblList
        {
            get { return _ScheduleDayslblList; }
            set
            {
                _ScheduleDayslblList = value;
                SetPropertyChanged(nameof(ScheduleDayslblList));
            }
        }

        private ScheduleDay _SelectedSchedule { get; set; } = new ScheduleDay();
        /// <summary>
        /// The pending row that the time setters and ConcateScheduleDays write into. Because this
        /// same object is added to ScheduleDaysList, those edits show in that row.
        /// </summary>
        public ScheduleDay SelectedSchedule
        {
            get
            {
                return _SelectedSchedule;
            }
            set
            {
                _SelectedSchedule = value;
                SetPropertyChanged(nameof(SelectedSchedule));
            }
        }


        private bool _IsScheduleCheckIn { get; set; }
        public bool IsScheduleCheckIn
        {
            get { return _IsScheduleCheckIn; }
            set
            {
                _IsScheduleCheckIn = value;
                SetPropertyChanged(nameof(IsScheduleCheckIn));
            }
        }

        private bool _lblMonEnabled { get; set; }
        /// <summary>
        /// These view-model flags are separate from the same-named flags on each
        /// SelectedScheduleCheckInModel. The shown loading code sets only the per-row flags.
        /// </summary>
        public bool lblMonEnabled
        {
            get
            {
                return _lblMonEnabled;
            }
            set
            {
                _lblMonEnabled = value;
                SetPropertyChanged(nameof(lblMonEnabled));
            }
        }

        private bool _lblTuEnabled { get; set; }
        public bool lblTuEnabled
        {
            get
            {
                return _lblTuEnabled;
            }
            set
            {
                _lblTuEnabled = value;
                SetPropertyChanged(nameof(lblTuEnabled));
            }
        }

        private bool _lblWedEnabled { get; set; }
        public bool lblWedEnabled
        {
            get
            {
                return _lblWedEnabled;
            }
            set
            {
                _lblWedEnabled = value;
                SetPropertyChanged(nameof(lblWedEnabled));
            }
        }

        private bool _lblThuEnabled { get; set; }
        public bool lblThuEnabled
        {
            get
            {
                return _lblThuEnabled;
            }
            set
            {
                _lblThuEnabled = value;
                SetPropertyChanged(nameof(lblThuEnabled));
            }
        }

        private bool _lblFriEnabled { get; set; }
        public bool lblFriEnabled
        {
            get
            {
                return _lblFriEnabled;
            }
            set
            {
                _lblFriEnabled = value;
                SetPropertyChanged(nameof(lblFriEnabled));
            }
        }

        private bool _lblSatEnabled { get; set; }
        public bool lblSatEnabled
        {
            get
            {
                return _lblSatEnabled;
            }
            set
            {
                _lblSatEnabled = value;
                SetPropertyChanged(nameof(lblSatEnabled));
            }
        }

        private bool _lblSunEnabled { get; set; }
        public bool lblSunEnabled
        {
            get
            {
                return _lblSunEnabled;
            }
            set
            {
                _lblSunEnabled = value;
                SetPropertyChanged(nameof(lblSunEnabled));
            }
        }

        private bool _IsAddTimeVisible { get; set; }
        /// <summary>
        /// Hidden by the all-seven-days check when every day is Gray. The delete handler shows it
        /// again as soon as a day is freed.
        /// </summary>
        public bool IsAddTimeVisible
        {
            get
            {
                return _IsAddTimeVisible;
            }
            set
            {
                _IsAddTimeVisible = value;
                SetPropertyChanged(nameof(IsAddTimeVisible));
            }
        }

        private bool _IsDaysSectionVisible { get; set; }
        /// <summary>
        /// GetData and OnButton_Click show the section when loading. The all-seven-days check hides
        /// it, and a delete shows it again.
        /// </summary>
        public bool IsDaysSectionVisible
        {
            get
            {
                return _IsDaysSectionVisible;
            }
            set
            {
                _IsDaysSectionVisible = value;
                SetPropertyChanged(nameof(IsDaysSectionVisible));
            }
        }

        private bool _IsSavebtnVisible { get; set; }
        public bool IsSavebtnVisible
        {
            get
            {
                return _IsSavebtnVisible;
            }
            set
            {
                _IsSavebtnVisible = value;
                SetPropertyChanged(nameof(IsSavebtnVisible));
            }
        }

        public bool _IsFromGetSchedule { get; set; }
        /// <summary>
        /// While true and ScheduleDaysList already has rows, the next ConcateScheduleDays call
        /// appends SelectedSchedule once and then sets this back to false.
        /// </summary>
        public bool IsFromGetSchedule
        {
            get
            {
                return _IsFromGetSchedule;
            }
            set
            {
                _IsFromGetSchedule = value;
                SetPropertyChanged(nameof(IsFromGetSchedule));
            }
        }

        private bool _IsScheduleListData { get; set; }
        public bool IsScheduleListData
        {
            get { return _IsScheduleListData; }
            set
            {
                _IsScheduleListData = value;
                SetPropertyChanged(nameof(IsScheduleListData));
            }
        }

        private double _ListRowHeight { get; set; }
        /// <summary>
        /// Set to 120 by every loader. ListHeight is this value times the number of rows.
        /// </summary>
        public double ListRowHeight
        {
            get
            {
                return _ListRowHeight;
            }
            set
            {
                _ListRowHeight = value;
                SetPropertyChanged(nameof(ListRowHeight));
            }
        }

        public double _ListHeight { get; set; }
        /// <summary>
        /// Explicit height for the schedule list, for example 3 rows × 120 = 360. Choosing ALL DAY
        /// and saving all-day both set it to 0.
        /// </summary>
        public double ListHeight
        {
            get
            {
                return _ListHeight;
            }
            set
            {
                _ListHeight = value;
                SetPropertyChanged(nameof(ListHeight));
            }
        }


        #endregion
        #endregion

        #region Constructor
        public CheckInViewModel()
        {
            // Only the empty picker list is created here. Data loads start from the toggle
            // commands or from setting GetScheduleTypeModel.
            TimeCheckInPickerList = new ObservableCollection<string>();
        }
        #endregion

        #region Methods

        #region GetCheckInAddressData
        /// <summary>
        /// Loads the stored check-in address with Mode 2. Being async void, its callers continue at
        /// once and cannot tell when it finishes. When offline it shows an alert and returns before
        /// any popup is shown.
        /// </summary>
        public async void GetCheckInAddressData()
        {
            //show NetWork msg
            if ((App.IsNetworkRechable == false))
            {
                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                return;
            }
            AddressResultModel address = null;
            // The braces after the declaration are an ordinary block and not an object
            // initializer. It only groups the two assignments.
            AddressDataModel addressDataModel = new AddressDataModel();
            {
                addressDataModel.UserId = Settings.UserId;
                addressDataModel.Mode = 2;
            }
            // The progress popup is closed straight after the call, whatever the outcome. The
            // failure branches below call ClosePopup again.
            ProgressViewModel.ShowAlert("");
            address = await UserServices.AddressService(addressDataModel);
            await ClosePopup(false);
            if (address != null)
            {
                if (address.Result == true)
                {
                    // Each value goes through the validating setters. A state from the server
                    // containing digits keeps the previous CheckInState, and an empty address
                    // turns into the "Enter address" placeholder.
                    CheckInAddress = address.Data.CompanyAddress;
                    CheckInAddressOptional = address.Data.CompanyAddress2;
                    CheckInState = address.Data.CompanyState;
                    CheckInZip = address.Data.CompanyZipcode;
                    CheckInLatitude = address.Data.CompanyLatitude;
                    CheckInLongitude = address.Data.CompnayLongitude;
                }
                else
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert("ADDRESS DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
                }
            }
            else
            {
                await ClosePopup(false);
                AlertPopupViewModel.Alert("ADDRESS DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
            }
        }

        #endregion GetCheckInAddressData
        /// <summary>
        /// Loads saved schedules for the scheduled mode. Unlike OnButton_Click, it does not add the
        /// loaded days to IsUsedDay, and it stops showing the day section once the loaded days
        /// cover the whole week.
        /// </summary>
        public async void GetData()
        {
            GetScheduleCheckInResultModel ClockInResult = null;
            // Both are made visible before the call, so the section shows even while data is still
            // loading or if the call fails.
            IsScheduleListData = true;
            IsDaysSectionVisible = true;

            ProgressViewModel.ShowAlert("");
            ClockInResult = await UserServices.GetScheduleCheckInService(new GetScheduleCheckInDetail
            {
                UserId = Helpers.Settings.UserId
            });
            await ClosePopup(false);
            if (ClockInResult != null)
            {
                if (ClockInResult.Result == true)
                {
                    foreach (var x in ClockInResult.Data)
                    {
                        // DayIds is a comma-separated list of ids, such as "2,4,6". That value
                        // sets lblMonEnabled, lblWedEnabled and lblFriEnabled, since "1" maps to
                        // Sunday and "7" to Saturday. The match is exact, so " 4" with a space
                        // sets nothing.
                        string[] isUsedDayList = x.DayIds.Split(',');
                        foreach (var day in isUsedDayList)
                        {
                            if (day.Equals("1"))
                            {
                                x.lblSunEnabled = true;
                            }
                            if (day.Equals("2"))
                            {
                                x.lblMonEnabled = true;
                            }
                            if (day.Equals("3"))
                            {
                                x.lblTuEnabled = true;
                            }
                            if (day.Equals("4"))
                            {
                                x.lblWedEnabled = true;
                            }
                            if (day.Equals("5"))
                            {
                                x.lblThuEnabled = true;
                            }
                            if (day.Equals("6"))
                            {
                                x.lblFriEnabled = true;
                            }
                            if (day.Equals("7"))
                            {
                                x.lblSatEnabled = true;
                            }
                        }
                    }
                    foreach (var x in ClockInResult.ScheduleCheckInDetail)
                    {
                        // The same DayIds drive the shared day buttons. Every day used by any
                        // saved schedule turns Gray.
                        string[] isUsedDayList = x.DayIds.Split(',');

                        foreach (var day in isUsedDayList)
                        {
                            if (day.Equals("1"))
                            {
                                // A day is left Gray but enabled. A tap then reaches the Gray
                                // branch of ScheduleDay_Click, which disables the button.
                                Day1Color = Color.Gray;
                                IsDay1Enabled = true;
                            }
                            if (day.Equals("2"))
                            {
                                Day2Color = Color.Gray;
                                IsDay2Enabled = true;
                            }
                            if (day.Equals("3"))
                            {
                                Day3Color = Color.Gray;
                                IsDay3Enabled = true;
                            }
                            if (day.Equals("4"))
                            {
                                Day4Color = Color.Gray;
                                IsDay4Enabled = true;
                            }
                            if (day.Equals("5"))
                            {
                                Day5Color = Color.Gray;
                                IsDay5Enabled = true;
                            }
                            if (day.Equals("6"))
                            {
                                Day6Color = Color.Gray;
                                IsDay6Enabled = true;
                            }
                            if (day.Equals("7"))
                            {
                                Day7Color = Color.Gray;
                                IsDay7Enabled = true;
                            }
                        }
                        // The test runs after each schedule inside the loop, and colors keep their
                        // earlier state. Once the schedules read so far cover all seven days, the
                        // day section and Add time hide.
                        if (Day1Color == Color.Gray && Day2Color == Color.Gray && Day3Color == Color.Gray && Day4Color == Color.Gray && Day5Color == Color.Gray && Day6Color == Color.Gray && Day7Color == Color.Gray)
                        {
                            IsDaysSectionVisible = false;
                            IsAddTimeVisible = false;
                        }
                    }
                    // Both collections are replaced with the server's objects. The label list is
                    // what the delete command works on.
                    ScheduleDayslblList = ClockInResult.Data;
                    ScheduleDaysList = ClockInResult.ScheduleCheckInDetail;
                    // Both branches assign 120, so the row height is the same on every platform.
                    if (Device.RuntimePlatform == "iOS")
                    {
                        ListRowHeight = 120;
                    }
                    else
                    {
                        ListRowHeight = 120;
                    }
                    // One row per saved schedule, so 4 rows give 480.
                    ListHeight = ListRowHeight * ScheduleDaysList.Count;
                }
                else
                {
                    // Result false closes the popup without an alert. A null result below alerts
                    // and keeps the day section visible.
                    await ClosePopup(false);
                }
            }
            else
            {
                await ClosePopup(false);
                AlertPopupViewModel.Alert("DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
                IsDaysSectionVisible = true;
            }
        }

        /// <summary>
        /// The expression body creates a new Command each time the property is read.
        /// </summary>
        public ICommand OnButtonCommand => new Command(OnButton_Click);
        /// <summary>
        /// Switches to check-in mode. The toggle colors and flags are set first so the view changes
        /// at once. The address load and the schedule-type load then start without awaiting, and
        /// this method loads the schedules itself.
        /// </summary>
        public async void OnButton_Click()
        {
            try
            {
                GetScheduleCheckInResultModel ClockInResult = null;
                OnBackground = Color.FromHex(Keys.Color4);
                OnForeground = Color.FromHex(Keys.Color5);
                OffBackground = Color.FromHex(Keys.Color5);
                OffForeground = Color.FromHex(Keys.Color4);
                IsScheduleCheckInEnabled = true;
                IsCompanyAddressEnabled = false;
                IsScheduleCheckIn = true;
                IsAddTimeVisible = true;
                IsSavebtnVisible = false;
                GetCheckInAddressData();
                // GetScheduleType picks the last type through the GetScheduleTypeModel setter. If
                // that type is "SCHEDULED", GetData and a second GetCheckInAddressData also start,
                // so schedules and address can load more than once.
                GetScheduleType();
                ProgressViewModel.ShowAlert("");
                ClockInResult = await UserServices.GetScheduleCheckInService(new GetScheduleCheckInDetail
                {
                    UserId = Helpers.Settings.UserId
                });
                await ClosePopup(false);
                if (ClockInResult != null)
                {
                    if (ClockInResult.Result == true)
                    {
                        foreach (var x in ClockInResult.Data)
                        {
                            string[] isUsedDayList = x.DayIds.Split(',');
                            foreach (var day in isUsedDayList)
                            {
                                if (day.Equals("1"))
                                {
                                    x.lblSunEnabled = true;
                                }
                                if (day.Equals("2"))
                                {
                                    x.lblMonEnabled = true;
                                }
                                if (day.Equals("3"))
                                {
                                    x.lblTuEnabled = true;
                                }
                                if (day.Equals("4"))
                                {
                                    x.lblWedEnabled = true;
                                }
                                if (day.Equals("5"))
                                {
                                    x.lblThuEnabled = true;
                                }
                                if (day.Equals("6"))
                                {
                                    x.lblFriEnabled = true;
                                }
                                if (day.Equals("7"))
                                {
                                    x.lblSatEnabled = true;
                                }
                            }
                        }
                        // Unlike GetData, each loaded day id is also added to IsUsedDay so that
                        // FindSelectedDays greys it later. IsUsedDay is not cleared first, so
                        // running the toggle twice adds each id again.
                        foreach (var x in ClockInResult.ScheduleCheckInDetail)
                        {
                            string[] isUsedDayList = x.DayIds.Split(',');

                            foreach (var day in isUsedDayList)
                            {
                                IsUsedDay.Add(day);
                                if (day.Equals("1"))
                                {
                                    Day1Color = Color.Gray;
                                    IsDay1Enabled = true;
                                }
                                if (day.Equals("2"))
                                {
                                    Day2Color = Color.Gray;
                                    IsDay2Enabled = true;
                                }
                                if (day.Equals("3"))
                                {
                                    Day3Color = Color.Gray;
                                    IsDay3Enabled = true;
                                }
                                if (day.Equals("4"))
                                {
                                    Day4Color = Color.Gray;
                                    IsDay4Enabled = true;
                                }
                                if (day.Equals("5"))
                                {
                                    Day5Color = Color.Gray;
                                    IsDay5Enabled = true;
                                }
                                if (day.Equals("6"))
                                {
                                    Day6Color = Color.Gray;
                                    IsDay6Enabled = true;
                                }
                                if (day.Equals("7"))
                                {
                                    Day7Color = Color.Gray;
                                    IsDay7Enabled = true;
                                }
                            }
                        }
                        ScheduleDayslblList = ClockInResult.Data;
                        ScheduleDaysList = ClockInResult.ScheduleCheckInDetail;
                        if (Device.RuntimePlatform == "iOS")
                        {
                            ListRowHeight = 120;
                        }
                        else
                        {
                            ListRowHeight = 120;
                        }
                        ListHeight = ListRowHeight * ScheduleDaysList.Count;
                        // There is no all-seven check on this path, so the day section and Add
                        // time are shown even when every day is Gray.
                        IsScheduleListData = true;
                        IsDaysSectionVisible = true;
                    }
                    else
                    {
                        await ClosePopup(false);
                        // The server's message is shown in upper case. A null Message throws into
                        // the catch below, which only closes the popup.
                        AlertPopupViewModel.Alert(ClockInResult.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert("DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
                    IsDaysSectionVisible = true;
                }
            }
            catch (Exception)
            {
                // Any failure only closes the popup, with no alert.
                await ClosePopup(false);
            }
        }

        public ICommand OffButtonCommand => new Command(OffButton_Click);
        /// <summary>
        /// Switches back to company-address mode. The toggle returns to its initial colors and the
        /// company form is enabled again. Then the stored company address loads through
        /// AddressCheckInService with Mode 2, the same code btnSubmit_Click saves with Mode 1.
        /// </summary>
        public async void OffButton_Click()
        {
            try
            {
                OnBackground = Color.FromHex(Keys.Color5);
                OnForeground = Color.FromHex(Keys.Color4);
                OffBackground = Color.FromHex(Keys.Color4);
                OffForeground = Color.FromHex(Keys.Color5);
                IsScheduleCheckInEnabled = false;
                IsCompanyAddressEnabled = true;
                IsScheduleCheckIn = false;
                // "" matches neither branch in the GetScheduleTypeModel setter, so nothing loads.
                // The picker's selection is only cleared.
                GetScheduleTypeModel = "";
                //get data from api
                AddressCheckInResultModel addCheckInResult = null;
                AddressCheckInModel addCheckInModel = new AddressCheckInModel();
                {
                    addCheckInModel.UserId = Settings.UserId;
                    addCheckInModel.Mode = 2;
                }
                ProgressViewModel.ShowAlert("");
                addCheckInResult = await UserServices.AddressCheckInService(addCheckInModel);
                await ClosePopup(false);
                if (addCheckInResult != null)
                {
                    if (addCheckInResult.Result == true)
                    {
                        // These values pass through the validating setters, as in
                        // GetCheckInAddressData, but land in the company fields.
                        Address = addCheckInResult.Data.CompanyAddress;
                        AddressOptional = addCheckInResult.Data.CompanyAddress2;
                        State = addCheckInResult.Data.CompanyState;
                        Zip = addCheckInResult.Data.CompanyZipcode;
                        Latitude = addCheckInResult.Data.CompanyLatitude;
                        Longitude = addCheckInResult.Data.CompnayLongitude;

                    }
                    else
                    {
                        // The popup was already closed above, so this is a second close call
                        // before the alert.
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert("COMPANY ADDRESS DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert("COMPANY ADDRESS DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        #region GetScheduleTypeData
        /// <summary>
        /// Fetches the schedule types, fills the picker, and selects the last type. For types "ALL
        /// DAY" and "SCHEDULED", the selection becomes "SCHEDULED" and the setter's scheduled
        /// branch runs. There is no network check here.
        /// </summary>
        public async void GetScheduleType()
        {
            ProgressViewModel.ShowAlert("");
            GetScheduleTypeResultModel resultData = await UserServices.GetScheduleTypeDataService();
            await ClosePopup(false);
            if (resultData != null && resultData.Result == true)
            {
                TimeCheckInOrignalList = resultData.Data;
                // If Data is null the picker becomes null, and the next line sets the selection to
                // null through the null-conditional.
                TimeCheckInPickerList = resultData.Data != null ? new ObservableCollection<string>(resultData.Data.Select(p => p.ScheduleType).ToList()) : null;
                GetScheduleTypeModel = resultData.Data?.Select(x => x.ScheduleType).LastOrDefault();
            }
        }
        #endregion GetScheduleTypeData

        public ICommand DeleteSchedule_ClickCommand => new Command<SelectedScheduleCheckInModel>(DeleteSchedule_Click);
        /// <summary>
        /// Deletes a saved schedule after confirmation. A row whose ScheduleCheckInId is 0 has
        /// never been saved, so it is ignored. The actual delete runs in the ConfirmResult handler
        /// attached after ShowPopup.
        /// </summary>
        public async void DeleteSchedule_Click(SelectedScheduleCheckInModel schedule)
        {
            try
            {
                if (schedule.ScheduleCheckInId != 0)
                {
                    // The popup view and its view model are built separately and joined through
                    // BindingContext. The title, button names and message come from the context.
                    var customAlert = new ConfirmAlertPopupView(false);

                    //bind alert popup to its view model
                    var context = new ConfirmPopupViewModel();
                    {
                        context.Title = "Are You sure?";
                        context.LeftButtonName = Keys.CancelCapsText;
                        context.RightButtonName = Keys.DeleteCapsText;
                        context.Message = Keys.DeleteScheduleCheckInPopupMsg;
                    }
                    customAlert.BindingContext = context;
                    //show popup
                    await ShowPopup(customAlert, false, true);
                    //response from custom popup
                    context.ConfirmResult = async (sender, e) =>
                    {
                        // The confirmation popup is closed first. A true argument returns without
                        // deleting, and only false goes on to the service call.
                        await ClosePopup(false);
                        if (e)
                        {
                            return;
                        }
                        // The network is checked after confirmation, so the user answers the popup
                        // even when offline and only then sees the alert.
                        if (App.IsNetworkRechable == true)
                        {
                            DeleteCheckInModel checkInModel = new DeleteCheckInModel();
                            checkInModel.ScheduleCheckInId = schedule.ScheduleCheckInId;
                            checkInModel.UserId = Settings.UserId;
                            ProgressViewModel.ShowAlert("");
                            DeleteCheckInResultModel resultData = await UserServices.DeleteUserScheduleCheckInService(checkInModel);
                            await ClosePopup(false);
                            if (resultData != null)
                            {
                                await ClosePopup(false);
                                if (resultData.Result == true)
                                {
                                    // Frees every day of the deleted schedule. Deleting "2,4"
                                    // turns Monday and Wednesday Black, disables their buttons,
                                    // and removes them from both id lists. It also shows the day
                                    // section and Add time again.
                                    foreach (var x in schedule.DayIds.Split(','))
                                    {
                                        if (x.Equals("1"))
                                        {
                                            Day1Color = Color.Black;
                                            IsDay1Enabled = false;
                                            IsDaysSectionVisible = true;
                                            IsAddTimeVisible = true;
                                            IsUsedDay.Remove(x);
                                            tempuseddata.Remove(x);
                                        }
                                        if (x.Equals("2"))
                                        {
                                            Day2Color = Color.Black;
                                            IsDay2Enabled = false;
                                            IsDaysSectionVisible = true;
                                            IsAddTimeVisible = true;
                                            IsUsedDay.Remove(x);
                                            tempuseddata.Remove(x);

                                        }
                                        if (x.Equals("3"))
                                        {
                                            Day3Color = Color.Black;
                                            IsDay3Enabled = false;
                                            IsDaysSectionVisible = true;
                                            IsAddTimeVisible = true;
                                            IsUsedDay.Remove(x);
                                            tempuseddata.Remove(x);

                                        }
                                        if (x.Equals("4"))
                                        {
                                            Day4Color = Color.Black;
                                            IsDay4Enabled = false;
                                            IsDaysSectionVisible = true;
                                            IsAddTimeVisible = true;
                                            IsUsedDay.Remove(x);
                                            tempuseddata.Remove(x);

                                        }
                                        if (x.Equals("5"))
                                        {
                                            Day5Color = Color.Black;
                                            IsDay5Enabled = false;
                                            IsDaysSectionVisible = true;
                                            IsAddTimeVisible = true;
                                            IsUsedDay.Remove(x);
                                            tempuseddata.Remove(x);

                                        }
                                        if (x.Equals("6"))
                                        {
                                            Day6Color = Color.Black;
                                            IsDay6Enabled = false;
                                            IsDaysSectionVisible = true;
                                            IsAddTimeVisible = true;
                                            IsUsedDay.Remove(x);
                                            tempuseddata.Remove(x);

                                        }
                                        if (x.Equals("7"))
                                        {
                                            Day7Color = Color.Black;
                                            IsDay7Enabled = false;
                                            IsDaysSectionVisible = true;
                                            IsAddTimeVisible = true;
                                            IsUsedDay.Remove(x);
                                            tempuseddata.Remove(x);

                                        }
                                    }
                                    // Only the label list loses the row. ListHeight is computed
                                    // from it, so going from 3 rows to 2 gives 240.
                                    ScheduleDayslblList.Remove(schedule);

                                    if (Device.RuntimePlatform == "iOS")
                                    {
                                        ListRowHeight = 120;
                                    }
                                    else
                                    {
                                        ListRowHeight = 120;
                                    }
                                    ListHeight = ListRowHeight * ScheduleDayslblList.Count;
                                    // The success alert appears and is followed by another
                                    // ClosePopup call.
                                    AlertPopupViewModel.Alert(Keys.DeleteScheduleCheckInMsg, Keys.OkCapsText, TextAlignment.Center);
                                    await ClosePopup(false);
                                }
                                else
                                {
                                    await ClosePopup(false);
                                    AlertPopupViewModel.Alert(resultData.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                }
                            }
                            else
                            {
                                await ClosePopup(false);
                            }
                        }
                        else
                        {
                            AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        }
                    };
                }
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        #region btnAllDaySubmit_Click  

        public ICommand btnAllDaySubmit_ClickCommand => new Command(btnAllDaySubmit_Click);
        /// <summary>
        /// Saves an all-day check-in. IsSchedule is false and no days or times are sent. On success
        /// every piece of local schedule state is cleared, so a later schedule starts from an empty
        /// week.
        /// </summary>
        public async void btnAllDaySubmit_Click()
        {
            CheckInResultModel checkInResult = null;
            SelectedScheduleCheckInModel sampleData = new SelectedScheduleCheckInModel();
            {
                sampleData.UserId = Settings.UserId;
                sampleData.IsSchedule = false;
            }
            ProgressViewModel.ShowAlert("");
            checkInResult = await UserServices.InsertUserScheduleCheckInService(sampleData);
            await ClosePopup(false);
            if (checkInResult != null)
            {
                if (checkInResult.Result == true)
                {
                    await ClosePopup(false);
                    // The Settings flags record check-in on, no schedule, and company address off.
                    Settings.IsCheckIn = true;
                    Settings.IsScheduleCheckIn = false;
                    Settings.IsCompanyAddressEnabled = false;
                    ScheduleDayslblList = new ObservableCollection<SelectedScheduleCheckInModel>();
                    IsScheduleListData = false;
                    ScheduleDaysList = new ObservableCollection<ScheduleDay>();
                    ListHeight = 0;
                    IsUsedDay = new List<string>();
                    tempuseddata = new List<string>();
                    // A null DayIdCollection makes btnAddAnotherTime_Click reject saving until a
                    // day is tapped again.
                    DayIdCollection = null;
                    // Every day goes back to Black so it can be picked, whether it was Gray or Red
                    // before.
                    Day1Color = Color.Black;
                    Day2Color = Color.Black;
                    Day3Color = Color.Black;
                    Day4Color = Color.Black;
                    Day5Color = Color.Black;
                    Day6Color = Color.Black;
                    Day7Color = Color.Black;
                    AlertPopupViewModel.Alert("REAL TIME LOCATION CHECK-IN SAVED", Keys.OkCapsText, TextAlignment.Center);
                }
                else
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert("REAL TIME LOCATION CHECK-IN NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
                }
            }
            else
            {
                await ClosePopup(false);
                AlertPopupViewModel.Alert("REAL TIME LOCATION CHECK-IN NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
            }
        }
        #endregion

        #region btnAddAnotherTime_Click  
        public ICommand btnAddAnotherTime_ClickCommand => new Command(btnAddAnotherTime_Click);
        /// <summary>
        /// Saves each pending schedule row. Checks run in this order: network, at least one day
        /// tapped, a From time earlier than the To time, and then a separate message when both
        /// times are equal.
        /// </summary>
        public async void btnAddAnotherTime_Click()
        {
            try
            {
                if (App.IsNetworkRechable == false)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                // This only fires when no day has been tapped since the last reset. Tapping a day
                // and tapping it again leaves "", which passes here and is caught by the per-row
                // DayIds check below.
                if (DayIdCollection == null)
                {
                    AlertPopupViewModel.Alert(Keys.SelectdaysValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                if ((FromTime > ToTime))
                {
                    AlertPopupViewModel.Alert(Keys.ToTimeSmallerMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                if ((FromTime == ToTime))
                {
                    AlertPopupViewModel.Alert(Keys.FromToTimeEqualMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                // Only rows with id 0 are sent, each with the current FromTime and ToTime, so
                // every pending row gets the same time range. ScheduleDaysList is reassigned
                // inside the loop, but this foreach keeps going over the collection it started
                // with.
                if (ScheduleDaysList != null)
                {
                    foreach (ScheduleDay sdays in ScheduleDaysList)
                    {
                        if (sdays.ScheduleCheckInId == 0)
                        {
                            // Both "" and null are rejected with the same days message.
                            if (sdays.DayIds == "")
                            {
                                AlertPopupViewModel.Alert(Keys.SelectdaysValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                return;
                            }
                            if (sdays.DayIds == null)
                            {
                                AlertPopupViewModel.Alert(Keys.SelectdaysValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                return;
                            }
                            var scheduleData = new SelectedScheduleCheckInModel();
                            {
                                scheduleData.UserId = Settings.UserId;
                                scheduleData.IsSchedule = true;
                                // TimeSpan.ToString gives "hh:mm:ss". With seconds zeroed by the
                                // setters, 9:30 becomes "09:30:00".
                                scheduleData.FromTime = FromTime.ToString();
                                scheduleData.ToTime = ToTime.ToString();
                                scheduleData.DayIds = sdays.DayIds;
                                ProgressViewModel.ShowAlert("");
                            }
                            var resultData = await UserServices.InsertUserScheduleCheckInService(scheduleData);
                            await ClosePopup(false);
                            if (resultData != null)
                            {
                                // Success depends on Data and not on Result. Data is the new id,
                                // and storing it on the row makes the row nonzero, so a later add
                                // skips it.
                                if (resultData.Data != null)
                                {
                                    scheduleData.ScheduleCheckInId = resultData.Data;
                                    sdays.ScheduleCheckInId = resultData.Data;
                                    // The Settings flags record a scheduled check-in with the
                                    // company address turned off, the opposite of a
                                    // btnSubmit_Click save.
                                    Settings.IsCheckIn = true;
                                    Settings.IsScheduleCheckIn = true;
                                    Settings.IsCompanyAddressEnabled = false;
                                    GetScheduleCheckInDetail getScheduleCheckInDetail = new GetScheduleCheckInDetail();
                                    {
                                        getScheduleCheckInDetail.UserId = Settings.UserId;
                                    }
                                    ProgressViewModel.ShowAlert("");
                                    // The reload sets the per-row label flags the same way GetData
                                    // does. It does not grey any day buttons; FindSelectedDays
                                    // does that from IsUsedDay after the loop.
                                    GetScheduleCheckInResultModel ClockInResult = await UserServices.GetScheduleCheckInService(getScheduleCheckInDetail);
                                    await ClosePopup(false);
                                    if (ClockInResult != null)
                                    {
                                        if (ClockInResult.Result == true)
                                        {
                                            foreach (var x in ClockInResult.Data)
                                            {
                                                string[] isUsedDayList = x.DayIds.Split(',');
                                                foreach (var day in isUsedDayList)
                                                {
                                                    if (day.Equals("1"))
                                                    {
                                                        x.lblSunEnabled = true;
                                                    }
                                                    if (day.Equals("2"))
                                                    {
                                                        x.lblMonEnabled = true;
                                                    }
                                                    if (day.Equals("3"))
                                                    {
                                                        x.lblTuEnabled = true;
                                                    }
                                                    if (day.Equals("4"))
                                                    {
                                                        x.lblWedEnabled = true;
                                                    }
                                                    if (day.Equals("5"))
                                                    {
                                                        x.lblThuEnabled = true;
                                                    }
                                                    if (day.Equals("6"))
                                                    {
                                                        x.lblFriEnabled = true;
                                                    }
                                                    if (day.Equals("7"))
                                                    {
                                                        x.lblSatEnabled = true;
                                                    }
                                                }
                                            }

                                            ScheduleDayslblList = ClockInResult.Data;
                                            ScheduleDaysList = ClockInResult.ScheduleCheckInDetail;

                                            // The row height is 120 on both branches, so
                                            // ListHeight is 120 times the reloaded row count.
                                            if (Device.RuntimePlatform == "iOS")
                                            {
                                                ListRowHeight = 120;
                                            }
                                            else
                                            {
                                                ListRowHeight = 120;
                                            }

                                            ListHeight = ListRowHeight * ScheduleDaysList.Count;
                                        }

                                    }
                                    // The list is marked visible even if the reload returned null
                                    // or Result false, and the saved alert still shows.
                                    IsScheduleListData = true;
                                    await ClosePopup(false);
                                    AlertPopupViewModel.Alert("REAL TIME LOCATION CHECK-IN SAVED", Keys.OkCapsText, TextAlignment.Center);
                                }
                                else
                                {
                                    await ClosePopup(false);
                                    AlertPopupViewModel.Alert("REAL TIME LOCATION CHECK-IN NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
                                }
                            }
                            else
                            {
                                await ClosePopup(false);
                                AlertPopupViewModel.Alert("REAL TIME LOCATION CHECK-IN NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception inside the loop ends the saving of further rows.
                await ClosePopup(false);
            }
            // This call sits outside the try, so it also runs after a caught exception. An early
            // return from one of the checks above leaves the method before it.
            FindSelectedDays();
        }

        /// <summary>
        /// Runs after every add attempt that passes validation, including when an exception is
        /// caught. Every day in IsUsedDay is marked Gray, which means taken, and its button is
        /// disabled. Those days leave tempuseddata, so the next pending row starts with no days of
        /// its own. A fresh ScheduleDay then becomes SelectedSchedule and is appended as the next
        /// unsaved row.
        /// </summary>
        public void FindSelectedDays()
        {
            // For example, IsUsedDay ["2","5"] turns Monday and Thursday Gray, disables their
            // buttons, and takes "2" and "5" out of tempuseddata. Loading sets Gray buttons as
            // enabled, but this loop sets them as disabled.
            foreach (var x in IsUsedDay)
            {
                if (x == "1")
                {
                    Day1Color = Color.Gray;
                    IsDay1Enabled = false;
                    tempuseddata.Remove(x);
                }
                if (x == "2")
                {
                    Day2Color = Color.Gray;
                    IsDay2Enabled = false;
                    tempuseddata.Remove(x);
                }
                if (x == "3")
                {
                    Day3Color = Color.Gray;
                    IsDay3Enabled = false;
                    tempuseddata.Remove(x);
                }
                if (x == "4")
                {
                    Day4Color = Color.Gray;
                    IsDay4Enabled = false;
                    tempuseddata.Remove(x);
                }
                if (x == "5")
                {
                    Day5Color = Color.Gray;
                    IsDay5Enabled = false;
                    tempuseddata.Remove(x);
                }
                if (x == "6")
                {
                    Day6Color = Color.Gray;
                    IsDay6Enabled = false;
                    tempuseddata.Remove(x);
                }
                if (x == "7")
                {
                    Day7Color = Color.Gray;
                    IsDay7Enabled = false;
                    tempuseddata.Remove(x);
                }
            }
            // The new row starts with the ScheduleDay defaults. FromTime and ToTime are copied
            // into it only when they are next set. Saving reads FromTime and ToTime directly, so
            // the stored times are unaffected.
            SelectedSchedule = new ScheduleDay();
            ScheduleDaysList.Add(SelectedSchedule);
            // When all seven days are taken, no further row can be added, so the day section and
            // Add time hide.
            if (Day1Color == Color.Gray && Day2Color == Color.Gray && Day3Color == Color.Gray && Day4Color == Color.Gray && Day5Color == Color.Gray && Day6Color == Color.Gray && Day7Color == Color.Gray)
            {
                IsDaysSectionVisible = false;
                IsAddTimeVisible = false;
            }
        }

        #endregion

        #region btnSubmit_Click 
        public ICommand btnSubmit_ClickCommand => new Command(btnSubmit_Click);
        /// <summary>
        /// Saves the company address with Mode 1 through AddressCheckInService, but only while
        /// IsCompanyAddressEnabled is true. Checks run in order (address, state, zip), and the
        /// first failure shows its alert and returns.
        /// </summary>
        public async void btnSubmit_Click()
        {
            try
            {
                if (App.IsNetworkRechable == false)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                if (IsCompanyAddressEnabled)
                {
                    // The Address getter turns an empty value into the placeholder, so the "Enter
                    // address" comparison is what catches an unfilled field.
                    if (Address == null || Address.Trim() == "" || Address.Trim().Equals("Enter address"))
                    {
                        AlertPopupViewModel.Alert(Keys.AddressValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        return;
                    }

                    if (State == null || State.Trim() == "")
                    {
                        AlertPopupViewModel.Alert(Keys.StateValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        return;
                    }

                    if (Zip == null || Zip.Trim() == "")
                    {
                        AlertPopupViewModel.Alert(Keys.ZipCodeValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        return;
                    }
                    AddressCheckInResultModel checkinResult = null;
                    AddressCheckInModel addCheckInModel = new AddressCheckInModel();
                    {
                        addCheckInModel.UserId = Settings.UserId;
                        addCheckInModel.IsCompanyAddressEnabled = IsCompanyAddressEnabled;
                        addCheckInModel.CompanyAddress = Address;
                        addCheckInModel.CompanyAddress2 = AddressOptional;
                        addCheckInModel.CompanyState = State;
                        addCheckInModel.CompanyZipcode = Zip;
                        addCheckInModel.CompanyLatitude = Latitude.ToString();
                        addCheckInModel.CompnayLongitude = Longitude.ToString();
                        // Mode 1 saves, while OffButton_Click uses Mode 2 on the same service to
                        // load.
                        addCheckInModel.Mode = 1;
                    }
                    ProgressViewModel.ShowAlert("");
                    checkinResult = await UserServices.AddressCheckInService(addCheckInModel);
                    await ClosePopup(false);
                    if (checkinResult != null)
                    {
                        if (checkinResult.Result == true)
                        {
                            // The Settings flags record company address on and check-in off, the
                            // opposite of the schedule saves.
                            Settings.IsCompanyAddressEnabled = true;
                            Settings.IsCheckIn = false;
                            Settings.IsScheduleCheckIn = false;
                            await ClosePopup(false);
                            AlertPopupViewModel.Alert("COMPANY ADDRESS UPDATED", Keys.OkCapsText, TextAlignment.Center);
                        }
                        else
                        {
                            await ClosePopup(false);
                            AlertPopupViewModel.Alert("COMPANY ADDRESS NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
                        }
                    }
                    else
                    {
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert("COMPANY ADDRESS NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
                    }
                }
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        #endregion

        public ICommand btnAddressSubmit_ClickCommand => new Command(btnAddressSubmit_Click);
        /// <summary>
        /// Saves the check-in address with Mode 1 through AddressService. The network check is
        /// outside the try, and the field checks match btnSubmit_Click but read the CheckIn
        /// properties. A success changes no Settings flags.
        /// </summary>
        public async void btnAddressSubmit_Click()
        {
            if ((App.IsNetworkRechable == false))
            {
                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                return;
            }
            try
            {
                AddressResultModel checkinResult = null;
                if (CheckInAddress == null || CheckInAddress.Trim() == "" || CheckInAddress.Trim().Equals("Enter address"))
                {
                    AlertPopupViewModel.Alert(Keys.AddressValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (CheckInState == null || CheckInState.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.StateValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (CheckInZip == null || CheckInZip.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.ZipCodeValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                AddressDataModel addCheckInModel = new AddressDataModel();
                {
                    addCheckInModel.UserId = Settings.UserId;
                    addCheckInModel.CompanyAddress = CheckInAddress;
                    addCheckInModel.CompanyAddress2 = CheckInAddressOptional;
                    addCheckInModel.CompanyState = CheckInState;
                    addCheckInModel.CompanyZipcode = CheckInZip;
                    addCheckInModel.CompanyLatitude = CheckInLatitude.ToString();
                    addCheckInModel.CompnayLongitude = CheckInLongitude.ToString();
                    addCheckInModel.Mode = 1;
                }
                ProgressViewModel.ShowAlert("");
                checkinResult = await UserServices.AddressService(addCheckInModel);
                await ClosePopup(false);
                if (checkinResult != null)
                {
                    if (checkinResult.Result == true)
                    {
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert("ADDRESS UPDATED", Keys.OkCapsText, TextAlignment.Center);
                    }
                    else
                    {
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert("ADDRESS NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert("ADDRESS NOT UPDATED", Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }


        /// <summary>
        /// The last string built by ConcateScheduleDays. It is null at start and after an all-day
        /// save, and "" once every tapped day has been tapped off again.
        /// </summary>
        public string DayIdCollection { get; set; }
        public ICommand ScheduleDay_Tapped => new Command<string>(ScheduleDay_Click);
        /// <summary>
        /// Handles a tap on day "1" to "7". Black turns Red and the id joins both lists. Red turns
        /// Black and the id leaves both lists. Gray disables the button. Tapping "2" then "5" gives
        /// DayIds "2,5", and tapping "2" again gives "5". Every call ends by rebuilding DayIds,
        /// even for an unknown id.
        /// </summary>
        public async void ScheduleDay_Click(string command)
        {
            try
            {
                if (command == "1")
                {
                    if (Day1Color == Color.Black)
                    {
                        Day1Color = Color.Red;
                        IsUsedDay.Add(command);
                        tempuseddata.Add(command);
                    }
                    else if (Day1Color == Color.Gray)
                    {
                        IsDay1Enabled = false;
                        tempuseddata.Remove(command);
                    }
                    else
                    {
                        Day1Color = Color.Black;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                }
                if (command == "2")
                {
                    if (Day2Color == Color.Black)
                    {
                        Day2Color = Color.Red;
                        IsUsedDay.Add(command);
                        tempuseddata.Add(command);
                    }
                    else if (Day2Color == Color.Gray)
                    {
                        IsDay2Enabled = false;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                    else
                    {
                        Day2Color = Color.Black;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                }
                if (command == "3")
                {
                    if (Day3Color == Color.Black)
                    {
                        Day3Color = Color.Red;
                        IsUsedDay.Add(command);
                        tempuseddata.Add(command);
                    }
                    else if (Day3Color == Color.Gray)
                    {
                        IsDay3Enabled = false;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                    else
                    {
                        Day3Color = Color.Black;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                }
                if (command == "4")
                {
                    if (Day4Color == Color.Black)
                    {
                        Day4Color = Color.Red;
                        IsUsedDay.Add(command);
                        tempuseddata.Add(command);
                    }
                    else if (Day4Color == Color.Gray)
                    {
                        IsDay4Enabled = false;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                    else
                    {
                        Day4Color = Color.Black;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                }

                if (command == "5")
                {
                    if (Day5Color == Color.Black)
                    {
                        Day5Color = Color.Red;
                        IsUsedDay.Add(command);
                        tempuseddata.Add(command);
                    }
                    else if (Day5Color == Color.Gray)
                    {
                        IsDay5Enabled = false;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                    else
                    {
                        Day5Color = Color.Black;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                }

                if (command == "6")
                {
                    if (Day6Color == Color.Black)
                    {
                        Day6Color = Color.Red;
                        IsUsedDay.Add(command);
                        tempuseddata.Add(command);
                    }
                    else if (Day6Color == Color.Gray)
                    {
                        IsDay6Enabled = false;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                    else
                    {
                        Day6Color = Color.Black;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                }

                if (command == "7")
                {
                    if (Day7Color == Color.Black)
                    {
                        Day7Color = Color.Red;
                        IsUsedDay.Add(command);
                        tempuseddata.Add(command);
                    }
                    else if (Day7Color == Color.Gray)
                    {
                        IsDay7Enabled = false;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                    else
                    {
                        Day7Color = Color.Black;
                        IsUsedDay.Remove(command);
                        tempuseddata.Remove(command);
                    }
                }
                // DayIds is rebuilt after every tap, so the pending row and DayIdCollection always
                // match tempuseddata.
                ConcateScheduleDays();
            }
            catch (Exception)
            {
                // Any exception only closes a popup, and the day state may be partly updated.
                await ClosePopup(false);
            }
        }

        /// <summary>
        /// Joins tempuseddata with commas and writes the result to the pending row and
        /// DayIdCollection. ["3","1"] gives "3,1", and an empty list gives "". The separator starts
        /// empty and becomes "," after the first id, so there is no leading or trailing comma.
        /// </summary>
        public void ConcateScheduleDays()
        {
            StringBuilder sb = new StringBuilder();
            string separator = string.Empty;
            foreach (var x in tempuseddata)
            {
                sb.Append(separator).Append(x);
                separator = ",";
            }
            var result = sb.ToString();
            SelectedSchedule.DayIds = result;
            DayIdCollection = result;
            // The pending row is appended when the list is empty or IsFromGetSchedule is set.
            // Otherwise nothing is appended, because the row FindSelectedDays added is this same
            // object and already shows the new DayIds.
            if (ScheduleDaysList.Count > 0)
            {
                if (IsFromGetSchedule)
                {
                    ScheduleDaysList.Add(SelectedSchedule);
                    // Cleared after one append so that later taps do not add SelectedSchedule
                    // again.
                    IsFromGetSchedule = false;
                }
            }
            else
            {
                // The first tap on an empty list adds the pending row, which is later saved by
                // btnAddAnotherTime_Click as a row with id 0.
                ScheduleDaysList.Add(SelectedSchedule);

            }
        }
        #endregion

    }
}
