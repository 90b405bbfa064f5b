using System.Collections.Generic;

namespace RenmeTo.Models.Common
{
    /// <summary>
    /// Video details from Vimeo; the files can be played once status is "available".
    /// </summary>
    public class VideoVimeoResponseModel
    {
        public string status { get; set; }
        public List<VimeoVideoFile> files { get; set; }
    }
}
