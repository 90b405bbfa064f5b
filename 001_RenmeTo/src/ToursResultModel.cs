/*
 * Result wrapper whose Data lists ToursModel items, with a success flag, a message, an
 * email-exists flag, a record count, a GetRecords flag and an untyped ThumbPath.
 */
using System.Collections.ObjectModel;



namespace RenmeTo
{
    public class ToursResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }

        public bool IsEmailExists { get; set; }

        public ObservableCollection<ToursModel> Data { get; set; }


        public int RecordCount { get; set; }

        public bool GetRecords { get; set; }

        public object ThumbPath { get; set; }
    }
}
