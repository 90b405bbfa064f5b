/*
 * Result wrapper whose Data is an ObservableCollection of ToursModel items, plus a success flag, a
 * message, a record count and a GetRecords flag.
 */
using System.Collections.ObjectModel;



namespace RenmeTo
{
    public class ListFavoriteToursResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }

        public bool IsEmailExists { get; set; }

        public ObservableCollection<ToursModel> Data { get; set; }

        public int RecordCount { get; set; }

        public bool GetRecords { get; set; }
    }
}
