namespace RenmeTo.Models.Common
{
    /// <summary>
    /// Reply envelope of the calls that return a single value: Data is a string (an uploaded file's
    /// stored value, a video id, ...), never an object or a list.
    /// </summary>
    public class CommonResponseModel
    {
        public CommonResponseModel()
        {
        }

        public bool Result { get; set; }
        public string Message { get; set; }
        public string Data { get; set; }
    }
}
