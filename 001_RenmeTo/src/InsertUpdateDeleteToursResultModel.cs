/*
 * Result wrapper whose Data is a single ToursModel, alongside a success flag, a message, a record
 * count and a GetRecords flag.
 */
namespace RenmeTo
{
    public class InsertUpdateDeleteToursResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public bool IsEmailExists { get; set; }
        public ToursModel Data { get; set; }
        public int RecordCount { get; set; }

        public bool GetRecords { get; set; }

        public object ThumbPath { get; set; }
    }
}
