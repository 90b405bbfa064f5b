using System;
using System.Windows.Input;
using RenmeTo.Helpers;
using RenmeTo.Popups;
using RenmeTo.Services.ReferFriend;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.InAppPurchase;
using RenmeTo.ViewModels.Popup;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.ReferFriend
{
    /// <summary>
    /// Serves two screens of an agent or lender:
    /// ReferFriendScreen (from the free sign-up and the dashboard's refer bar): invite a friend by
    /// name and email, the referrer's email pre-filled by the opener; or buy the membership.
    /// VerificationReferFriendScreen (after a purchase): enter the referral code a friend mailed,
    /// or skip; both end on the user's dashboard.
    /// </summary>
    public class ReferFriendViewModel : BaseViewModel
    {
        #region Texts
        // Texts Keys has no entry for; the usual alerts come from Keys.
        static readonly string ReferralCodeValidationMsg = "Please enter referral code.";
        static readonly string ReferralCodeVerifiedMsg = "Referral code verified.";
        static readonly string ReferralCodeErrorMsg = "Unable to verify the referral code, please try again.";
        #endregion

        #region Constructor
        public ReferFriendViewModel()
        {

        }
        #endregion

        #region Properties

        string _ReferFriendEmail { get; set; }
        /// <summary>
        /// The referrer's email ("REFERRED BY"); the openers set it to Settings.UserEmail.
        /// </summary>
        public string ReferFriendEmail
        {
            get { return _ReferFriendEmail; }
            set
            {
                _ReferFriendEmail = value;
                SetPropertyChanged(nameof(ReferFriendEmail));
            }
        }

        string _FriendName { get; set; }
        public string FriendName
        {
            get { return _FriendName; }
            set
            {
                _FriendName = value;
                SetPropertyChanged(nameof(FriendName));
            }
        }

        string _FriendEmail { get; set; }
        public string FriendEmail
        {
            get { return _FriendEmail; }
            set
            {
                _FriendEmail = value;
                SetPropertyChanged(nameof(FriendEmail));
            }
        }

        string _VerificationCode { get; set; }
        /// <summary>
        /// The referral code typed on VerificationReferFriendScreen.
        /// </summary>
        public string VerificationCode
        {
            get { return _VerificationCode; }
            set
            {
                _VerificationCode = value;
                SetPropertyChanged(nameof(VerificationCode));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The signed-in user's home: the agent dashboard, the lender's agents list, or Home.
        /// </summary>
        void OpenDashboard()
        {
            if (App.UserType == Keys.userTypeAgent)
            {
                Open_AgentDashboardScreen();
            }
            else if (App.UserType == Keys.userTypeLender)
            {
                Open_LenderDashbordScreen();
            }
            else
            {
                Open_HomeScreen();
            }
        }

        #endregion

        #region Commands

        public ICommand btnInvite_ClickCommand
        {
            get { return new Command(btnInvite_Click); }
        }

        /// <summary>
        /// ReferFriendScreen: checks the three fields and sends the referral; on success the friend
        /// fields are cleared so another friend can be invited.
        /// </summary>
        public async void btnInvite_Click()
        {
            try
            {
                if (ReferFriendEmail == null || ReferFriendEmail.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!Utility.emailIsValid(ReferFriendEmail.Trim()))
                {
                    AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (FriendName == null || FriendName.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.NameValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (FriendEmail == null || FriendEmail.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!Utility.emailIsValid(FriendEmail.Trim()))
                {
                    AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                ProgressViewModel.ShowAlert("");

                var result = await ReferFriendService.ReferFriendsService(new ReferFriendInputModel()
                {
                    ReferedEmail = ReferFriendEmail.Trim(),
                    FriendsName = FriendName.Trim(),
                    FriendsEmail = FriendEmail.Trim(),
                    ReferedByUserId = Settings.UserId
                });

                if (result == null)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(Keys.InvitationErrorMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                await ClosePopup(false);
                if (result.Result)
                {
                    FriendName = string.Empty;
                    FriendEmail = string.Empty;
                    AlertPopupViewModel.Alert(Keys.InvitationSentMsg.ToUpper(), Keys.OkCapsText);
                }
                else
                {
                    AlertPopupViewModel.Alert((string.IsNullOrEmpty(result.Message) ? Keys.InvitationErrorMsg : result.Message).ToUpper(), Keys.OkCapsText);
                }
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        public ICommand btnSubscribe_ClickCommand
        {
            get { return new Command(btnSubscribe_Click); }
        }

        /// <summary>
        /// ReferFriendScreen, shown to users without a membership: starts the membership purchase;
        /// its success opens VerificationReferFriendScreen.
        /// </summary>
        public void btnSubscribe_Click()
        {
            try
            {
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                new PaymentViewModel().btnPayment_ClickAsync(false);
            }
            catch (Exception)
            {
            }
        }

        public ICommand btnVerify_ClickCommand
        {
            get { return new Command(btnVerify_Click); }
        }

        /// <summary>
        /// VerificationReferFriendScreen: sends the referral code for the signed-in user; when it
        /// is accepted the dashboard opens after the message is acknowledged.
        /// </summary>
        public async void btnVerify_Click()
        {
            try
            {
                if (VerificationCode == null || VerificationCode.Trim() == "")
                {
                    AlertPopupViewModel.Alert(ReferralCodeValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                ProgressViewModel.ShowAlert("");

                var result = await ReferFriendService.VerificationReferFriendsService(new VerifyReferFriendInputModel()
                {
                    UserID = Settings.UserId,
                    ReferralCode = VerificationCode.Trim()
                });

                if (result == null)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(ReferralCodeErrorMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!result.Result)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert((string.IsNullOrEmpty(result.Message) ? ReferralCodeErrorMsg : result.Message).ToUpper(), Keys.OkCapsText);
                    return;
                }

                await ClosePopup(false);
                VerificationCode = string.Empty;

                // The message waits for OK; the dashboard then replaces the stack.
                var popup = new AsyncAlertPopupView(false);
                var confirmModel = new ConfirmPopupViewModel();
                confirmModel.LeftButtonName = Keys.OkCapsText;
                confirmModel.Message = (string.IsNullOrEmpty(result.Message) ? ReferralCodeVerifiedMsg : result.Message).ToUpper();
                popup.BindingContext = confirmModel;
                confirmModel.ConfirmResult = async (sender, e) =>
                {
                    await ClosePopup(false);
                    OpenDashboard();
                };
                await ShowPopup(popup, false, true);
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        public ICommand btnSkip_ClickCommand
        {
            get { return new Command(btnSkip_Click); }
        }

        /// <summary>
        /// VerificationReferFriendScreen: no code; straight to the dashboard.
        /// </summary>
        public void btnSkip_Click()
        {
            try
            {
                VerificationCode = string.Empty;
                OpenDashboard();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
