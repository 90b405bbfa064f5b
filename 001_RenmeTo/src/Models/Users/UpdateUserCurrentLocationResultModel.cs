namespace RenmeTo.Models.Users
{
    /// <summary>
    /// Reply to a location update; only Result is read.
    /// </summary>
    public class UpdateUserCurrentLocationResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
