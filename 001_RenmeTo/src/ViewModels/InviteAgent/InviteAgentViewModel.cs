/*
 * Holds the agent details the buyer types and turns the three buttons into actions. Each property
 * setter raises a change notification, so the bound entries follow every assignment. Invite checks
 * name, mobile, email and then the network, and the first check that fails shows its alert and
 * stops. It then shows a progress popup and sends the trimmed fields with Settings.UserId. The
 * progress popup is closed before any later alert or popup. On success the fields are cleared and
 * Home opens only after the buyer taps OK. Search for agents needs the network, and skip goes
 * straight to Home.
 */
using System;
using System.Windows.Input;
using RenmeTo.Helpers;
using RenmeTo.Models.Users;
using RenmeTo.Popups;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.InviteAgent
{
    /// <summary>
    /// InviteAgentScreen, shown to a buyer right after the free account is made: invite the
    /// buyer's own agent (name, mobile, email), look for agents nearby, or skip to Home.
    /// </summary>
    public class InviteAgentViewModel : BaseViewModel
    {
        #region Constructor
        public InviteAgentViewModel()
        {

        }
        #endregion

        #region Properties

        string _Name { get; set; }
        /// <summary>
        /// The agent's name.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                // The notification is raised on every assignment, including the clearing after a
                // successful invite, which is what empties the bound entry.
                SetPropertyChanged(nameof(Name));
            }
        }

        string _Mobile { get; set; }
        /// <summary>
        /// The agent's mobile number.
        /// </summary>
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                _Mobile = value;
                SetPropertyChanged(nameof(Mobile));
            }
        }

        string _Email { get; set; }
        /// <summary>
        /// The agent's email.
        /// </summary>
        public string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;
                SetPropertyChanged(nameof(Email));
            }
        }

        #endregion

        #region Commands

        public ICommand btnInvite_ClickCommand
        {
            // Each read builds a new Command around btnInvite_Click, with no CanExecute condition.
            get { return new Command(btnInvite_Click); }
        }

        /// <summary>
        /// Checks the fields in screen order and sends the invitation from the signed-in buyer;
        /// once the message is acknowledged, Home opens.
        /// </summary>
        public async void btnInvite_Click()
        {
            try
            {
                // A whitespace-only name such as "   " trims to "" and is rejected the same as
                // null.
                if (Name == null || Name.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.NameValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (Mobile == null || Mobile.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.MobileNumberValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                // Seven characters is the minimum, as on the other forms.
                if (Mobile.Trim().Length < 7)
                {
                    // Length counts the trimmed text, so " 555 1234 " becomes "555 1234" (8
                    // characters) and passes, while " 12345 " becomes "12345" (5) and lands here.
                    AlertPopupViewModel.Alert(Keys.InvalidMobileNumberMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (Email == null || Email.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                // The email is checked in trimmed form, the same form that is sent.
                if (!Utility.emailIsValid(Email.Trim()))
                {
                    AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                // The network is checked only after every field passes, so field errors still show
                // offline.
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                // From here on, every path closes this progress popup, including the catch.
                ProgressViewModel.ShowAlert("");

                var result = await UserServices.InviteAgentService(new InviteAgentInputModel()
                {
                    UserID = Settings.UserId,
                    FullName = Name.Trim(),
                    Mobile = Mobile.Trim(),
                    Email = Email.Trim()
                });

                // A null response and a false Result share this branch, which shows the server's
                // Message when present and InvitationErrorMsg otherwise.
                if (result == null || !result.Result)
                {
                    await ClosePopup(false);
                    var message = result == null || string.IsNullOrEmpty(result.Message) ? Keys.InvitationErrorMsg : result.Message;
                    AlertPopupViewModel.Alert(message.ToUpper(), Keys.OkCapsText);
                    return;
                }

                await ClosePopup(false);

                Name = string.Empty;
                Mobile = string.Empty;
                Email = string.Empty;

                // Home is opened from ConfirmResult, so it waits for the OK tap and not for
                // ShowPopup to return.
                var popup = new AsyncAlertPopupView(false);
                var confirmModel = new ConfirmPopupViewModel();
                confirmModel.LeftButtonName = Keys.OkCapsText;
                confirmModel.Message = Keys.InvitationSentMsg.ToUpper();
                popup.BindingContext = confirmModel;
                // The handler is attached before the popup is shown, so it is already in place
                // when OK is tapped.
                confirmModel.ConfirmResult = async (sender, e) =>
                {
                    await ClosePopup(false);
                    Open_HomeScreen();
                };
                await ShowPopup(popup, false, true);
            }
            catch (Exception)
            {
                // The failure is swallowed once the progress popup is closed, and no alert is
                // shown.
                await ClosePopup(false);
            }
        }

        public ICommand btnSearchForAgents_ClickCommand
        {
            get { return new Command(btnSearchForAgents_Click); }
        }

        /// <summary>
        /// Agents around the phone's location, on the map (the screen's own header and footer).
        /// </summary>
        public void btnSearchForAgents_Click()
        {
            try
            {
                // When offline, the alert shows and the buyer stays on this screen.
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                Open_AgentsInYourAreaScreen(1);
            }
            catch (Exception)
            {
            }
        }

        public ICommand btnSkip_ClickCommand
        {
            get { return new Command(btnSkip_Click); }
        }

        /// <summary>
        /// No invitation; Home replaces the sign-up screens.
        /// </summary>
        public void btnSkip_Click()
        {
            try
            {
                // Home opens without a network check, and any exception it throws is swallowed.
                Open_HomeScreen();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
