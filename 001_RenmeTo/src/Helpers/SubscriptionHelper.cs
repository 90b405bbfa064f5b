/*
 * Combines flags on App and Settings into the checks callers use to decide whether paid or
 * optional features are on.
 */
namespace RenmeTo.Helpers
{
    public static class SubscriptionHelper
    {
        public static bool IsUserOrCommunitySubscriptionEnabled
        {
            get
            {
                // Either the device flag on App or the premium setting is enough on its own to
                // turn this on.
                if (App.IsIAPInDevice || Settings.IsPremiumFeatureEnabled)
                {
                    return true;
                }
                return false;
            }
        }
        public static bool IsPersonalisationEnabled
        {
            get
            {
                if (Settings.IsPersonalisationFeatureEnabled)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// True only when the caller says this is a team entry and the free team score setting is
        /// on; for other entries the setting is ignored.
        /// </summary>
        public static bool IsEnableFreeTeamScoreEntry(bool IsTeamType)
        {
            if (IsTeamType && Settings.IsEnableFreeTeamScoreEntry)
            {
                return true;
            }
            return false;
        }
    }
}
