using RenmeTo.Models.Agent;
using RenmeTo.Models.Common;
using System;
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

        /// <summary>
        /// Writes the tour's address, beds and baths and the room name, with the logo, on a copy of
        /// the room video; returns the copy's path.
        /// </summary>
        Task<string> AddWatermarkInVideos(TypesOfRoomsModel video, WatermarkModel detail);

        /// <summary>
        /// Joins the videos in order into one and deletes them; the callback gets the result with
        /// FileURL set, or null when the merge failed.
        /// </summary>
        void MergeVideos(ObservableCollection<TypesOfRoomsModel> VList, WatermarkModel detail, bool IsMergeBumperVideo, Action<MergeVideosResultModel> GetMergeVideoURL);

        /// <summary>
        /// Adds the agent's footer and the closing bumper to the MLS video; the callback gets the
        /// result with BrandedVideoFileURL set, or null when it failed.
        /// </summary>
        void CreateBrandedVideo(string MLSVideoURL, WatermarkModel detail, Action<MergeVideosResultModel> GetVideosURL);

        /// <summary>
        /// Saves the image under imageName in the videos folder; returns its path, or an empty
        /// string.
        /// </summary>
        string SaveImageInLocal(byte[] imageData, string imageName);
    }
}
