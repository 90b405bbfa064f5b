namespace RenmeTo.Models.Users
{
    /// <summary>
    /// Request body reporting the signed-in user's position; the coordinates are sent as text.
    /// </summary>
    public class UpdateUserCurrentLocationInputModel
    {
        public UpdateUserCurrentLocationInputModel()
        {
        }

        public string UserID { get; set; }
        public string CurrentLatitude { get; set; }
        public string CurrentLongitude { get; set; }
    }
}
