/*
 * Backs the agent dashboard screen with bindable check-in button styling, check-in and check-out
 * flags, and commands that each build a target screen, attach a configured view model as its
 * binding context and push it onto the main navigation stack. The check-in command chooses one of
 * four set-ups from stored settings: scheduled check-in, unscheduled check-in, company-address
 * check-in, or a plain check-in screen. In the two schedule set-ups it fetches schedule types, and
 * in the scheduled one also existing schedules, turning comma-separated day ids into per-day flags
 * before navigating. GetCheckInAddress fills the check-in address fields alongside those requests.
 * Each service call opens a progress popup that is closed when the response returns, and failures
 * appear as alert popups.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Agent.CheckInModel;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.ReferFriend;
using RenmeTo.Views.Agent.CheckIn;
using RenmeTo.Views.ReferFriend;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Agent
{
    /// <summary>
    /// Agent Dashboard ViewModel
    /// </summary>
    public class AgentDashboardViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Backing values for the bindable properties below. They are public, so assigning one
        /// directly skips the change notification and a bound view will not refresh. The defaults
        /// give a red button with white text and IsCheckOut set to true.
        /// </summary>
        public Color _Checkinbordercolor { get; set; } = Color.Transparent;
        public Color _Checkinbackgroundcolor { get; set; } = Color.Red;
        public Color _Checkintxtcolor { get; set; } = Color.White;
        /// <summary>
        /// The newline splits the label text over two lines, CHECK above OUT.
        /// </summary>
        public string _CheckIntxt { get; set; } = "CHECK\nOUT";
        public bool _IsCheckOut { get; set; } = true;

        /// <summary>
        /// Each wrapper below stores into its public backing value and then raises a change
        /// notification under its own name, so the name string must match the property name for
        /// bindings to update.
        /// </summary>
        public Color Checkinbordercolor
        {
            get
            {
                return _Checkinbordercolor;
            }
            set
            {
                _Checkinbordercolor = value;
                SetPropertyChanged("Checkinbordercolor");
            }
        }
        public Color Checkinbackgroundcolor
        {
            get
            {
                return _Checkinbackgroundcolor;
            }
            set
            {
                _Checkinbackgroundcolor = value;
                SetPropertyChanged("Checkinbackgroundcolor");
            }
        }
        public Color Checkintxtcolor
        {
            get
            {
                return _Checkintxtcolor;
            }
            set
            {
                _Checkintxtcolor = value;
                SetPropertyChanged("Checkintxtcolor");
            }
        }
        public string CheckIntxt
        {
            get
            {
                return _CheckIntxt;
            }
            set
            {
                _CheckIntxt = value;
                SetPropertyChanged("CheckIntxt");
            }
        }
        /// <summary>
        /// Unlike _IsCheckOut this starts false, so on a new instance IsCheckIn is false while
        /// IsCheckOut is true.
        /// </summary>
        public bool _IsCheckIn { get; set; }
        public bool IsCheckIn
        {
            get
            {
                return _IsCheckIn;
            }
            set
            {
                _IsCheckIn = value;
                SetPropertyChanged("IsCheckIn");
            }
        }
        public bool IsCheckOut
        {
            get
            {
                return _IsCheckOut;
            }
            set
            {
                _IsCheckOut = value;
                SetPropertyChanged("IsCheckOut");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// My Tours command.
        /// </summary>
        public ICommand MyTours_ClickCommand
        {
            // Every read of a command property builds a new Command around its handler, so each
            // binding read gets a fresh instance; none of the handlers take a parameter.
            get { return new Command(Open_MyToursScreen); }
        }

        /// <summary>
        /// New Tours command.
        /// </summary>
        public ICommand NewTours_ClickCommand
        {
            get { return new Command(Open_AddToursScreen); }
        }

        /// <summary>
        /// My Leads command.
        /// </summary>
        public ICommand MyLeads_ClickCommand
        {
            get { return new Command(Open_MyLeadsScreen); }
        }

        /// <summary>
        /// Scheduled Tours command.
        /// </summary>
        public ICommand ScheduledTours_ClickCommand
        {
            get { return new Command(Open_AppointmentsScreen); }
        }

        /// <summary>
        /// CheckIn Button command.
        /// </summary>
        public ICommand CheckIn_ClickCommand
        {
            get { return new Command(CheckIn_Click); }
        }

        /// <summary>
        /// Edit Profile Button command.
        /// </summary>
        public ICommand MyProfile_ClickCommand
        {
            get { return new Command(Open_EditProfileScreen); }
        }

        /// <summary>
        /// Refer Friends Button command.
        /// </summary>
        public ICommand ReferFriend_ClickCommand
        {
            get { return new Command(ReferFriend_Click); }
        }
        #endregion

        #region Button Actions

        /// <summary>
        /// Refer Friend Button Clicked event functionality.
        /// </summary>
        async public void ReferFriend_Click()
        {
            // Any exception while building or pushing the page is caught and discarded, so a
            // failure leaves the dashboard showing with no alert.
            try
            {
                // The view model gets its title and the stored user email before it becomes the
                // binding context, and the page is pushed without animation.
                var page = new ReferFriendScreen();
                var pageModel = new ReferFriendViewModel();
                pageModel.ScreenTitle = Keys.titleReferFriend;
                pageModel.ReferFriendEmail = Settings.UserEmail;
                page.BindingContext = pageModel;
                await App.Current.MainPage.Navigation.PushAsync(page, false);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// User CheckIn Button Click functionality.
        /// </summary>
        async public void CheckIn_Click()
        {
            try
            {
                // Checked first, so no branch below opens a screen or starts a request while
                // offline; the alert shows the stored message in upper case.
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                else if (Settings.IsCheckIn)
                {
                    // Reached when Settings.IsCheckIn is set; IsScheduleCheckIn then picks the
                    // scheduled layout, which shows the day picker and add-time controls and hides
                    // Save, or the unscheduled layout in the else branch.
                    if(Settings.IsScheduleCheckIn)
                    {
                        var page = new CheckInScreen();
                        var pageModel = new CheckInViewModel();

                        pageModel.IsScheduleCheckIn = true;
                        pageModel.IsScheduleCheckInEnabled = true;
                        pageModel.IsCompanyAddressEnabled = false;

                        pageModel.IsDaysSectionVisible = true;
                        pageModel.IsAddTimeVisible = true;
                        pageModel.IsSavebtnVisible = false;

                        // Both schedule layouts use Color4 as the On background and Color5 as its
                        // text, the reverse of the company-address branch below.
                        pageModel.OnBackground = Color.FromHex(Keys.Color4);
                        pageModel.OnForeground = Color.FromHex(Keys.Color5);
                        pageModel.OffBackground = Color.FromHex(Keys.Color5);
                        pageModel.OffForeground = Color.FromHex(Keys.Color4);

                        pageModel.IsFromGetSchedule = true;
                        // This call is not awaited, so its own request and progress popup run
                        // alongside the schedule-type request below.
                        GetCheckInAddress(pageModel);

                        // The progress popup is closed as soon as the schedule-type response
                        // returns, before the result is checked, so a null or failed result leaves
                        // no popup open.
                        ProgressViewModel.ShowAlert("");
                        var getScheduletype = await UserServices.GetScheduleTypeDataService();

                        await BaseViewModel.ClosePopup();
                        if (getScheduletype != null && getScheduletype.Result)
                        {
                            // On success the raw list is kept alongside a picker list of its
                            // ScheduleType strings, and the last type is preselected. For example,
                            // types A, B, C give picker entries A, B, C with C selected. An empty
                            // list leaves null preselected.
                            pageModel.TimeCheckInOrignalList = getScheduletype.Data;
                            pageModel.TimeCheckInPickerList = getScheduletype.Data == null ? null : new ObservableCollection<string>(getScheduletype.Data.Select(p => p.ScheduleType).ToList());
                            pageModel.GetScheduleTypeModel = getScheduletype.Data.Select(x => x.ScheduleType).LastOrDefault();
                        }

                        // Existing schedules are requested for the stored user id; if the result
                        // is null or failed, the screen still opens with no schedule rows and no
                        // day marked by this method.
                        GetScheduleCheckInDetail request = new GetScheduleCheckInDetail();
                        request.UserId = Settings.UserId;

                        ProgressViewModel.ShowAlert("");
                        var getScheduleCheckin = await UserServices.GetScheduleCheckInService(request);

                        await BaseViewModel.ClosePopup();

                        if (getScheduleCheckin != null && getScheduleCheckin.Result)
                        {
                            // Each returned schedule's DayIds string is split on commas, and each
                            // token "1" to "7" turns on the matching label flag, lblSunEnabled
                            // through lblSatEnabled. For example, "2,4" sets lblMonEnabled and
                            // lblWedEnabled. Matching is exact, so a token such as " 3" or "8"
                            // sets nothing.
                            foreach (var item in getScheduleCheckin.Data)
                            {
                                foreach (var itemsub in item.DayIds.Split(','))
                                {
                                    if (itemsub.Equals("1"))
                                    {
                                        item.lblSunEnabled = true;
                                    }
                                    if (itemsub.Equals("2"))
                                    {
                                        item.lblMonEnabled = true;
                                    }
                                    if (itemsub.Equals("3"))
                                    {
                                        item.lblTuEnabled = true;
                                    }
                                    if (itemsub.Equals("4"))
                                    {
                                        item.lblWedEnabled = true;
                                    }
                                    if (itemsub.Equals("5"))
                                    {
                                        item.lblThuEnabled = true;
                                    }
                                    if (itemsub.Equals("6"))
                                    {
                                        item.lblFriEnabled = true;
                                    }
                                    if (itemsub.Equals("7"))
                                    {
                                        item.lblSatEnabled = true;
                                    }
                                }
                            }

                            pageModel.ScheduleDayslblList = getScheduleCheckin.Data;
                            pageModel.ScheduleDaysList = getScheduleCheckin.ScheduleCheckInDetail;
                            // The list height is the row height times the number of detail rows.
                            // For example, three rows at a row height of 40 give 120.
                            pageModel.ListHeight = pageModel.ListRowHeight * pageModel.ScheduleDaysList.Count;

                            // Second pass, over ScheduleCheckInDetail: every day id is added to
                            // IsUsedDay, and its day colour is set to gray with its day flag set
                            // to true.
                            foreach (var userdayids in getScheduleCheckin.ScheduleCheckInDetail)
                            {
                                foreach (var uday in userdayids.DayIds.Split(','))
                                {
                                    pageModel.IsUsedDay.Add(uday);
                                    pageModel.IsFromGetSchedule = true;
                                    if (uday.Equals("1"))
                                    {
                                        pageModel.Day1Color = Color.Gray;
                                        pageModel.IsDay1Enabled = true;
                                    }
                                    if (uday.Equals("2"))
                                    {
                                        pageModel.Day2Color = Color.Gray;
                                        pageModel.IsDay2Enabled = true;
                                    }
                                    if (uday.Equals("3"))
                                    {
                                        pageModel.Day3Color = Color.Gray;
                                        pageModel.IsDay3Enabled = true;
                                    }
                                    if (uday.Equals("4"))
                                    {
                                        pageModel.Day4Color = Color.Gray;
                                        pageModel.IsDay4Enabled = true;
                                    }
                                    if (uday.Equals("5"))
                                    {
                                        pageModel.Day5Color = Color.Gray;
                                        pageModel.IsDay5Enabled = true;
                                    }
                                    if (uday.Equals("6"))
                                    {
                                        pageModel.Day6Color = Color.Gray;
                                        pageModel.IsDay6Enabled = true;
                                    }
                                    if (uday.Equals("7"))
                                    {
                                        pageModel.Day7Color = Color.Gray;
                                        pageModel.IsDay7Enabled = true;
                                    }
                                }

                                // Evaluated after each schedule's days. Once all seven day colours
                                // are gray, the days section and add-time control are hidden. For
                                // example, schedules "1,2,3" and "4,5,6,7" trigger this after the
                                // second one.
                                if (pageModel.Day1Color == Color.Gray &&
                                    pageModel.Day2Color == Color.Gray &&
                                    pageModel.Day3Color == Color.Gray &&
                                    pageModel.Day4Color == Color.Gray &&
                                    pageModel.Day5Color == Color.Gray &&
                                    pageModel.Day6Color == Color.Gray &&
                                    pageModel.Day7Color == Color.Gray)
                                {
                                    pageModel.IsDaysSectionVisible = false;
                                    pageModel.IsAddTimeVisible = false;
                                }
                            }
                        }

                        // Navigation happens whatever the service results were. The address
                        // request started above may still be filling the view model after the
                        // push.
                        pageModel.ScreenTitle = Keys.titleCheckIn;
                        page.BindingContext = pageModel;
                        await App.Current.MainPage.Navigation.PushAsync(page, false);

                        // Called again after the push, so a popup still showing at this point is
                        // closed after navigation.
                        await BaseViewModel.ClosePopup();
                        // Clearing the locals only drops these references; the pushed page and its
                        // view model stay referenced by the navigation stack.
                        page = null;
                        pageModel = null;
                        getScheduletype = null;
                        getScheduleCheckin = null;
                    }
                    else
                    {
                        // Unscheduled layout: the schedule switch is off, the day picker and
                        // add-time are hidden, and Save is shown. ListHeight and IsUsedDay start
                        // empty because this branch requests no existing schedules.
                        var page = new CheckInScreen();
                        var pageModel = new CheckInViewModel();

                        pageModel.IsScheduleCheckIn = false;
                        pageModel.IsScheduleCheckInEnabled = true;
                        pageModel.IsCompanyAddressEnabled = false;
                        pageModel.IsDaysSectionVisible = false;
                        pageModel.IsAddTimeVisible = false;
                        pageModel.IsSavebtnVisible = true;

                        pageModel.OnBackground = Color.FromHex(Keys.Color4);
                        pageModel.OnForeground = Color.FromHex(Keys.Color5);
                        pageModel.OffBackground = Color.FromHex(Keys.Color5);
                        pageModel.OffForeground = Color.FromHex(Keys.Color4);

                        pageModel.IsFromGetSchedule = true;

                        pageModel.ListHeight = 0;
                        pageModel.IsUsedDay = new List<string>();
                        GetCheckInAddress(pageModel);

                        ProgressViewModel.ShowAlert("");
                        var getScheduletype = await UserServices.GetScheduleTypeDataService();

                        await BaseViewModel.ClosePopup();
                        if (getScheduletype != null && getScheduletype.Result)
                        {
                            pageModel.TimeCheckInOrignalList = getScheduletype.Data;
                            pageModel.TimeCheckInPickerList = getScheduletype.Data == null ? null : new ObservableCollection<string>(getScheduletype.Data.Select(p => p.ScheduleType).ToList());

                            // Unlike the scheduled branch, the first schedule type is preselected;
                            // an empty list leaves null.
                            pageModel.GetScheduleTypeModel = getScheduletype.Data.Select(x => x.ScheduleType).FirstOrDefault();
                        }
                        pageModel.ScreenTitle = Keys.titleCheckIn;
                        page.BindingContext = pageModel;
                        await App.Current.MainPage.Navigation.PushAsync(page, false);

                        await BaseViewModel.ClosePopup();
                        page = null;
                        pageModel = null;
                        getScheduletype = null;
                    }                    
                }
                else if (Settings.IsCompanyAddressEnabled)
                {
                    // Company-address set-up, reached when check-in is off but company addresses
                    // are enabled. It repeats the connectivity check before its own request.
                    if (!App.IsNetworkRechable)
                    {
                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        return;
                    }

                    var page = new CheckInScreen();
                    var pageModel = new CheckInViewModel();

                    //get address using mode-2
                    pageModel.OnBackground = Color.FromHex(Keys.Color5);
                    pageModel.OnForeground = Color.FromHex(Keys.Color4);
                    pageModel.OffBackground = Color.FromHex(Keys.Color4);
                    pageModel.OffForeground = Color.FromHex(Keys.Color5);

                    // The company address is awaited here rather than loaded through
                    // GetCheckInAddress. It fills the Address, State, Zip and coordinate fields
                    // instead of the CheckIn-prefixed ones.
                    pageModel.IsScheduleCheckInEnabled = false;
                    pageModel.IsCompanyAddressEnabled = true;
                    pageModel.IsScheduleCheckIn = false;
                    pageModel.IsFromGetSchedule = true;

                    AddressCheckInModel request = new AddressCheckInModel();
                    request.UserId = Settings.UserId;
                    request.Mode = 2;
                    ProgressViewModel.ShowAlert("");
                    var getResult = await UserServices.AddressCheckInService(request);

                    await BaseViewModel.ClosePopup();
                    // A null result and a failed result show the same not-found alert. In both
                    // cases the screen is still pushed below, with the address fields left as the
                    // view model sets them.
                    if (getResult != null)
                    {
                        if (getResult.Result)
                        {
                            // On success the server's flag overwrites the IsCompanyAddressEnabled
                            // value set above, so the switch can end up off.
                            pageModel.IsCompanyAddressEnabled = getResult.Data.IsCompanyAddressEnabled;
                            pageModel.Address = getResult.Data.CompanyAddress;
                            pageModel.AddressOptional = getResult.Data.CompanyAddress2;
                            pageModel.State = getResult.Data.CompanyState;
                            pageModel.Zip = getResult.Data.CompanyZipcode;
                            pageModel.Latitude = getResult.Data.CompanyLatitude;
                            pageModel.Longitude = getResult.Data.CompnayLongitude;
                        }
                        else
                        {
                            await BaseViewModel.ClosePopup();
                            AlertPopupViewModel.Alert("COMPANY ADDRESS DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
                        }
                    }
                    else
                    {
                        await BaseViewModel.ClosePopup();
                        AlertPopupViewModel.Alert("COMPANY ADDRESS DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
                    }

                    pageModel.ScreenTitle = Keys.titleCheckIn;
                    page.BindingContext = pageModel;
                    await App.Current.MainPage.Navigation.PushAsync(page, false);

                    await BaseViewModel.ClosePopup();
                    page = null;
                    pageModel = null;
                    getResult = null;
                }
                else
                {
                    // With neither check-in nor company address enabled, a plain check-in screen
                    // opens with only its title set and no service call.
                    var page = new CheckInScreen();
                    var pageModel = new CheckInViewModel();
                    pageModel.ScreenTitle = Keys.titleCheckIn;
                    page.BindingContext = pageModel;
                    await App.Current.MainPage.Navigation.PushAsync(page, false);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the branches above closes the popup and shows the exception
                // message, upper-cased, in an alert.
                await BaseViewModel.ClosePopup();
                AlertPopupViewModel.Alert(ex.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
            }
        }

        /// <summary>
        /// Get check-in address functionality.
        /// </summary>
        async public void GetCheckInAddress(CheckInViewModel pageModel)
        {
            // Declared async void, so callers cannot await it or catch its exceptions. Its values
            // are assigned whenever the response arrives, which can be after the check-in page has
            // been pushed.
            if (!App.IsNetworkRechable)
            {
                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                return;
            }

            // Uses the stored user id and mode 2, the same mode as the company-address request in
            // CheckIn_Click, but goes through AddressService with an AddressDataModel.
            AddressDataModel request = new AddressDataModel();
            request.UserId = Settings.UserId;
            request.Mode = 2;
            ProgressViewModel.ShowAlert("");
            var getAddress = await UserServices.AddressService(request);

            await BaseViewModel.ClosePopup();
            if (getAddress != null)
            {
                if (getAddress.Result)
                {
                    // Results go into the CheckIn-prefixed fields, kept apart from the Address,
                    // State and Zip fields filled by the company-address branch.
                    pageModel.CheckInAddress = getAddress.Data.CompanyAddress;
                    pageModel.CheckInAddressOptional = getAddress.Data.CompanyAddress2;
                    pageModel.CheckInState = getAddress.Data.CompanyState;
                    pageModel.CheckInZip = getAddress.Data.CompanyZipcode;
                    pageModel.CheckInLatitude = getAddress.Data.CompanyLatitude;
                    pageModel.CheckInLongitude = getAddress.Data.CompnayLongitude;
                }
                else
                {
                    // Both the failed path and the null path close the popup again and show the
                    // same not-found alert, leaving the page model unchanged.
                    await BaseViewModel.ClosePopup();
                    AlertPopupViewModel.Alert("ADDRESS DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
                }
            }
            else
            {
                await BaseViewModel.ClosePopup();
                AlertPopupViewModel.Alert("ADDRESS DATA NOT FOUND", Keys.OkCapsText, TextAlignment.Center);
            }
        }
        #endregion
    }
}
