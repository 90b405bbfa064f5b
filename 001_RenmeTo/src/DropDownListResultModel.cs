/*
 * Models a result that carries lookup lists. DropDownListResultModel wraps a success flag, a
 * message and counters around a Data object, whose three ObservableCollections hold ID and Name
 * string pairs for property, room and status types.
 */
using System.Collections.ObjectModel;

namespace RenmeTo
{
    public class PropertyType
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }

    public class RoomType
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }

    public class StatusType
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Groups the three lookup lists; each collection stays null until assigned, because nothing
    /// here creates it.
    /// </summary>
    public class Data
    {
        public ObservableCollection<PropertyType> PropertyType { get; set; }
        public ObservableCollection<RoomType> RoomType { get; set; }

        public ObservableCollection<StatusType> StatusType { get; set; }
    }

    public class DropDownListResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }

        public bool IsEmailExists { get; set; }

        public Data Data { get; set; }


        public int RecordCount { get; set; }

        public bool GetRecords { get; set; }

        public object ThumbPath { get; set; }
    }
}
