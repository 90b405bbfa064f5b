namespace RenmeTo.Models.Agent
{
    /// <summary>
    /// One recorded room video of a tour, kept on the phone until the videos are merged.
    /// </summary>
    public class TypesOfRoomsModel
    {
        public TypesOfRoomsModel()
        {
        }

        /// <summary>
        /// Order of the clip in the tour; the first part of the local file name.
        /// </summary>
        public int VideoID { get; set; }
        public string PropertyRoomTypeID { get; set; }
        /// <summary>
        /// Room name shown in the list and written on the video.
        /// </summary>
        public string PropertyRoomType { get; set; }
        public string VideoLocalPath { get; set; }
        /// <summary>
        /// Clip length as shown in the room list.
        /// </summary>
        public string Duration { get; set; }
    }
}
