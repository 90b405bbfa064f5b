using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// The phone's side of a tour's room videos, kept in its movies folder; each platform
    /// registers its own through DependencyService.
    /// </summary>
    public interface IMergeVideo
    {
        /// <summary>
        /// File names, not paths, of the tour's saved room videos.
        /// </summary>
        Task<string[]> GetAllLocalVideos(string TourID);

        /// <summary>
        /// The folder the saved videos and images are in, without a trailing "/".
        /// </summary>
        string GetDocumentRootPath();

        /// <summary>
        /// File name of the tour's saved featured image, or null.
        /// </summary>
        Task<string> GetSavedImageFromLocal(string TourID);

        void RemoveLocalVideos(ObservableCollection<string> VList);
    }
}
