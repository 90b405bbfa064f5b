/*
 * Keeps the signed-in user's details and the app's switches as static properties backed by the
 * Plugin.Settings store, so values survive restarts. Each getter reads the store afresh and each
 * setter writes at once, with no caching between. The store key is the property's own name, taken
 * through nameof, so renaming a property leaves any value saved under the old name unread. Values
 * never written come back as defaults: empty text for strings, 0 for numbers, and false for
 * switches, except the notification, mail and message switches, which start true.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// The signed-in user and the app's switches, kept in the phone's settings store so they
    /// last across restarts.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Fetched from CrossSettings.Current on every use rather than held in a field.
        /// </summary>
        static ISettings AppSettings => CrossSettings.Current;

        public static string UserId
        {
            // Reads as empty text, not null, when nothing has been stored under this key.
            get { return AppSettings.GetValueOrDefault(nameof(UserId), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(UserId), value); }
        }

        public static string UserTypeId
        {
            get { return AppSettings.GetValueOrDefault(nameof(UserTypeId), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(UserTypeId), value); }
        }

        public static string AccessToken
        {
            // Each set replaces the previously stored token under the same key.
            get { return AppSettings.GetValueOrDefault(nameof(AccessToken), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(AccessToken), value); }
        }

        public static string UserEmail
        {
            get { return AppSettings.GetValueOrDefault(nameof(UserEmail), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(UserEmail), value); }
        }

        public static string UserName
        {
            get { return AppSettings.GetValueOrDefault(nameof(UserName), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(UserName), value); }
        }

        public static string UserProfile
        {
            get { return AppSettings.GetValueOrDefault(nameof(UserProfile), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(UserProfile), value); }
        }

        public static string CompanyName
        {
            get { return AppSettings.GetValueOrDefault(nameof(CompanyName), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(CompanyName), value); }
        }

        public static string CompanyLogo
        {
            get { return AppSettings.GetValueOrDefault(nameof(CompanyLogo), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(CompanyLogo), value); }
        }

        public static string DeviceToken
        {
            get { return AppSettings.GetValueOrDefault(nameof(DeviceToken), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(DeviceToken), value); }
        }

        public static int TotalAppointments
        {
            // A whole number that reads 0 until written. Nothing in this class bounds it, so any
            // int written, negative included, is stored as given.
            get { return AppSettings.GetValueOrDefault(nameof(TotalAppointments), 0); }
            set { AppSettings.AddOrUpdateValue(nameof(TotalAppointments), value); }
        }

        public static int NotificationBadge
        {
            get { return AppSettings.GetValueOrDefault(nameof(NotificationBadge), 0); }
            set { AppSettings.AddOrUpdateValue(nameof(NotificationBadge), value); }
        }

        public static bool IsSubscribedUser
        {
            // Reads false until something writes it. It holds whatever was last stored and is not
            // checked against the app store here.
            get { return AppSettings.GetValueOrDefault(nameof(IsSubscribedUser), false); }
            set { AppSettings.AddOrUpdateValue(nameof(IsSubscribedUser), value); }
        }

        public static bool IsCheckIn
        {
            get { return AppSettings.GetValueOrDefault(nameof(IsCheckIn), false); }
            set { AppSettings.AddOrUpdateValue(nameof(IsCheckIn), value); }
        }

        public static bool IsScheduleCheckIn
        {
            get { return AppSettings.GetValueOrDefault(nameof(IsScheduleCheckIn), false); }
            set { AppSettings.AddOrUpdateValue(nameof(IsScheduleCheckIn), value); }
        }

        public static bool IsCompanyAddressEnabled
        {
            get { return AppSettings.GetValueOrDefault(nameof(IsCompanyAddressEnabled), false); }
            set { AppSettings.AddOrUpdateValue(nameof(IsCompanyAddressEnabled), value); }
        }

        public static bool IsNotificationEnabled
        {
            // These three switches default to true, unlike the others, so a fresh install starts
            // with notifications, mail and messages on.
            get { return AppSettings.GetValueOrDefault(nameof(IsNotificationEnabled), true); }
            set { AppSettings.AddOrUpdateValue(nameof(IsNotificationEnabled), value); }
        }

        public static bool IsMailEnabled
        {
            get { return AppSettings.GetValueOrDefault(nameof(IsMailEnabled), true); }
            set { AppSettings.AddOrUpdateValue(nameof(IsMailEnabled), value); }
        }

        public static bool IsMessageEnabled
        {
            get { return AppSettings.GetValueOrDefault(nameof(IsMessageEnabled), true); }
            set { AppSettings.AddOrUpdateValue(nameof(IsMessageEnabled), value); }
        }

        // Each user type's tutorial overlay shows until the user taps it once.
        public static bool IsAgentsTutorialSeen
        {
            // False on a fresh install, so the overlay counts as unseen. Each of the three flags
            // is stored under its own key.
            get { return AppSettings.GetValueOrDefault(nameof(IsAgentsTutorialSeen), false); }
            set { AppSettings.AddOrUpdateValue(nameof(IsAgentsTutorialSeen), value); }
        }

        public static bool IsLendersTutorialSeen
        {
            get { return AppSettings.GetValueOrDefault(nameof(IsLendersTutorialSeen), false); }
            set { AppSettings.AddOrUpdateValue(nameof(IsLendersTutorialSeen), value); }
        }

        public static bool IsUserTutorialSeen
        {
            get { return AppSettings.GetValueOrDefault(nameof(IsUserTutorialSeen), false); }
            set { AppSettings.AddOrUpdateValue(nameof(IsUserTutorialSeen), value); }
        }

        // Read by SubscriptionHelper only.
        public static bool IsPremiumFeatureEnabled => AppSettings.GetValueOrDefault(nameof(IsPremiumFeatureEnabled), false);
        /// <summary>
        /// Like IsPremiumFeatureEnabled, these have no setter in this class. They read whatever the
        /// store holds under their names, or false when nothing is there.
        /// </summary>
        public static bool IsPersonalisationFeatureEnabled => AppSettings.GetValueOrDefault(nameof(IsPersonalisationFeatureEnabled), false);
        public static bool IsEnableFreeTeamScoreEntry => AppSettings.GetValueOrDefault(nameof(IsEnableFreeTeamScoreEntry), false);
    }
}
