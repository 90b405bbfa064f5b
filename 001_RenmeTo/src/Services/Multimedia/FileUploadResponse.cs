namespace RenmeTo.Services.Multimedia
{
    /// <summary>
    /// What the server answered to an upload: the body as text and the HTTP status code.
    /// </summary>
    public class FileUploadResponse
    {
        public FileUploadResponse(string message, int statusCode)
        {
            Message = message;
            StatusCode = statusCode;
        }

        public string Message { get; set; }
        public int StatusCode { get; set; }
    }
}
