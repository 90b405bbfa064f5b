/*
 * Backs a profile-editing screen: each bindable property raises a change notification when set, so
 * bound fields in the view refresh. Picking an image stores the chosen file path and a preview
 * source. Saving runs the field checks in a fixed order and then sends the update through
 * UserServices. When a new file was picked, it is uploaded first and the returned value is sent as
 * the user image; otherwise the existing UserImage value is sent. The agent and lender buttons
 * only forward to screen-opening helpers inherited from BaseViewModel.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Login;
using RenmeTo.Models.Registration;
using RenmeTo.Services.Multimedia;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.PublicProfile
{
    public class PublicProfileViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts as "profile_bg", which becomes an ImageSource through Xamarin.Forms' implicit
        /// string conversion, and is shown until a picked file replaces it.
        /// </summary>
        ImageSource _UserProfileImageUrl { get; set; } = "profile_bg";
        public PublicProfileViewModel()
        {

        }
        public string _FullName { get; set; }
        public string FullName
        {
            get
            {
                return _FullName;
            }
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
        /// The setter ignores null, so once a file is picked it cannot be cleared through this
        /// property; any non-null value makes the save path upload it.
        /// </summary>
        public string UserProfileMediaFile
        {
            get
            {
                return _UserProfileMediaFile;
            }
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
            get
            {
                return _UserImage;
            }
            set
            {
                _UserImage = value;
                SetPropertyChanged("UserImage");
            }
        }
        public string _Email { get; set; }
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                _Email = value;
                SetPropertyChanged("Email");
            }
        }
        public string _Password { get; set; }
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
                SetPropertyChanged("Password");
            }
        }
        public string _Mobile { get; set; }
        public string Mobile
        {
            get
            {
                return _Mobile;
            }
            // Accepts only digits and '+', including the empty string; for example, typing "+44a"
            // after "+44" fails the pattern and leaves "+44" stored. Raising the notification
            // anyway lets a bound entry show the kept value again instead of the rejected text.
            set
            {
                if (new Regex("^[0-9+]*$").IsMatch(value))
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
                    // No earlier value exists, so the rejected text is replaced by an empty string
                    // rather than left as null.
                    _Mobile = "";
                    SetPropertyChanged("Mobile");
                }
            }
        }
        /// <summary>
        /// Each read of the property builds a new Command that wraps the same handler.
        /// </summary>
        public ICommand ChangeUserProfileImage_ClickCommand
        {
            get
            {
                return new Command(ChangeUserProfileImage_ClickAsync);
            }
        }
        public void ChangeUserProfileImage_ClickAsync()
        {
            try
            {
                // The callback receives the picked path, and an empty result leaves both the
                // stored file and the preview unchanged.
                ImagePicker((file) =>
                {
                    if (String.IsNullOrEmpty(file))
                        return;
                    UserProfileMediaFile = file;
                    // The preview is taken from the local file straight away, before any upload
                    // happens.
                    UserProfileImageUrl = ImageSource.FromFile(file);
                });
            }
            catch (Exception ex)
            {

            } 
        }
        public ICommand btnSave_ClickCommand
        {
            get
            {
                return new Command(btnSave_Click);
            }
        }
        /// <summary>
        /// Checks run in this order and stop at the first failure with one uppercased alert, so
        /// later fields are not checked; for example, a name of "Ann" and a mobile of "12345" fail
        /// the length check (5 &lt; 7) and the email is never looked at.
        /// </summary>
        public async void btnSave_Click()
        {
            try
            {
                if (FullName == null || FullName.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.FullNameValidationMsg.ToUpper(), Keys.OkCapsText,
                        TextAlignment.Center);
                    return;
                }
                else if (Mobile == null || Mobile.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.MobileNumberValidationMsg.ToUpper(), Keys.OkCapsText,
                        TextAlignment.Center);
                    return;
                }
                else if (Mobile.Length < 7)
                {
                    AlertPopupViewModel.Alert(Keys.InvalidMobileNumberMsg.ToUpper(), Keys.OkCapsText,
                        TextAlignment.Center);
                    return;
                }
                else if (Email == null || Email.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText,
                        TextAlignment.Center);
                    return;
                }
                else if (!Utility.emailIsValid(Email))
                {
                    AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText,
                        TextAlignment.Center);
                    return;
                }
                else if (Password == null || Password.Trim() == "")
                {
                    AlertPopupViewModel.Alert(Keys.PasswordValidationMsg.ToUpper(), Keys.OkCapsText,
                        TextAlignment.Center);
                    return;
                }
                else if (Password.Length < 6)
                {
                    AlertPopupViewModel.Alert(Keys.InvalidPasswordMsg.ToUpper(), Keys.OkCapsText,
                        TextAlignment.Center);
                    return;
                }

                // The service call runs only after every check has passed.
                await UpdateUsersProfileServiceCall();
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// After the network check, every path that opens the progress popup closes it again: on
        /// upload failure, on each service result, and through the captured exception.
        /// </summary>
        public async Task UpdateUsersProfileServiceCall()
        {
            Exception eee = null;
            try
            {
                // Returns before the progress popup is opened, so nothing needs closing on this
                // path.
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText,
                        TextAlignment.Center);
                    return;
                }
                ProgressViewModel.ShowAlert("");

                RegistrationInputModel objRegModel = new RegistrationInputModel();
                // This placeholder is overwritten by the service result further down.
                RegistrationResultModel res = new RegistrationResultModel();

                if (UserProfileMediaFile != null)
                {
                    // The upload counts as a success only when a response comes back and its
                    // Result is true; its Data then becomes the image value sent with the profile.
                    var formcontent = await MultimediaServices.UploadImageService(UserProfileMediaFile, "profile");
                    if (formcontent != null && formcontent.Result)
                    {
                        objRegModel.UserImage = formcontent.Data;
                    }
                    else
                    {
                        // A failed upload ends the save here, so the rest of the profile is not
                        // sent either.
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert(Keys.FailToUploadingProfileImageMsg.ToUpper(), Keys.OkCapsText,
                            TextAlignment.Center);
                        return;
                    }
                }
                else
                {
                    // With no new pick, the image value already held is sent back as it is.
                    objRegModel.UserImage = UserImage;
                }
               

                // The user id comes from the stored Settings value, not from any field on the
                // screen.
                objRegModel.UserID = Settings.UserId;
                objRegModel.FullName = FullName;
                objRegModel.Mobile = Mobile;
                objRegModel.Email = Email;
                // Password is sent as entered, with no trimming.
                objRegModel.Password = Password;

                res = await UserServices.UpdateUserProfileService(objRegModel);

                // When the service returns null, the progress popup is closed and the
                // not-updated message is shown.
                if (res != null)
                {
                    // Only a true Result counts as an update; a false Result gets the same
                    // not-updated message as a missing response.
                    if (res.Result)
                    {
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert(Keys.ProfileUpdatedMsg.ToUpper(), Keys.OkCapsText,
                            TextAlignment.Center);
                    }
                    else
                    {
                        await ClosePopup(false);
                        AlertPopupViewModel.Alert(Keys.ProfileNotUpdatedMsg.ToUpper(), Keys.OkCapsText,
                            TextAlignment.Center);
                    }
                }
                else
                {
                    await ClosePopup(false);
                    AlertPopupViewModel.Alert(Keys.ProfileNotUpdatedMsg.ToUpper(), Keys.OkCapsText,
                        TextAlignment.Center);
                }
                objRegModel = null;

            }
            catch (Exception ex)
            {
                // A caught exception only closes the progress popup; no alert is shown for it.
                eee = ex;
            }
            if (eee != null)
            {
                await ClosePopup(false);
            }
        }
        public ICommand btnManageAgent_ClickCommand
        {
            get
            {
                return new Command(btnManageAgent_Click);
            }
        }
        /// <summary>
        /// Opens the agents screen through the inherited helper; nothing on this view model
        /// changes.
        /// </summary>
        public void btnManageAgent_Click()
        {
            Open_ManageAgentsScreen();
        }
        public ICommand btnManageLender_ClickCommand
        {
            get
            {
                return new Command(btnManageLender_Click);
            }
        }
        /// <summary>
        /// Opens the lenders screen through the inherited helper, in the same way as the agents
        /// button.
        /// </summary>
        public void btnManageLender_Click()
        {
            Open_ManageLendersScreen();
        }
    }
}
