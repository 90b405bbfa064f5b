/*
 * Result wrapper listing NotificationsModel items; Message is typed object here, so callers must
 * convert it themselves.
 */
using System.Collections.ObjectModel;

namespace RenmeTo
{
    public class NotificationsResultModel
    {
        public bool Result { get; set; }
        public object Message { get; set; }
        public ObservableCollection<NotificationsModel> Data { get; set; }
        public int RecordCount { get; set; }
        public bool GetRecords { get; set; }
    }
}
