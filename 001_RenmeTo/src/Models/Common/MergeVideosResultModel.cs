namespace RenmeTo.Models.Common
{
    /// <summary>
    /// What the phone's video merge hands back: the merged video's path and, for a branded video,
    /// the branded file's path. The ...ByteArray members hold the same path text, not bytes.
    /// </summary>
    public class MergeVideosResultModel
    {
        public string FileURL { get; set; }
        public string fileByteArray { get; set; }
        public string BrandedVideoFileURL { get; set; }
        public string BrandedVideoFileByteArray { get; set; }
    }
}
