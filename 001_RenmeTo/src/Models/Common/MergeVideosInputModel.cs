namespace RenmeTo.Models.Common
{
    /// <summary>
    /// Request body of the server-side video merge. No caller sets any field yet.
    /// </summary>
    public class MergeVideosInputModel
    {
        public MergeVideosInputModel()
        {
        }
    }
}
