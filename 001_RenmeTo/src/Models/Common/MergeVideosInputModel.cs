namespace RenmeTo.Models.Common
{
    /// <summary>
    /// Request body of the server-side video merge; it has no fields.
    /// </summary>
    public class MergeVideosInputModel
    {
        public MergeVideosInputModel()
        {
        }
    }
}
