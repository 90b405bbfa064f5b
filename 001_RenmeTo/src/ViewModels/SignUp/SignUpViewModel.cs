/*
 * Holds the form state for registering an agent or lender and for editing that profile later, and
 * drives the screens that follow. Bound views write into notifying properties; several setters
 * filter what is typed, and the checkbox setters keep a matching image name in step. The sign-up,
 * save and social-save commands check the fields in a fixed order and stop at the first failure
 * with an alert. They then build a RegistrationInputModel, uploading any picked profile image or
 * company logo first in two of the paths, and call the user services. Each service path opens a
 * progress popup only once the network check passes, and closes it again in its failure branches
 * and its catch block. After registration the same instance becomes the binding context of the
 * social networks and connect screens, so the values typed at sign-up stay available there.
 */
using RenmeTo.Helpers;
using System.Windows.Input;
using System.Threading.Tasks;
using RenmeTo.Services.Users;
using RenmeTo.Models.Registration;
using RenmeTo.ViewModels.Popup;
using System.Text.RegularExpressions;
using RenmeTo.ViewModels.ReferFriend;
using RenmeTo.Views.SignUp;
using RenmeTo.Views.ReferFriend;
using RenmeTo.Models.Common;
using RenmeTo.Services.Multimedia;
using RenmeTo.Models.Agent;
using Xamarin.Forms;
using System;
using RenmeTo.Popups;

namespace RenmeTo.ViewModels.SignUp
{
    /// <summary>
    /// Every property setter except UserType's raises a change notification under the property's
    /// own name; the two media-file setters do so only for non-null values. Every command getter
    /// returns a new Command each time it is read.
    /// </summary>
    public class SignUpViewModel : ViewModels.BaseViewModels.BaseViewModel
    {

        #region Properties


        private bool _IsGetStartedWithPayment { get; set; }

        /// <summary>
        /// Read only after a successful new registration. True closes the progress popup and hands
        /// over to the payment flow, while false continues to the social networks and refer-friend
        /// screens. Profile saves never read it.
        /// </summary>
        public bool IsGetStartedWithPayment
        {
            get
            {
                return this._IsGetStartedWithPayment;
            }

            set
            {
                this._IsGetStartedWithPayment = value;
                SetPropertyChanged("IsGetStartedWithPayment");
            }
        }

        ImageSource _UserProfileImageUrl { get; set; } = (ImageSource)"profile_bg";
        /// <summary>
        /// Preview shown for the profile picture. It starts from the image named profile_bg,
        /// converted from the string, and ChangeUserProfileImage_ClickAsync replaces it with the
        /// picked file. The upload reads UserProfileMediaFile, never this value.
        /// </summary>
        public ImageSource UserProfileImageUrl
        {
            get
            {
                return this._UserProfileImageUrl;
            }

            set
            {
                this._UserProfileImageUrl = value;
                SetPropertyChanged("UserProfileImageUrl");
            }
        }

        ImageSource _CompanyLogoUrl { get; set; } = (ImageSource)"cmpy_profile_bg";
        /// <summary>
        /// Preview of the company logo, starting from the image named cmpy_profile_bg. Like the
        /// profile preview it is display only; the upload reads CompanyLogoMediaFile.
        /// </summary>
        public ImageSource CompanyLogoUrl
        {
            get
            {
                return this._CompanyLogoUrl;
            }

            set
            {
                this._CompanyLogoUrl = value;
                SetPropertyChanged("CompanyLogoUrl");
            }
        }



        string _UserProfileMediaFile { get; set; }
        /// <summary>
        /// Local path of a newly picked profile image that has not been sent yet. The setter drops
        /// null, so once a file is picked the path stays until another one replaces it. While it is
        /// non-null, registration and the full profile save both upload it with the kind "profile"
        /// and send the returned value as UserImage. Nothing in this class clears it after a
        /// successful upload, so each later full save uploads the same file again.
        /// </summary>
        public string UserProfileMediaFile
        {
            get
            {
                return this._UserProfileMediaFile;
            }

            set
            {
                if (value != null)
                {
                    this._UserProfileMediaFile = value;
                    SetPropertyChanged("UserProfileMediaFile");
                }
            }
        }

        string _CompanyLogoMediaFile { get; set; }
        /// <summary>
        /// Same rule as the profile file, for the company logo. Null is ignored, and a non-null
        /// path is uploaded with the kind "logo" before registration or the full save; the returned
        /// value becomes UserLogo.
        /// </summary>
        public string CompanyLogoMediaFile
        {
            get
            {
                return this._CompanyLogoMediaFile;
            }

            set
            {
                if (value != null)
                {
                    this._CompanyLogoMediaFile = value;
                    SetPropertyChanged("CompanyLogoMediaFile");
                }
            }
        }


        /// <summary>
        /// Plain numeric user type with no change notification. RegistrationServiceCallAsync
        /// overwrites it from App.UserType just before copying it into the request, so a value
        /// bound or set earlier is not what gets sent.
        /// </summary>
        public int UserType { get; set; }

        private string _FullName { get; set; }
        public string FullName
        {
            get
            {
                return this._FullName;
            }

            set
            {
                this._FullName = value;
                SetPropertyChanged("FullName");
            }
        }

        private string _CompanyName { get; set; }
        public string CompanyName
        {
            get
            {
                return this._CompanyName;
            }

            set
            {
                this._CompanyName = value;
                SetPropertyChanged("CompanyName");
            }
        }

        string _UserImage { get; set; }
        /// <summary>
        /// Image value already known for the user, sent as UserImage whenever no new file is
        /// pending. The social-save update turns null into an empty string, while the full save and
        /// registration send it exactly as it is.
        /// </summary>
        public string UserImage
        {
            get
            {
                return this._UserImage;
            }

            set
            {
                this._UserImage = value;
                SetPropertyChanged("UserImage");
            }
        }

        string _UserLogo { get; set; }
        /// <summary>
        /// Logo counterpart of UserImage, with the same fallback. The social-save update sends an
        /// empty string when it is null, the other paths send it unchanged, and it is only used
        /// when no logo file is pending.
        /// </summary>
        public string UserLogo
        {
            get
            {
                return this._UserLogo;
            }

            set
            {
                this._UserLogo = value;
                SetPropertyChanged("UserLogo");
            }
        }

        private string _Email { get; set; }
        public string Email
        {
            get
            {
                return this._Email;
            }

            set
            {
                this._Email = value;
                SetPropertyChanged("Email");
            }
        }

        private string _Password { get; set; }
        public string Password
        {
            get
            {
                return this._Password;
            }

            set
            {
                this._Password = value;
                SetPropertyChanged("Password");
            }
        }

        private string _CPassword { get; set; }
        /// <summary>
        /// Confirmation field checked only by the sign-up command, which needs it non-blank, at
        /// least six characters long and equal to Password. The save command ignores it.
        /// </summary>
        public string CPassword
        {
            get
            {
                return this._CPassword;
            }

            set
            {
                this._CPassword = value;
                SetPropertyChanged("CPassword");
            }
        }

        /// <summary>
        /// Starts as the placeholder text, and the getter puts the placeholder back whenever the
        /// stored value is null or empty, so readers never see either of those. Setting an empty
        /// string therefore still reads back as the placeholder. That text passes the non-blank
        /// address checks and is sent in requests.
        /// </summary>
        string _Address { get; set; } = "Enter address";
        public string Address
        {
            get
            {
                // Only null or empty counts here. A value made only of spaces is returned as it
                // is, which is the one case the address checks in the submit commands can reject.
                if (string.IsNullOrEmpty(this._Address))
                {
                    this._Address = "Enter address";
                }
                return this._Address;
            }

            set
            {
                this._Address = value;
                SetPropertyChanged("Address");

            }
        }

        private string _City { get; set; }
        public string City
        {
            get
            {
                return this._City;
            }

            set
            {
                // The pattern matches letters and spaces only, and the star lets an empty string
                // through, so clearing the field is allowed. Example: with City holding "New
                // York", typing "New York1" fails the match, the old value is kept, and the
                // notification pushes it back to the bound entry.
                if (new Regex(@"^[A-Za-z ]*$").IsMatch(value))
                {
                    this._City = value;
                    SetPropertyChanged("City");
                }
                else
                {
                    // City reads the same field, so this stores the current value again. The
                    // notification is what makes the view drop the rejected text.
                    if (City != null)
                    {
                        this._City = City;
                        SetPropertyChanged("City");
                    }
                    else
                    {
                        // With no value yet, a rejected first entry such as "1" leaves an empty
                        // string rather than null.
                        this._City = "";
                        SetPropertyChanged("City");
                    }
                }

            }
        }

        private string _State { get; set; }
        public string State
        {
            get
            {
                return this._State;
            }

            set
            {
                // Same filter as City: letters and spaces, with empty allowed. A rejected value
                // keeps the previous state, or empty text if nothing was set before.
                if (new Regex(@"^[A-Za-z ]*$").IsMatch(value))
                {
                    this._State = value;
                    SetPropertyChanged("State");
                }
                else
                {
                    if (State != null)
                    {
                        this._State = State;
                        SetPropertyChanged("State");
                    }
                    else
                    {
                        this._State = "";
                        SetPropertyChanged("State");
                    }
                }

            }
        }

        private string _Zip { get; set; }
        public string Zip
        {
            get
            {
                return this._Zip;
            }

            set
            {
                // Letters and digits only, with no spaces or hyphens. "SW1A1AA" and "90210" pass,
                // while "90210-1234" is rejected and the previous value stays.
                if (new Regex(@"^[A-Za-z0-9]*$").IsMatch(value))
                {
                    this._Zip = value;
                    SetPropertyChanged("Zip");
                }
                else
                {
                    if (Zip != null)
                    {
                        this._Zip = Zip;
                        SetPropertyChanged("Zip");
                    }
                    else
                    {
                        this._Zip = "";
                        SetPropertyChanged("Zip");
                    }
                }

            }
        }

        bool _IsAddressViewVisible { get; set; } = true;
        public bool IsAddressViewVisible
        {
            get
            {
                return this._IsAddressViewVisible;
            }

            set
            {
                this._IsAddressViewVisible = value;
                SetPropertyChanged("IsAddressViewVisible");
            }
        }

        private string _Mobile { get; set; }
        public string Mobile
        {
            get
            {
                return this._Mobile;
            }

            set
            {
                // Digits and plus signs only, in any position. "+15550100" passes, while
                // "555-0100" or "555 0100" is rejected and the previous number stays. The submit
                // commands then also require at least seven characters.
                if (new Regex(@"^[0-9+]*$").IsMatch(value))
                {
                    this._Mobile = value;
                    SetPropertyChanged("Mobile");
                }
                else
                {
                    if (Mobile != null)
                    {
                        this._Mobile = Mobile;
                        SetPropertyChanged("Mobile");
                    }
                    else
                    {
                        this._Mobile = "";
                        SetPropertyChanged("Mobile");
                    }
                }

            }
        }

        private string _Website { get; set; }
        /// <summary>
        /// Not filtered while typing. The sign-up and save commands require it non-blank and pass
        /// it through Utility.websiteIsValid.
        /// </summary>
        public string Website
        {
            get
            {
                return this._Website;
            }

            set
            {
                this._Website = value;
                SetPropertyChanged("Website");
            }
        }


        private bool _ActiveAgentOrLenderCheckbox { get; set; }
        public bool ActiveAgentOrLenderCheckbox
        {
            get
            {
                return this._ActiveAgentOrLenderCheckbox;
            }
            // Stores the flag, then sets the matching image name, agree_check when ticked and
            // agree_checkbox when not, so the image property's notification fires before this one.
            // Sign-up refuses to continue while this is false, and every submit path sends it as
            // IsActive 1 or 0.
            set
            {
                this._ActiveAgentOrLenderCheckbox = value;
                if (value)
                {
                    ActiveAgentOrLenderCheckboxImage = "agree_check";
                }
                else
                {
                    ActiveAgentOrLenderCheckboxImage = "agree_checkbox";
                }

                SetPropertyChanged("ActiveAgentOrLenderCheckbox");

            }
        }

        /// <summary>
        /// Starts as the unticked image, matching the flag's default of false. Writing the flag
        /// rather than this property keeps the two in step.
        /// </summary>
        string _ActiveAgentOrLenderCheckboxImage { get; set; } = "agree_checkbox";
        public string ActiveAgentOrLenderCheckboxImage
        {
            get
            {
                return this._ActiveAgentOrLenderCheckboxImage;
            }

            set
            {
                this._ActiveAgentOrLenderCheckboxImage = value;
                SetPropertyChanged("ActiveAgentOrLenderCheckboxImage");
            }
        }


        private double _Latitude { get; set; }
        /// <summary>
        /// A zero latitude is treated as not set: registration sends 2.30 in its place, while both
        /// profile updates send zero. Nothing in this class assigns it, so it keeps its default
        /// unless a binding or caller sets it.
        /// </summary>
        public double Latitude
        {
            get
            {
                return this._Latitude;
            }

            set
            {
                this._Latitude = value;
                SetPropertyChanged("Latitude");
            }
        }

        private double _Longitude { get; set; }
        /// <summary>
        /// Same zero rule as Latitude: 2.30 is substituted at registration, and zero is kept on
        /// updates.
        /// </summary>
        public double Longitude
        {
            get
            {
                return this._Longitude;
            }

            set
            {
                this._Longitude = value;
                SetPropertyChanged("Longitude");
            }
        }

        private string _License { get; set; }
        /// <summary>
        /// Required non-blank by sign-up and save, and sent unchanged by all three submit paths.
        /// </summary>
        public string License
        {
            get
            {
                return this._License;
            }

            set
            {
                this._License = value;
                SetPropertyChanged("License");
            }
        }

        private string _ActiveUserDefaultText { get; set; }
        public string ActiveUserDefaultText
        {
            get
            {
                return this._ActiveUserDefaultText;
            }

            set
            {
                this._ActiveUserDefaultText = value;
                SetPropertyChanged("ActiveUserDefaultText");
            }
        }

        private bool _BillingAddressCheckbox { get; set; }
        /// <summary>
        /// Follows the same flag-and-image pattern as the other checkboxes. No command in this
        /// class toggles it, and no submit path reads it.
        /// </summary>
        public bool BillingAddressCheckbox
        {
            get
            {
                return this._BillingAddressCheckbox;
            }
            set
            {
                this._BillingAddressCheckbox = value;
                if (value)
                {
                    BillingAddressCheckboxImage = "agree_check";
                }
                else
                {
                    BillingAddressCheckboxImage = "agree_checkbox";
                }

                SetPropertyChanged("BillingAddressCheckbox");

            }
        }

        string _BillingAddressCheckboxImage { get; set; } = "agree_checkbox";
        public string BillingAddressCheckboxImage
        {
            get
            {
                return this._BillingAddressCheckboxImage;
            }

            set
            {
                this._BillingAddressCheckboxImage = value;
                SetPropertyChanged("BillingAddressCheckboxImage");
            }
        }

        bool _AgreeTermsnAgreementsCheckbox { get; set; }
        /// <summary>
        /// Must be true for sign-up to proceed. The save command does not check it, and no request
        /// carries it. Its setter keeps AgreeTermsnAgreementsCheckboxImage in step in the same way
        /// as the active checkbox.
        /// </summary>
        public bool AgreeTermsnAgreementsCheckbox
        {
            get
            {
                return this._AgreeTermsnAgreementsCheckbox;
            }
            set
            {
                this._AgreeTermsnAgreementsCheckbox = value;
                if (value)
                {
                    AgreeTermsnAgreementsCheckboxImage = "agree_check";
                }
                else
                {
                    AgreeTermsnAgreementsCheckboxImage = "agree_checkbox";
                }

                SetPropertyChanged("AgreeTermsnAgreementsCheckbox");

            }
        }

        string _AgreeTermsnAgreementsCheckboxImage { get; set; } = "agree_checkbox";
        public string AgreeTermsnAgreementsCheckboxImage
        {
            get
            {
                return this._AgreeTermsnAgreementsCheckboxImage;
            }

            set
            {
                this._AgreeTermsnAgreementsCheckboxImage = value;
                SetPropertyChanged("AgreeTermsnAgreementsCheckboxImage");
            }
        }

        private string _FacebookId { get; set; }
        /// <summary>
        /// The four social id properties are read as a group. Any non-null value sends the
        /// social-save command to the profile update, even an empty string left by an entry that
        /// was typed into and cleared. A blank id is then sent as "0" by the updates and as an
        /// empty string by registration.
        /// </summary>
        public string FacebookId
        {
            get
            {
                return this._FacebookId;
            }

            set
            {
                this._FacebookId = value;
                SetPropertyChanged("FacebookId");
            }
        }

        private string _TwitterId { get; set; }
        public string TwitterId
        {
            get
            {
                return this._TwitterId;
            }

            set
            {
                this._TwitterId = value;
                SetPropertyChanged("TwitterId");
            }
        }

        private string _LinkedinId { get; set; }
        public string LinkedinId
        {
            get
            {
                return this._LinkedinId;
            }

            set
            {
                this._LinkedinId = value;
                SetPropertyChanged("LinkedinId");
            }
        }

        private string _InstagramId { get; set; }
        public string InstagramId
        {
            get
            {
                return this._InstagramId;
            }

            set
            {
                this._InstagramId = value;
                SetPropertyChanged("InstagramId");
            }
        }

        string _LenderOrAgentLabelText { get; set; }
        /// <summary>
        /// The three label texts below are filled just before the connect screen is shown with this
        /// instance as its binding context. Both paths here that open that screen write the lender
        /// wording.
        /// </summary>
        public string LenderOrAgentLabelText
        {
            get
            {
                return this._LenderOrAgentLabelText;
            }

            set
            {
                this._LenderOrAgentLabelText = value;
                SetPropertyChanged("LenderOrAgentLabelText");
            }
        }

        string _InviteLenderOrAgentLabelText { get; set; }
        public string InviteLenderOrAgentLabelText
        {
            get
            {
                return this._InviteLenderOrAgentLabelText;
            }

            set
            {
                this._InviteLenderOrAgentLabelText = value;
                SetPropertyChanged("InviteLenderOrAgentLabelText");
            }
        }

        string _FindLenderOrAgentLabelText { get; set; }
        public string FindLenderOrAgentLabelText
        {
            get
            {
                return this._FindLenderOrAgentLabelText;
            }

            set
            {
                this._FindLenderOrAgentLabelText = value;
                SetPropertyChanged("FindLenderOrAgentLabelText");
            }
        }

        string _ConnectLenderOrAgentName { get; set; }
        /// <summary>
        /// Name of the person to look up on the connect screen. It and ConnectLenderOrAgentEmail
        /// must both be non-blank, and the email must pass Utility.emailIsValid, before the search
        /// runs.
        /// </summary>
        public string ConnectLenderOrAgentName
        {
            get
            {
                return this._ConnectLenderOrAgentName;
            }

            set
            {
                this._ConnectLenderOrAgentName = value;
                SetPropertyChanged("ConnectLenderOrAgentName");
            }
        }

        string _ConnectLenderOrAgentEmail { get; set; }
        public string ConnectLenderOrAgentEmail
        {
            get
            {
                return this._ConnectLenderOrAgentEmail;
            }

            set
            {
                this._ConnectLenderOrAgentEmail = value;
                SetPropertyChanged("ConnectLenderOrAgentEmail");
            }
        }

        string _AgentLenderEmail { get; set; }
        /// <summary>
        /// Address the invitation goes to. It is checked for blank and for format, while the
        /// request carries the current user's FullName as the name.
        /// </summary>
        public string AgentLenderEmail
        {
            get
            {
                return this._AgentLenderEmail;
            }

            set
            {
                this._AgentLenderEmail = value;
                SetPropertyChanged("AgentLenderEmail");
            }
        }


        #endregion

        #region Button Tap Events

        public ICommand ChangeUserProfileImage_ClickCommand
        {
            // Built anew on each read and bound to the handler below.
            get { return new Command(ChangeUserProfileImage_ClickAsync); }
        }

        /// <summary>
        /// Asks the picker for an image. When a path comes back, it is stored as the pending upload
        /// and shown as the preview. Nothing is uploaded here; that waits for sign-up or save.
        /// </summary>
        public void ChangeUserProfileImage_ClickAsync()
        {
            try
            {
                ImagePicker((file) =>
                {
                    // A null or empty path returns early, leaving both the pending file and the
                    // preview as they were.
                    if (string.IsNullOrEmpty(file))
                        return;

                    UserProfileMediaFile = file;
                    UserProfileImageUrl = ImageSource.FromFile(file);

                });
            }
            catch (Exception) { }
        }

        public ICommand ChangeCompanyLogo_ClickCommand
        {
            get { return new Command(ChangeCompanyLogo_ClickAsync); }
        }

        /// <summary>
        /// Same flow for the company logo: a non-empty path becomes the pending logo upload and the
        /// logo preview.
        /// </summary>
        public void ChangeCompanyLogo_ClickAsync()
        {
            try
            {
                ImagePicker((file) =>
                {
                    if (string.IsNullOrEmpty(file))
                        return;

                    CompanyLogoMediaFile = file;
                    CompanyLogoUrl = ImageSource.FromFile(file);

                });
            }
            catch (Exception) { }
        }

        public ICommand btnSignUp_ClickCommand
        {
            get
            {
                return new Command(btnSignUp_Click);
            }
        }

        /// <summary>
        /// Validates the sign-up form and registers the account. The checks run in a fixed order,
        /// each showing its own alert in capitals and returning at the first failure, so the user
        /// sees one problem at a time. Being async void, it cannot report a result to the command,
        /// and any exception is swallowed by the catch below.
        /// </summary>
        public async void btnSignUp_Click()
        {
            try
            {
                #region Validations
                // Blank means null or only whitespace. The same test is repeated for each required
                // text field.
                if (FullName == null || FullName.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.FullNameValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (CompanyName == null || CompanyName.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.CompanyNameValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Email == null || Email.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // The format check runs only after the blank check, so null never reaches
                // Utility.emailIsValid here.
                if (!Utility.emailIsValid(Email))
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Password == null || Password.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.PasswordValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // Length counts the raw string, spaces included. "ab cd " is six characters and
                // passes, while six spaces were already rejected as blank above.
                if (Password.Length < 6)
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidPasswordMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (CPassword == null || CPassword.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.ConfirmPasswordValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                if (CPassword.Length < 6)
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidPasswordMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                // An ordinal, case-sensitive comparison, so "Secret1" and "secret1" do not match.
                if (Password != CPassword)
                {
                    Popup.AlertPopupViewModel.Alert(Keys.PasswordMatchingValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // Because of the placeholder getter, this check fails only for an address made of
                // spaces. An untouched field reads as the placeholder text and passes.
                if (Address == null || Address.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.AddressValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (City == null || City.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.CityValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (State == null || State.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.StateValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Zip == null || Zip.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.ZipCodeValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Mobile == null || Mobile.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.MobileNumberValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // Seven characters minimum after the typing filter. "+123456" is seven characters
                // and passes, while "123456" is six and fails.
                if (Mobile.Length < 7)
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidMobileNumberMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (License == null || License.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.LicenseValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Website == null || Website.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.WebsiteValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (!Utility.websiteIsValid(Website))
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidWebsiteMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // Both checkboxes are required only for sign-up. Their alerts come after every
                // text check, so they are the last to appear.
                if (ActiveAgentOrLenderCheckbox!=true)
                {
                    Popup.AlertPopupViewModel.Alert(Keys.ActiveAgentOrLenderValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (AgreeTermsnAgreementsCheckbox!=true)
                {
                    Popup.AlertPopupViewModel.Alert(Keys.AgreeTermsValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                #endregion

                // Runs only when every check above has passed. It uploads any pending images,
                // registers, and navigates on.
                await RegistrationServiceCallAsync();
            }
            catch (Exception) { }
        }

        public ICommand btnSave_ClickCommand
        {
            get
            {
                return new Command(btnSave_Click);
            }
        }

        /// <summary>
        /// Validates the profile form and saves it through UpdateUsersProfileServiceCall1. The
        /// checks are the sign-up list without the confirmation password and the two checkboxes, so
        /// an existing user can save without ticking them again.
        /// </summary>
        public async void btnSave_Click()
        {
            try
            {
                #region Validations
                if (FullName == null || FullName.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.FullNameValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (CompanyName == null || CompanyName.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.CompanyNameValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Email == null || Email.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (!Utility.emailIsValid(Email))
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Password == null || Password.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.PasswordValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                // Password is still required with at least six characters, because the save
                // request sends it along with the rest of the profile.
                if (Password.Length < 6)
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidPasswordMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Address == null || Address.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.AddressValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (City == null || City.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.CityValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (State == null || State.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.StateValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Zip == null || Zip.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.ZipCodeValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Mobile == null || Mobile.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.MobileNumberValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Mobile.Length < 7)
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidMobileNumberMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (License == null || License.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.LicenseValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (Website == null || Website.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.WebsiteValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (!Utility.websiteIsValid(Website))
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidWebsiteMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                #endregion

                // Reached only when all checks pass.
                await UpdateUsersProfileServiceCall1();
            }
            catch (Exception) { }
        }

        public ICommand btnActiveAgentOrLenderCheckbox_ClickCommand
        {
            get
            {
                return new Command(btnActiveAgentOrLenderCheckbox_Click);
            }
        }

        /// <summary>
        /// Flips the active flag. Going through the property also swaps the checkbox image and
        /// notifies the view.
        /// </summary>
        public void btnActiveAgentOrLenderCheckbox_Click()
        {
            try
            {
                if (ActiveAgentOrLenderCheckbox == true)
                {
                    ActiveAgentOrLenderCheckbox = false;
                }
                else
                {
                    ActiveAgentOrLenderCheckbox = true;
                }
            }
            catch (Exception) { }
        }

        public ICommand btnAgreeTermsnAgreementsCheckbox_ClickCommand
        {
            get
            {
                return new Command(btnAgreeTermsnAgreementsCheckbox_Click);
            }
        }

        /// <summary>
        /// Flips the terms flag in the same way, updating its image through the setter.
        /// </summary>
        public void btnAgreeTermsnAgreementsCheckbox_Click()
        {
            try
            {
                if (AgreeTermsnAgreementsCheckbox == true)
                {
                    AgreeTermsnAgreementsCheckbox = false;
                }
                else
                {
                    AgreeTermsnAgreementsCheckbox = true;
                }
            }
            catch (Exception) { }
        }

        public ICommand btnSocialMediaSave_ClickCommand
        {
            get
            {
                return new Command(btnSocialMediaSave_Click);
            }
        }

        /// <summary>
        /// Decides what saving on the social networks screen does. If any social id has been set,
        /// the profile is updated with them, and agents and lenders then reach the connect screen.
        /// If none has, the connect screen opens straight away with no request.
        /// </summary>
        public async void btnSocialMediaSave_Click()
        {
            try
            {
                bool isSocialNetworkIdsValueExists = false;
                // Only null counts as absent. An id set to an empty string still counts as
                // present, and the update then sends it as "0".
                if (FacebookId != null)
                {
                    isSocialNetworkIdsValueExists = true;
                }
                if (TwitterId != null)
                {
                    isSocialNetworkIdsValueExists = true;
                }
                if (LinkedinId != null)
                {
                    isSocialNetworkIdsValueExists = true;
                }
                if (InstagramId != null)
                {
                    isSocialNetworkIdsValueExists = true;
                }

                if (isSocialNetworkIdsValueExists)
                {
                    await UpdateUsersProfileServiceCall();
                }
                else
                {
                    // The screen gets this instance as its binding context, so the title and
                    // labels written here are the ones it shows.
                    ConnectLenderOrAgentScreen page = new ConnectLenderOrAgentScreen();
                    ScreenTitle = Keys.titleConnectLender;
                    this.LenderOrAgentLabelText = "LENDER";
                    this.InviteLenderOrAgentLabelText = "INVITE YOUR LENDER";
                    this.FindLenderOrAgentLabelText = "FIND YOUR LENDER";
                    page.BindingContext = this;
                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(page, false);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends the profile with the current social ids without uploading any picked images:
        /// UserImage and UserLogo go out as stored, or empty when null. The request includes the
        /// device token and a platform code. On success, agents and lenders are taken to the
        /// connect screen before the progress popup closes, and any other user type only gets the
        /// popup closed.
        /// </summary>
        public async Task UpdateUsersProfileServiceCall()
        {
            try
            {
                // With no network, only an alert is shown and the progress popup is never opened.
                if (App.IsNetworkRechable)
                {
                    #region Start Code
                    Popup.ProgressViewModel.ShowAlert("");

                    RegistrationInputModel Input = new RegistrationInputModel();

                    RegistrationResultModel resultModel = new RegistrationResultModel();

                    // Relies on the user id that registration stored in Settings.
                    Input.UserID = Settings.UserId;

                    Input.FullName = this.FullName;
                    Input.CompanyName = this.CompanyName;
                    Input.Address = this.Address;

                    if (this.UserImage == null)
                    {
                        Input.UserImage = "";
                    }
                    else
                    {
                        Input.UserImage = this.UserImage;
                    }

                    if (this.UserLogo == null)
                    {
                        Input.UserLogo = "";
                    }
                    else
                    {
                        Input.UserLogo = this.UserLogo;
                    }



                    Input.Email = this.Email;
                    Input.Password = this.Password;
                    Input.City = this.City;
                    Input.State = this.State;
                    Input.Zip = this.Zip;
                    Input.Mobile = this.Mobile;
                    Input.Website = this.Website;

                    // The active checkbox becomes 1 when ticked and 0 otherwise.
                    if (ActiveAgentOrLenderCheckbox == true)
                    {
                        Input.IsActive = 1;
                    }
                    else
                    {
                        Input.IsActive = 0;
                    }

                    // Both branches give the same number, so latitude and longitude are sent
                    // unchanged. Only registration substitutes a value for zero.
                    if (this.Latitude == 0)
                    {
                        Input.Latitude = 0;
                    }
                    else
                    {
                        Input.Latitude = this.Latitude;
                    }

                    if (this.Longitude == 0)
                    {
                        Input.Longitude = 0;
                    }
                    else
                    {
                        Input.Longitude = this.Longitude;
                    }

                    // A missing or blank id is sent as the string "0", unlike registration, which
                    // sends an empty string.
                    if (FacebookId == null || FacebookId.Trim() == "")
                    {
                        Input.FacebookId = "0";
                    }
                    else
                    {
                        Input.FacebookId = FacebookId;
                    }

                    if (TwitterId == null || TwitterId.Trim() == "")
                    {
                        Input.TwitterId = "0";
                    }
                    else
                    {
                        Input.TwitterId = TwitterId;
                    }

                    if (LinkedinId == null || LinkedinId.Trim() == "")
                    {
                        Input.LinkedinId = "0";
                    }
                    else
                    {
                        Input.LinkedinId = LinkedinId;
                    }

                    if (InstagramId == null || InstagramId.Trim() == "")
                    {
                        Input.InstagramId = "0";
                    }
                    else
                    {
                        Input.InstagramId = InstagramId;
                    }

                    Input.License = this.License;

                    Input.DeviceToken = Settings.DeviceToken;

                    // Device type is 2 for Android and 1 for any other platform, sent with the
                    // stored device token.
                    if (Device.RuntimePlatform == "Android")
                    {
                        Input.DeviceType = 2;
                    }
                    else
                    {
                        Input.DeviceType = 1;
                    }

                    // The reply's Data is not read here, so Settings keeps its cached name, images
                    // and email after this update.
                    resultModel = await UserServices.UpdateUserProfileService(Input);

                    // This has the same rule as the full update: a null reply counts as not
                    // updated.
                    if (resultModel != null)
                    {

                        if (resultModel.Result)
                        {
                            // Agents and lenders move on to the connect screen, as they do
                            // without social ids.
                            if (App.UserType == Helpers.Keys.userTypeAgent || App.UserType == Helpers.Keys.userTypeLender)
                            {
                                ConnectLenderOrAgentScreen page = new ConnectLenderOrAgentScreen();
                                ScreenTitle = Keys.titleConnectLender;
                                this.LenderOrAgentLabelText = "LENDER";
                                this.InviteLenderOrAgentLabelText = "INVITE YOUR LENDER";
                                this.FindLenderOrAgentLabelText = "FIND YOUR LENDER";
                                page.BindingContext = this;
                                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(page, false);
                            }

                            // The progress popup is closed only after the push, so it stays up
                            // while the connect screen appears.
                            await ClosePopup();
                        }
                        else
                        {
                            await ClosePopup();
                            Popup.AlertPopupViewModel.Alert(Keys.ProfileNotUpdatedMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        }
                    }
                    else
                    {
                        await ClosePopup();
                        Popup.AlertPopupViewModel.Alert(Keys.ProfileNotUpdatedMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }


                    #endregion
                }
                else
                {
                    Popup.AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the request or the navigation, only closes the progress
                // popup and shows no alert.
                await ClosePopup();
            }
        }

        /// <summary>
        /// Full profile save. It uploads a picked profile image and company logo first, stops with
        /// an alert if either upload fails, then sends the profile and refreshes the cached user
        /// details in Settings from the reply. Unlike the social-save update, it sets no device
        /// token or type, and it leaves UserImage and UserLogo null when nothing is stored or
        /// picked.
        /// </summary>
        public async Task UpdateUsersProfileServiceCall1()
        {
            try
            {
                if (App.IsNetworkRechable)
                {
                    #region Start Code
                    Popup.ProgressViewModel.ShowAlert("");

                    RegistrationInputModel Input = new RegistrationInputModel();

                    RegistrationResultModel resultModel = new RegistrationResultModel();

                    Input.UserID = Settings.UserId;

                    Input.FullName = this.FullName;
                    Input.CompanyName = this.CompanyName;
                    Input.Address = this.Address;

                    // Uploads run one after another, profile first. A failed profile upload
                    // returns before the logo is tried. A failed logo upload returns after the
                    // profile image was already sent, and no profile request is made.
                    if (UserProfileMediaFile != null)
                    {
                        CommonResponseModel fileUploadModel = await MultimediaServices.UploadImageService(UserProfileMediaFile, "profile");
                        if (fileUploadModel != null)
                        {
                            if (fileUploadModel.Result)
                            {
                                Input.UserImage = fileUploadModel.Data;
                            }
                            else
                            {
                                await ClosePopup();
                                Popup.AlertPopupViewModel.Alert(Keys.FailToUploadingProfileImageMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                return;
                            }
                        }
                        else
                        {
                            await ClosePopup();
                            Popup.AlertPopupViewModel.Alert(Keys.FailToUploadingProfileImageMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                            return;
                        }
                    }
                    else
                    {
                        // With no new file, the existing value is sent, which may be null.
                        Input.UserImage = this.UserImage;
                    }

                    if (CompanyLogoMediaFile != null)
                    {
                        CommonResponseModel fileUploadModel = await MultimediaServices.UploadImageService(CompanyLogoMediaFile, "logo");
                        if (fileUploadModel != null)
                        {
                            if (fileUploadModel.Result)
                            {
                                Input.UserLogo = fileUploadModel.Data;
                            }
                            else
                            {
                                await ClosePopup();
                                Popup.AlertPopupViewModel.Alert(Keys.FailToUploadingCompanyLogoMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                return;
                            }
                        }
                        else
                        {
                            await ClosePopup();
                            Popup.AlertPopupViewModel.Alert(Keys.FailToUploadingCompanyLogoMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                            return;
                        }

                    }
                    else
                    {
                        Input.UserLogo = this.UserLogo;
                    }



                    Input.Email = this.Email;
                    Input.Password = this.Password;
                    Input.City = this.City;
                    Input.State = this.State;
                    Input.Zip = this.Zip;
                    Input.Mobile = this.Mobile;
                    Input.Website = this.Website;

                    if (ActiveAgentOrLenderCheckbox == true)
                    {
                        Input.IsActive = 1;
                    }
                    else
                    {
                        Input.IsActive = 0;
                    }

                    if (this.Latitude == 0)
                    {
                        Input.Latitude = 0;
                    }
                    else
                    {
                        Input.Latitude = this.Latitude;
                    }

                    if (this.Longitude == 0)
                    {
                        Input.Longitude = 0;
                    }
                    else
                    {
                        Input.Longitude = this.Longitude;
                    }

                    if (FacebookId == null || FacebookId.Trim() == "")
                    {
                        Input.FacebookId = "0";
                    }
                    else
                    {
                        Input.FacebookId = FacebookId;
                    }

                    if (TwitterId == null || TwitterId.Trim() == "")
                    {
                        Input.TwitterId = "0";
                    }
                    else
                    {
                        Input.TwitterId = TwitterId;
                    }

                    if (LinkedinId == null || LinkedinId.Trim() == "")
                    {
                        Input.LinkedinId = "0";
                    }
                    else
                    {
                        Input.LinkedinId = LinkedinId;
                    }

                    if (InstagramId == null || InstagramId.Trim() == "")
                    {
                        Input.InstagramId = "0";
                    }
                    else
                    {
                        Input.InstagramId = InstagramId;
                    }

                    Input.License = this.License;

                    // At this point Input has neither DeviceToken nor DeviceType assigned.
                    resultModel = await UserServices.UpdateUserProfileService(Input);

                    if (resultModel != null)
                    {
                        if (resultModel.Result)
                        {
                            // The popup closes before the reply's data is copied into Settings.
                            // The cached name, picture path, logo path, company and email
                            // therefore follow the server's values rather than the form's.
                            await ClosePopup();

                            Settings.UserName = resultModel.Data.FullName;
                            Settings.UserProfile = resultModel.Data.ImageFilePath;
                            Settings.CompanyLogo = resultModel.Data.LogoFilePath;
                            Settings.CompanyName = resultModel.Data.CompanyName;
                            Settings.UserEmail = resultModel.Data.Email;

                            // Agents and lenders get the same success alert. Any other user type
                            // gets none, though Settings is still updated.
                            if (App.UserType == Helpers.Keys.userTypeAgent)
                            {
                                Popup.AlertPopupViewModel.Alert(Keys.ProfileUpdatedMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                            }
                            else if (App.UserType == Helpers.Keys.userTypeLender)
                            {
                                Popup.AlertPopupViewModel.Alert(Keys.ProfileUpdatedMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                            }
                        }
                        else
                        {
                            await ClosePopup();
                            Popup.AlertPopupViewModel.Alert(Keys.ProfileNotUpdatedMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        }
                    }
                    else
                    {
                        await ClosePopup();
                        Popup.AlertPopupViewModel.Alert(Keys.ProfileNotUpdatedMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }


                    #endregion

                }
                else
                {
                    Popup.AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                // Exceptions only close the progress popup, with no alert.
                await ClosePopup();
            }
        }

        public ICommand btnSkipStep_ClickCommand
        {
            get
            {
                return new Command(btnSkipStep_Click);
            }
        }

        /// <summary>
        /// Closes the open popup and goes to a dashboard: agents go to the agent one, and every
        /// other user type goes to the lender one.
        /// </summary>
        public async void btnSkipStep_Click()
        {
            try
            {
                await ClosePopup();

                if (App.UserType == Keys.userTypeAgent)
                {
                    Open_AgentDashboardScreen();
                }
                else
                {
                    Open_LenderDashbordScreen();
                }
            }
            catch (Exception)
            {
                await ClosePopup();
            }
        }

        public ICommand btnFindLenderOrAgent_ClickCommand
        {
            get
            {
                return new Command(btnFindLenderOrAgent_Click);
            }
        }

        /// <summary>
        /// Looks up a lender for an agent, or an agent for anyone else, by name and email, then
        /// asks in a confirm popup whether to connect. A confirmed match sends a connect request,
        /// and success opens the dashboard for the caller's own type. When nothing is found, the
        /// popup offers to skip to the dashboard or try again.
        /// </summary>
        public async void btnFindLenderOrAgent_Click()
        {
            try
            {
                if (ConnectLenderOrAgentName == null || ConnectLenderOrAgentName.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.NameValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (ConnectLenderOrAgentEmail == null || ConnectLenderOrAgentEmail.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (!Utility.emailIsValid(ConnectLenderOrAgentEmail))
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }


                // Without a network only the alert at the end is shown; the progress popup is not
                // opened.
                if (App.IsNetworkRechable)
                {
                    #region Start Code

                    // The progress popup opened here is closed in every branch before the result
                    // popup is shown.
                    Popup.ProgressViewModel.ShowAlert("");
                    string alertMessage = string.Empty;
                    LenderConnectionInputModel input = new LenderConnectionInputModel();

                    input.FullName = this.ConnectLenderOrAgentName;
                    input.Email = this.ConnectLenderOrAgentEmail;

                    // One popup page and one view model are created up front and filled by
                    // whichever branch runs.
                    ConfirmAlertPopupView page = new ConfirmAlertPopupView(false);

                    ConfirmPopupViewModel viewModel = new ConfirmPopupViewModel();

                    // An agent searches for lenders, so the lender user type is sent; the else
                    // branch searches for agents.
                    if (App.UserType == Keys.userTypeAgent)
                    {
                        LenderConnectionResultModel ConnectedLenderResult;

                        input.UserTypeID = (int)Models.Users.UserType.Lender;

                        // A null reply makes the Result check below throw, and the catch then
                        // closes the progress popup without any alert.
                        ConnectedLenderResult = await UserServices.GetAgentLendersByIdService(input);

                        // A match needs both Result true and Data present; otherwise the not-found
                        // popup follows.
                        if (ConnectedLenderResult.Result && ConnectedLenderResult.Data != null)
                        {
                            await ClosePopup();

                            alertMessage = "LENDER FOUND!";
                            viewModel.Title = alertMessage;
                            viewModel.LeftButtonName = Keys.CancelCapsText;
                            viewModel.RightButtonName = "Add";
                            // The popup message stacks the name, email and address on three lines.
                            viewModel.Message = ConnectedLenderResult.Data.FullName + "\n" + ConnectedLenderResult.Data.Email + "\n" + ConnectedLenderResult.Data.Address;

                            page.BindingContext = viewModel;
                            await ShowPopup(page, false);


                            // The handler is attached only after ShowPopup has been awaited. It
                            // closes the popup first, whichever choice was made.
                            viewModel.ConfirmResult += async (sender, e) =>
                            {
                                await ClosePopup();

                                // Only a false result runs the connect request; true just leaves
                                // with the popup closed.
                                if (!e)
                                {
                                    #region Start Code

                                    ConnectLenderInputModel connectInput = new ConnectLenderInputModel();

                                    connectInput.UserID = Settings.UserId;

                                    // The user found by the search is the one connected, with Mode
                                    // set to save, on behalf of the id stored in Settings.
                                    connectInput.AgentOrLenderID = ConnectedLenderResult.Data.UserID;
                                    connectInput.Mode = (int)ConnectToEnum.Save;

                                    LenderConnectionResultModel connectResult = await UserServices.ConnectToAgentLendersService(connectInput);

                                    // A null reply counts as a failed connection; this handler runs
                                    // outside this method's try block.
                                    if (connectResult != null && connectResult.Result)
                                    {
                                        // Success goes to the agent dashboard, matching the
                                        // searching user's type.
                                        Open_AgentDashboardScreen();
                                    }
                                    else
                                    {
                                        AlertPopupViewModel.Alert(Keys.NoLenderFoundMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                    }

                                    #endregion
                                }
                            };
                        }
                        else
                        {
                            await ClosePopup();

                            alertMessage = "Lender is Not Found";
                            viewModel.Title = alertMessage.ToUpper();
                            viewModel.LeftButtonName = "SKIP THIS";
                            viewModel.RightButtonName = "TRY AGAIN";
                            viewModel.Message = "";

                            page.BindingContext = viewModel;
                            await ShowPopup(page, false);

                            // Here true closes the popup and opens the agent dashboard, and false
                            // only closes it so the search can be edited and run again.
                            viewModel.ConfirmResult += async (sender, e) =>
                            {
                                if (e)
                                {
                                    await ClosePopup();

                                    Open_AgentDashboardScreen();
                                }
                                else
                                {
                                    await ClosePopup();
                                }
                            };
                        }
                    }
                    else
                    {
                        // Every non-agent user type searches for agents, and a successful
                        // connection opens the lender dashboard.
                        LenderConnectionResultModel ConnectedAgentResult;

                        input.UserTypeID = (int)Models.Users.UserType.Agent;

                        // As with the lender search, a null reply throws at the check below and
                        // ends in the catch.
                        ConnectedAgentResult = await UserServices.GetAgentLendersByIdService(input);

                        if (ConnectedAgentResult.Data != null && ConnectedAgentResult.Result)
                        {
                            await ClosePopup();

                            alertMessage = "Agent Found!";
                            viewModel.Title = alertMessage.ToUpper();
                            viewModel.LeftButtonName = Keys.CancelCapsText;
                            viewModel.RightButtonName = "ADD";
                            viewModel.Message = ConnectedAgentResult.Data.FullName + "\n" + ConnectedAgentResult.Data.Email + "\n" + ConnectedAgentResult.Data.Address;

                            page.BindingContext = viewModel;
                            await ShowPopup(page, false);

                            // Same ordering as the lender branch: subscribed after the popup is
                            // shown, closing it first, with false running the connect request.
                            viewModel.ConfirmResult += async (sender, e) =>
                            {
                                await ClosePopup();

                                if (!e)
                                {
                                    #region Start Code

                                    ConnectLenderInputModel connectInput = new ConnectLenderInputModel();

                                    connectInput.UserID = Settings.UserId;

                                    connectInput.AgentOrLenderID = ConnectedAgentResult.Data.UserID;
                                    connectInput.Mode = (int)ConnectToEnum.Save;

                                    LenderConnectionResultModel ConnectedAgentLenderResult = await UserServices.ConnectToAgentLendersService(connectInput);

                                    if (ConnectedAgentLenderResult != null && ConnectedAgentLenderResult.Result)
                                    {
                                        Open_LenderDashbordScreen();
                                    }
                                    else
                                    {
                                        AlertPopupViewModel.Alert(Keys.NoAgentFoundMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                    }

                                    #endregion
                                }
                            };
                        }
                        else
                        {
                            await ClosePopup();

                            alertMessage = "Agent Not Found";
                            viewModel.Title = alertMessage.ToUpper();
                            viewModel.LeftButtonName = "SKIP THIS";
                            viewModel.RightButtonName = "TRY AGAIN";
                            viewModel.Message = "";

                            page.BindingContext = viewModel;
                            await ShowPopup(page, false);

                            // True opens the lender dashboard; false only closes the popup so
                            // another search can be made.
                            viewModel.ConfirmResult += async (sender, e) =>
                            {
                                if (e)
                                {
                                    await ClosePopup();

                                    Open_LenderDashbordScreen();
                                }
                                else
                                {
                                    await ClosePopup();
                                }
                            };
                        }
                    }
                    #endregion
                }
                else
                {
                    Popup.AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                await ClosePopup();
            }
        }

        /// <summary>
        /// Registers a new agent or lender. Any picked images are uploaded first, then the form is
        /// sent with the device token and type. On success, the returned user id, access token and
        /// profile details are cached in Settings, and the app moves on to payment or to the social
        /// networks and refer-friend screens. An email that already exists, a failed upload and a
        /// failed or null reply each end with an alert and no navigation.
        /// </summary>
        public async Task RegistrationServiceCallAsync()
        {
            try
            {
                if (App.IsNetworkRechable)
                {

                    #region Start Code
                    Popup.ProgressViewModel.ShowAlert("");

                    RegistrationInputModel Input = new RegistrationInputModel();

                    RegistrationResultModel resultModel = new RegistrationResultModel();

                    // App.UserType decides the enum value: agent maps to Agent and any other value
                    // to Lender.
                    if (App.UserType == Keys.userTypeAgent)
                    {
                        UserType = (int)Models.Users.UserType.Agent;
                    }
                    else
                    {
                        UserType = (int)Models.Users.UserType.Lender;
                    }
                    Input.UserType = UserType;
                    Input.FullName = this.FullName;
                    Input.CompanyName = this.CompanyName;
                    Input.Address = this.Address;

                    // A failed profile upload stops registration before the logo upload and before
                    // any account is created.
                    if (UserProfileMediaFile != null)
                    {
                        CommonResponseModel fileUploadModel = await MultimediaServices.UploadImageService(UserProfileMediaFile, "profile");
                        if (fileUploadModel != null)
                        {
                            if (fileUploadModel.Result)
                            {
                                Input.UserImage = fileUploadModel.Data;
                            }
                            else
                            {
                                await ClosePopup();
                                Popup.AlertPopupViewModel.Alert(Keys.FailToUploadingProfileImageMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                return;
                            }
                        }
                        else
                        {
                            await ClosePopup();
                            Popup.AlertPopupViewModel.Alert(Keys.FailToUploadingProfileImageMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                            return;
                        }
                    }
                    else
                    {
                        Input.UserImage = this.UserImage;
                    }

                    if (CompanyLogoMediaFile != null)
                    {
                        CommonResponseModel fileUploadModel = await MultimediaServices.UploadImageService(CompanyLogoMediaFile, "logo");
                        if (fileUploadModel != null)
                        {
                            if (fileUploadModel.Result)
                            {
                                Input.UserLogo = fileUploadModel.Data;
                            }
                            else
                            {
                                await ClosePopup();
                                Popup.AlertPopupViewModel.Alert(Keys.FailToUploadingCompanyLogoMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                return;
                            }
                        }
                        else
                        {
                            await ClosePopup();
                            Popup.AlertPopupViewModel.Alert(Keys.FailToUploadingCompanyLogoMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                            return;
                        }

                    }
                    else
                    {
                        Input.UserLogo = this.UserLogo;
                    }



                    Input.Email = this.Email;
                    Input.Password = this.Password;
                    Input.City = this.City;
                    Input.State = this.State;
                    Input.Zip = this.Zip;
                    Input.Mobile = this.Mobile;
                    Input.Website = this.Website;

                    if (ActiveAgentOrLenderCheckbox == true)
                    {
                        Input.IsActive = 1;
                    }
                    else
                    {
                        Input.IsActive = 0;
                    }

                    // A zero latitude or longitude is replaced by 2.30 here, for registration
                    // only; the profile updates keep zero.
                    if (this.Latitude == 0)
                    {
                        Input.Latitude = 2.30;
                    }
                    else
                    {
                        Input.Latitude = this.Latitude;
                    }

                    if (this.Longitude == 0)
                    {
                        Input.Longitude = 2.30;
                    }
                    else
                    {
                        Input.Longitude = this.Longitude;
                    }

                    // Blank social ids go out as empty strings here, while the profile updates
                    // send "0" instead.
                    if (FacebookId == null || FacebookId.Trim() == "")
                    {
                        Input.FacebookId = "";
                    }
                    else
                    {
                        Input.FacebookId = FacebookId;
                    }

                    if (TwitterId == null || TwitterId.Trim() == "")
                    {
                        Input.TwitterId = "";
                    }
                    else
                    {
                        Input.TwitterId = TwitterId;
                    }

                    if (LinkedinId == null || LinkedinId.Trim() == "")
                    {
                        Input.LinkedinId = "";
                    }
                    else
                    {
                        Input.LinkedinId = LinkedinId;
                    }

                    if (InstagramId == null || InstagramId.Trim() == "")
                    {
                        Input.InstagramId = "";
                    }
                    else
                    {
                        Input.InstagramId = InstagramId;
                    }

                    Input.License = this.License;

                    Input.DeviceToken = Settings.DeviceToken;

                    if (Device.RuntimePlatform == "Android")
                    {
                        Input.DeviceType = 2;
                    }
                    else
                    {
                        Input.DeviceType = 1;
                    }

                    // Result, IsEmailExists and Data of the reply decide the branches below.
                    resultModel = await UserServices.RegistrationService(Input);

                    if (resultModel != null)
                    {
                        if (resultModel.Result)
                        {
                            // Result can be true with IsEmailExists set. In that case nothing is
                            // stored, and the alert closes the progress popup.
                            if (resultModel.IsEmailExists)
                            {
                                Popup.AlertPopupViewModel.Alert(Keys.UserExistValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                            }
                            else
                            {

                                // The user id and access token are stored first. Later requests,
                                // such as both profile updates and the connect call, read
                                // Settings.UserId.
                                Settings.UserId = resultModel.Data.UserID;
                                Settings.AccessToken = resultModel.Data.AccessToken;


                                Settings.UserName = resultModel.Data.FullName;
                                Settings.UserProfile = resultModel.Data.ImageFilePath;
                                Settings.CompanyLogo = resultModel.Data.LogoFilePath;
                                Settings.CompanyName = resultModel.Data.CompanyName;
                                Settings.UserEmail = resultModel.Data.Email;

                                // Badge and upcoming-appointment counts are also cached from the
                                // reply.
                                Settings.NotificationBadge = resultModel.Data.BadgeCount;
                                Settings.TotalAppointments = resultModel.Data.UpcomingAppointmentCount;

                                // Stores "1" for agents and "2" for lenders. Any other
                                // App.UserType leaves the stored value as it was.
                                if (App.UserType == Keys.userTypeAgent)
                                {
                                    Settings.UserTypeId = "1";
                                }
                                else if (App.UserType == Keys.userTypeLender)
                                {
                                    Settings.UserTypeId = "2";
                                }

                                // IsGetStartedWithPayment chooses the next step for the fresh
                                // account.
                                if (this.IsGetStartedWithPayment)
                                {
                                    #region Start Code
                                    await ClosePopup();
                                    InAppPurchase.PaymentViewModel paymentViewModal = new InAppPurchase.PaymentViewModel();
                                    // The payment view model is created fresh and its handler is
                                    // called with true and without await. Nothing from this
                                    // instance is passed to it.
                                    paymentViewModal.btnPayment_ClickAsync(true);

                                    #endregion
                                }
                                else
                                {
                                    await ClosePopup();
                                    // The social networks step waits under the refer-friend
                                    // screen: its back button leads there.
                                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new SocialNetworksScreen { BindingContext = this }, false);
                                    // Open_ReferFriendScreen is async void, so this method goes on
                                    // without waiting for that push.
                                    Open_ReferFriendScreen();
                                }

                            }
                        }
                        else
                        {
                            // Result false and a null reply both show the generic server error
                            // after closing the progress popup.
                            await ClosePopup();
                            Popup.AlertPopupViewModel.Alert(Keys.ServerErrorMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        }
                    }
                    else
                    {
                        await ClosePopup();
                        Popup.AlertPopupViewModel.Alert(Keys.ServerErrorMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }

                    #endregion
                }
                else
                {
                    Popup.AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                // Exceptions only close the progress popup, with no alert.
                await ClosePopup();
            }
        }


        /// <summary>
        /// Pushes the refer-friend screen with its own view model, pre-filled with the email cached
        /// in Settings, which registration has just written. Errors are swallowed, leaving the user
        /// on the screen below.
        /// </summary>
        public async void Open_ReferFriendScreen()
        {
            try
            {
                ReferFriendViewModel viewModel = new ReferFriendViewModel();

                ReferFriendScreen page = new ReferFriendScreen();

                viewModel.ReferFriendEmail = Settings.UserEmail;
                viewModel.ScreenTitle = Keys.titleReferFriend;

                page.BindingContext = viewModel;
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(page, false);

            }
            catch (Exception)
            {
            }
        }

        public ICommand btnInviteLenderOrAgent_ClickCommand
        {
            get
            {
                return new Command(btnInviteLenderOrAgent_Click);
            }
        }

        /// <summary>
        /// Sends an invitation to AgentLenderEmail. Once it succeeds, a confirmation popup appears,
        /// and its button leads to the dashboard for the user's type.
        /// </summary>
        public async void btnInviteLenderOrAgent_Click()
        {
            try
            {

                if (AgentLenderEmail == null || AgentLenderEmail.Trim() == "")
                {
                    Popup.AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }

                if (!Utility.emailIsValid(AgentLenderEmail))
                {
                    Popup.AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }


                if (App.IsNetworkRechable)
                {

                    #region Start Code
                    Popup.ProgressViewModel.ShowAlert("");
                    InviteAgentLendersInputModel input = new InviteAgentLendersInputModel();
                    CommonResponseModel results = new CommonResponseModel();
                    // The name sent is the current user's own FullName, not a name for the
                    // invitee.
                    input.FullName = this.FullName;
                    input.Email = this.AgentLenderEmail;

                    results = await UserServices.InviteAgentLendersService(input);

                    if (results != null)
                    {
                        #region Start Code

                        if (results.Result)
                        {
                            // This handler closes the progress popup through
                            // ProgressViewModel.CloseAlert rather than ClosePopup, here, in its
                            // failure branches and in its catch.
                            Popup.ProgressViewModel.CloseAlert();

                            AsyncAlertPopupView page = new AsyncAlertPopupView(false);

                            ConfirmPopupViewModel viewModel = new ConfirmPopupViewModel();

                            viewModel.LeftButtonName = Keys.OkCapsText;
                            viewModel.Message = Keys.InvitationSentMsg;

                            page.BindingContext = viewModel;
                            await ShowPopup(page, false);

                            // The handler ignores which result it gets. Any result closes the
                            // popup and opens the agent dashboard for agents, or the lender
                            // dashboard for every other type.
                            viewModel.ConfirmResult += async (sender, e) =>
                            {
                                await ClosePopup();

                                if (App.UserType == Keys.userTypeAgent)
                                {
                                    Open_AgentDashboardScreen();
                                }
                                else
                                {
                                    Open_LenderDashbordScreen();
                                }

                            };
                        }
                        else
                        {
                            Popup.ProgressViewModel.CloseAlert();
                            Popup.AlertPopupViewModel.Alert(Keys.InvitationErrorMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                        }

                        #endregion
                    }
                    else
                    {
                        Popup.ProgressViewModel.CloseAlert();
                        Popup.AlertPopupViewModel.Alert(Keys.InvitationErrorMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                    #endregion
                }
                else
                {
                    Popup.AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                // Any exception closes the progress popup and shows no alert.
                Popup.ProgressViewModel.CloseAlert();
            }
        }
        #endregion
    }
}
