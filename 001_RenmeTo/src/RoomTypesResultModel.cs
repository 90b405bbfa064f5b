using System.Collections.ObjectModel;

namespace RenmeTo
{
    /// <summary>
    /// Response wrapper carrying the room types, each with its ID and Name.
    /// </summary>
    public class RoomTypesResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public ObservableCollection<RoomType> Data { get; set; }
    }
}
