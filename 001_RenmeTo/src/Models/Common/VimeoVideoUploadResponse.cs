namespace RenmeTo.Models.Common
{
    /// <summary>
    /// Vimeo upload request and answer: the request names the video and its size, the answer
    /// gives the upload link and the video's uri ("/videos/{id}").
    /// </summary>
    public class VimeoVideoUploadResponse
    {
        public string name { get; set; }
        public Upload upload { get; set; }
        public string uri { get; set; }
    }
}
