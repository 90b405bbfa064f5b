namespace RenmeTo.Models.Common
{
    /// <summary>
    /// One playable file of a Vimeo video.
    /// </summary>
    public class VimeoVideoFile
    {
        public string link { get; set; }
    }
}
