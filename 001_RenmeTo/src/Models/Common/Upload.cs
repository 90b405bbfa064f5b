namespace RenmeTo.Models.Common
{
    /// <summary>
    /// Upload part of a Vimeo upload: approach "tus", the size in bytes and the link to send to.
    /// </summary>
    public class Upload
    {
        public string approach { get; set; }
        public int size { get; set; }
        public string upload_link { get; set; }
    }
}
