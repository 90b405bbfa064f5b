using System;
using System.Linq;
using System.Windows.Input;
using RenmeTo.Helpers;
using RenmeTo.Models.ForgotPassword;
using RenmeTo.Services.ForgotPassword;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Login;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Views.ForgotPassword;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.ForgotPassword
{
    /// <summary>
    /// One instance serves the three recovery screens in turn: ForgotPasswordScreen (email, send
    /// code) → VerificationScreen (code, resend) → ChangePasswordScreen (new password). Each step
    /// pushes the next screen bound to this same instance, so the email and code entered earlier
    /// are still here when the password is changed.
    /// The backend mails the code (ForgotPasswordservice with the email), checks it on Verify
    /// (ForgotPasswordservice with the email and the code) and again when the new password is
    /// sent (UpdatePasswordService).
    /// </summary>
    public class ForgotPasswordViewModel : BaseViewModel
    {
        #region Texts
        // Texts Keys has no entry for; the usual alerts come from Keys.
        static readonly string VerificationCodeValidationMsg = "Please enter verification code.";
        static readonly string InvalidVerificationCodeMsg = "Invalid verification code.";
        static readonly string VerificationCodeSentMsg = "Verification code sent to your email.";
        static readonly string PasswordUpdatedMsg = "Your password has been changed, please login with your new password.";
        static readonly string PasswordNotUpdatedMsg = "Password not changed, please try again.";
        #endregion

        #region Constructor
        public ForgotPasswordViewModel()
        {

        }
        #endregion

        #region Properties

        string _Email { get; set; }
        public string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;
                SetPropertyChanged(nameof(Email));
            }
        }

        string _VerificationCode { get; set; }
        public string VerificationCode
        {
            get { return _VerificationCode; }
            set
            {
                _VerificationCode = value;
                SetPropertyChanged(nameof(VerificationCode));
            }
        }

        string _Password { get; set; }
        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                SetPropertyChanged(nameof(Password));
            }
        }

        string _CPassword { get; set; }
        public string CPassword
        {
            get { return _CPassword; }
            set
            {
                _CPassword = value;
                SetPropertyChanged(nameof(CPassword));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The wire user type of the account being recovered, mapped as the login does: 1 agent,
        /// 2 lender, 3 everyone else. Accounts are kept per type, so the same email can exist
        /// once per type.
        /// </summary>
        static int CurrentUserTypeId()
        {
            if (App.UserType == Keys.userTypeAgent)
                return 1;
            if (App.UserType == Keys.userTypeLender)
                return 2;
            return 3;
        }

        /// <summary>
        /// Asks the backend to mail a fresh code to Email. Returns true when it accepted; otherwise
        /// the progress popup is closed and the reason shown.
        /// </summary>
        async System.Threading.Tasks.Task<bool> SendVerificationCode()
        {
            ProgressViewModel.ShowAlert("");

            var result = await ForgotPasswordService.ForgotPasswordservice(new ForgotPasswordModel()
            {
                Email = Email.Trim(),
                UserTypeID = CurrentUserTypeId()
            });

            if (result == null)
            {
                await ClosePopup(false);
                AlertPopupViewModel.Alert(Keys.ServerErrorMsg.ToUpper(), Keys.OkCapsText);
                return false;
            }

            if (!result.Result)
            {
                await ClosePopup(false);
                AlertPopupViewModel.Alert((string.IsNullOrEmpty(result.Message) ? Keys.ServerErrorMsg : result.Message).ToUpper(), Keys.OkCapsText);
                return false;
            }

            return true;
        }

        #endregion

        #region Commands

        public ICommand btnSendVerificationCode_ClickCommand
        {
            get { return new Command(btnSendVerificationCode_Click); }
        }

        /// <summary>
        /// ForgotPasswordScreen: checks the email, has the code mailed and opens VerificationScreen.
        /// </summary>
        public async void btnSendVerificationCode_Click()
        {
            try
            {
                if (Email == null || Email.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!Utility.emailIsValid(Email.Trim()))
                {
                    AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!await SendVerificationCode())
                    return;

                // A code typed for an earlier request must not be sent with the new one.
                VerificationCode = string.Empty;

                var verificationScreen = new VerificationScreen();
                verificationScreen.BindingContext = this;
                await App.Current.MainPage.Navigation.PushAsync(verificationScreen, false);

                // Closed after the push, so the spinner covers the transition.
                await ClosePopup(false);
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        public ICommand btnResendCode_ClickCommand
        {
            get { return new Command(btnResendCode_Click); }
        }

        /// <summary>
        /// VerificationScreen: mails a new code to the same email; the screen stays.
        /// </summary>
        public async void btnResendCode_Click()
        {
            try
            {
                if (Email == null || Email.Trim() == "" || !Utility.emailIsValid(Email.Trim()))
                {
                    AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!await SendVerificationCode())
                    return;

                VerificationCode = string.Empty;
                await ClosePopup(false);
                AlertPopupViewModel.Alert(VerificationCodeSentMsg.ToUpper(), Keys.OkCapsText);
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        public ICommand btnVerify_ClickCommand
        {
            get { return new Command(btnVerify_Click); }
        }

        /// <summary>
        /// VerificationScreen: the backend checks the typed code against the one it mailed (a
        /// ForgotPassword request that carries the code sends no new mail); a correct code opens
        /// ChangePasswordScreen. The code goes along again with the new password.
        /// </summary>
        public async void btnVerify_Click()
        {
            try
            {
                if (VerificationCode == null || VerificationCode.Trim() == "")
                {
                    AlertPopupViewModel.Alert(VerificationCodeValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                ProgressViewModel.ShowAlert("");

                var result = await ForgotPasswordService.ForgotPasswordservice(new ForgotPasswordModel()
                {
                    Email = Email?.Trim(),
                    UserTypeID = CurrentUserTypeId(),
                    VerificationCode = VerificationCode.Trim()
                });

                if (result == null)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(Keys.ServerErrorMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!result.Result)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert((string.IsNullOrEmpty(result.Message) ? InvalidVerificationCodeMsg : result.Message).ToUpper(), Keys.OkCapsText);
                    return;
                }

                Password = string.Empty;
                CPassword = string.Empty;

                var changePasswordScreen = new ChangePasswordScreen();
                changePasswordScreen.BindingContext = this;
                await App.Current.MainPage.Navigation.PushAsync(changePasswordScreen, false);
                await ClosePopup(false);
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        public ICommand btnChangePassword_ClickCommand
        {
            get { return new Command(btnChangePassword_Click); }
        }

        /// <summary>
        /// ChangePasswordScreen: checks the two passwords as sign-up does, sends email, code and
        /// new password, and on success returns to the screen that opened the recovery (the login),
        /// with the email filled in.
        /// </summary>
        public async void btnChangePassword_Click()
        {
            try
            {
                if (Password == null || Password.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.PasswordValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (Password.Length < 6)
                {
                    AlertPopupViewModel.Alert(Keys.InvalidPasswordMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (CPassword == null || CPassword.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.ConfirmPasswordValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (Password != CPassword)
                {
                    AlertPopupViewModel.Alert(Keys.PasswordMatchingValidationMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                ProgressViewModel.ShowAlert("");

                var result = await ForgotPasswordService.UpdatePasswordService(new UpdatePasswordInputModel()
                {
                    Email = Email?.Trim(),
                    UserTypeID = CurrentUserTypeId(),
                    VerificationCode = VerificationCode?.Trim(),
                    Password = Password
                });

                if (result == null)
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(PasswordNotUpdatedMsg.ToUpper(), Keys.OkCapsText);
                    return;
                }

                if (!result.Result)
                {
                    // A wrong or expired code ends here; back leads to the code screen.
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert((string.IsNullOrEmpty(result.Message) ? PasswordNotUpdatedMsg : result.Message).ToUpper(), Keys.OkCapsText);
                    return;
                }

                Password = string.Empty;
                CPassword = string.Empty;
                VerificationCode = string.Empty;

                // The three recovery screens are bound to this instance: the lower ones are removed
                // and the top one popped, so back no longer walks through them.
                var navigation = App.Current.MainPage.Navigation;
                var recoveryPages = navigation.NavigationStack.Where(page => page.BindingContext == this).ToList();
                if (recoveryPages.Count > 0 && navigation.NavigationStack.LastOrDefault() == recoveryPages.Last())
                {
                    foreach (var page in recoveryPages.Take(recoveryPages.Count - 1))
                        navigation.RemovePage(page);
                    await navigation.PopAsync(false);
                }

                if (navigation.NavigationStack.LastOrDefault()?.BindingContext is LoginViewModel loginModel)
                {
                    loginModel.Email = Email?.Trim();
                    loginModel.Password = string.Empty;
                }

                await ClosePopup(false);
                AlertPopupViewModel.Alert(PasswordUpdatedMsg.ToUpper(), Keys.OkCapsText);
            }
            catch (Exception)
            {
                await ClosePopup(false);
            }
        }

        #endregion
    }
}
