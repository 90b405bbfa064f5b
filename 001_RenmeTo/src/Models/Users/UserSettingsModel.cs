namespace RenmeTo.Models.Users
{
    /// <summary>
    /// Request body saving the user's notification, mail and message switches; Mode 1 saves.
    /// </summary>
    public class UserSettingsModel
    {
        public UserSettingsModel()
        {
        }

        public string UserId { get; set; }
        public bool IsNotificationEnabled { get; set; }
        public bool IsMailEnabled { get; set; }
        public bool IsMessageEnabled { get; set; }
        public int Mode { get; set; }
    }
}
