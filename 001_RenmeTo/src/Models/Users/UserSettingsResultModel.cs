namespace RenmeTo.Models.Users
{
    /// <summary>
    /// Reply to a settings save; only Result is read.
    /// </summary>
    public class UserSettingsResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
