/*
 * Holds the app's fixed values as static readonly fields: backend and video-service addresses,
 * policy page links, user type names, colour hex strings, font sizes, and button, tab, title and
 * message texts. The three address fields read environment variables once, when the class is first
 * used, so later changes to the environment are not seen. A fallback applies only when its
 * variable is missing. Field initialisers run top to bottom, so VimeoBaseUrl's fallback works only
 * because BaseServiceUrl is declared above it; declared below, BaseServiceUrl would still be null
 * there and the fallback would be just "vimeo/".
 */
using System;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// The app's fixed texts, titles, sizes and colours, and the backend's address.
    /// </summary>
    public static class Keys
    {
        // The backend; the SERVICE_URL setting points it at another host. It ends in '/'.
        public static readonly string BaseServiceUrl = Environment.GetEnvironmentVariable("SERVICE_URL") ?? "http://127.0.0.1:5080/";
        // Vimeo, where tour videos are kept; the VIMEO_URL setting points it elsewhere than the backend.
        public static readonly string VimeoBaseUrl = Environment.GetEnvironmentVariable("VIMEO_URL") ?? BaseServiceUrl + "vimeo/";
        /// <summary>
        /// Read once, like the addresses above. A missing VIMEO_TOKEN gives empty text rather than
        /// null, so string operations on the field do not throw.
        /// </summary>
        public static readonly string VimeoToken = Environment.GetEnvironmentVariable("VIMEO_TOKEN") ?? string.Empty;
        /// <summary>
        /// Pages opened from the app's legal links. Unlike the addresses above, these are fixed and
        /// no environment setting changes them.
        /// </summary>
        public static readonly string PrivacyURL = "https://renmeto.com/privacy-policy/";
        public static readonly string TermsURL = "https://renmeto.com/terms-and-conditions/";
        /// <summary>
        /// The terms for the paid memberships, kept as a separate link from the general terms page.
        /// </summary>
        public static readonly string SubscriptionPrivacyURL = "https://renmeto.com/subscription-terms/";

        public static readonly string userTypeAgent = "Agent";
        public static readonly string userTypeLender = "Lender";

        /// <summary>
        /// Colours as "#RRGGBB" hex text, which must be turned into a Xamarin.Forms Color before
        /// use, for example with Color.FromHex. Color1 and Color4 hold the same value but are
        /// separate fields, so changing one leaves the other as it is.
        /// </summary>
        public static readonly string Color1 = "#B71C1C";
        public static readonly string Color2 = "#FFFFFF";
        public static readonly string Color4 = "#B71C1C";
        public static readonly string Color5 = "#9E9E9E";

        /// <summary>
        /// Font sizes in Xamarin.Forms device-independent units. LabelFontSize1 is the smaller
        /// label size. FormLabelFontSize and ListFontSize share one value but are separate fields.
        /// </summary>
        public static readonly double LabelFontSize = 14;
        public static readonly double LabelFontSize1 = 12;
        public static readonly double FormLabelFontSize = 13;
        public static readonly double ListFontSize = 13;
        public static readonly double ButtonFontSize = 15;
        public static readonly double TermsnAgreementsFontSize = 12;

        /// <summary>
        /// Dialog button captions, stored already in capitals rather than upper-cased when shown.
        /// Being readonly fields, not constants, they cannot be used as case labels or attribute
        /// arguments.
        /// </summary>
        public static readonly string OkCapsText = "OK";
        public static readonly string CancelCapsText = "CANCEL";
        public static readonly string YesCapsText = "YES";
        public static readonly string NoCapsText = "NO";
        public static readonly string DeleteCapsText = "DELETE";
        public static readonly string AgreeCapsText = "AGREE";

        /// <summary>
        /// Tab captions of the tour lists, stored in capitals. ToursTitle alone keeps normal case.
        /// </summary>
        public static readonly string tabBranded = "BRANDED";
        public static readonly string tabMLS = "MLS";
        public static readonly string tabPending = "PENDING";
        public static readonly string tabSold = "SOLD";
        public static readonly string ToursTitle = "Tours";

        /// <summary>
        /// Page titles stored in capitals, each holding the page name exactly as it appears on
        /// screen. Apart from titleRenmeTo, they are sorted by name.
        /// </summary>
        public static readonly string titleRenmeTo = "RENMETO";
        public static readonly string titleAddTourMedia = "ADD TOUR MEDIA";
        public static readonly string titleAddTours = "ADD TOURS";
        public static readonly string titleAgentDashboard = "AGENT DASHBOARD";
        public static readonly string titleAgentLogin = "AGENT LOGIN";
        public static readonly string titleAgentSignup = "AGENT SIGN UP";
        public static readonly string titleAgentsInYourArea = "AGENTS IN YOUR AREA";
        public static readonly string titleAppointments = "APPOINTMENTS";
        public static readonly string titleCheckIn = "CHECK IN";
        public static readonly string titleConnectLender = "CONNECT LENDER";
        public static readonly string titleContactSupport = "CONTACT SUPPORT";
        public static readonly string titleContactsList = "CONTACTS";
        public static readonly string titleEditAnAppointment = "EDIT AN APPOINTMENT";
        public static readonly string titleEditProfile = "EDIT PROFILE";
        public static readonly string titleEditTours = "EDIT TOURS";
        public static readonly string titleForgotPassword = "FORGOT PASSWORD";
        public static readonly string titleInviteAgent = "INVITE AGENT";
        public static readonly string titleLenderLogin = "LENDER LOGIN";
        public static readonly string titleLenderSignup = "LENDER SIGN UP";
        public static readonly string titleLendersInYourArea = "LENDERS IN YOUR AREA";
        public static readonly string titleManageAgents = "MANAGE AGENTS";
        public static readonly string titleManageLenders = "MANAGE LENDERS";
        public static readonly string titleMyFavorites = "MY FAVORITES";
        public static readonly string titleMyLeads = "MY LEADS";
        public static readonly string titleMyTours = "MY TOURS";
        public static readonly string titleNotifications = "NOTIFICATIONS";
        public static readonly string titlePlanPricing = "PLAN PRICING";
        public static readonly string titleProfileLogin = "LOGIN";
        public static readonly string titlePropertyActions = "PROPERTY ACTIONS";
        public static readonly string titlePublicSignUp = "SIGN UP";
        public static readonly string titlePublicTours = "PUBLIC TOURS";
        public static readonly string titleReferFriend = "REFER A FRIEND";
        public static readonly string titleVirtualTours = "VIRTUAL TOURS";

        /// <summary>
        /// Texts shown to the user. The no-internet title and message form one pair; the rest stand
        /// alone as message bodies.
        /// </summary>
        public static readonly string NoInternetConnectionTitle = "NO INTERNET CONNECTION";
        public static readonly string NoInternetConnectionMsg = "Please check your internet connection and try again.";
        public static readonly string ServerErrorMsg = "Something went wrong, please try again later.";
        public static readonly string UnauthenticatedUserMsg = "Invalid login details, please login again.";
        public static readonly string CheckLocationMsg = "Unable to get your location, please turn on location services.";
        public static readonly string EmailValidationMsg = "Please enter email.";
        public static readonly string InvalidEmailMsg = "Please enter a valid email.";
        public static readonly string PasswordValidationMsg = "Please enter password.";
        /// <summary>
        /// The 6 here is only part of the text and enforces nothing by itself, so the message and
        /// any length check can drift apart unless both change together.
        /// </summary>
        public static readonly string InvalidPasswordMsg = "Password must be at least 6 characters.";
        public static readonly string ConfirmPasswordValidationMsg = "Please enter confirm password.";
        public static readonly string PasswordMatchingValidationMsg = "Password and confirm password do not match.";
        public static readonly string FullNameValidationMsg = "Please enter full name.";
        public static readonly string NameValidationMsg = "Please enter name.";
        public static readonly string MobileNumberValidationMsg = "Please enter mobile number.";
        public static readonly string InvalidMobileNumberMsg = "Please enter a valid mobile number.";
        public static readonly string CompanyNameValidationMsg = "Please enter company name.";
        public static readonly string AddressValidationMsg = "Please enter address.";
        public static readonly string CityValidationMsg = "Please enter city.";
        public static readonly string StateValidationMsg = "Please enter state.";
        public static readonly string ZipCodeValidationMsg = "Please enter zip code.";
        public static readonly string LicenseValidationMsg = "Please enter license number.";
        public static readonly string WebsiteValidationMsg = "Please enter website.";
        public static readonly string InvalidWebsiteMsg = "Please enter a valid website.";
        public static readonly string PropertyTypeValidationMsg = "Please select property type.";
        public static readonly string SelectdaysValidationMsg = "Please select days.";
        public static readonly string AgreeTermsValidationMsg = "Please agree to the terms and agreements.";
        public static readonly string ActiveAgentOrLenderValidationMsg = "Please confirm that you are an active agent or lender.";
        public static readonly string UserExistValidationMsg = "This email is already registered.";
        public static readonly string FailToUploadingProfileImageMsg = "Failed to upload profile image.";
        public static readonly string FailToUploadingCompanyLogoMsg = "Failed to upload company logo.";
        public static readonly string ProfileUpdatedMsg = "Profile updated successfully.";
        public static readonly string ProfileNotUpdatedMsg = "Profile not updated, please try again.";
        public static readonly string NoAgentFoundMsg = "No agent found.";
        public static readonly string NoLenderFoundMsg = "No lender found.";
        public static readonly string ListLenderFoundMsg = "Lender found.";
        public static readonly string AgentAlreadyConnectedMsg = "This agent is already connected.";
        public static readonly string LenderAlreadyConnectedMsg = "This lender is already connected.";
        /// <summary>
        /// Questions asked before connecting or removing. ConnectAgentWorningMsg1 covers an agent
        /// already being connected and asks whether to replace that agent.
        /// </summary>
        public static readonly string ConnectAgentWorningMsg = "Do you want to connect with this agent?";
        public static readonly string ConnectAgentWorningMsg1 = "You are already connected with an agent. Do you want to replace the agent?";
        public static readonly string ConnectUserWorningMsg1 = "You want to remove this user.";
        public static readonly string DeleteExistingAgentMsg = "Do you want to remove this agent?";
        public static readonly string LenderDeleteErrorMsg = "Unable to remove the lender, please try again.";
        public static readonly string InvitationSentMsg = "Invitation sent successfully.";
        public static readonly string InvitationErrorMsg = "Unable to send the invitation, please try again.";
        /// <summary>
        /// Body of an invitation, written in the first person as the sender's own words.
        /// </summary>
        public static readonly string InviteAgentText = "Join me on RenmeTo to share virtual tours of homes.";
        public static readonly string AddToFavoritesMsg = "Added to favorites.";
        public static readonly string RemoveFromFavoritesMsg = "Removed from favorites.";
        /// <summary>
        /// Shown when a tour video is not yet ready on the video service.
        /// </summary>
        public static readonly string VimeoVideoNotAvailableMsg = "The video is not available yet, please try again later.";
        public static readonly string NotAbleToBuyProductMsg = "Unable to buy the membership, please try again.";
        /// <summary>
        /// The two check-in schedule time messages: one for equal from and to times, one for a to
        /// time earlier than the from time.
        /// </summary>
        public static readonly string FromToTimeEqualMsg = "From time and to time can not be the same.";
        public static readonly string ToTimeSmallerMsg = "To time must be later than from time.";
        /// <summary>
        /// Schedule delete texts: the notice shown after deleting, and the question asked before
        /// it.
        /// </summary>
        public static readonly string DeleteScheduleCheckInMsg = "Schedule deleted.";
        public static readonly string DeleteScheduleCheckInPopupMsg = "Do you want to delete this schedule?";
    }
}
