/*
 * Response shape that AppointmentsService deserializes from JSON: a result flag, a message, and
 * the appointments as an ObservableCollection, which stays null if the reply has no Data.
 */
using System.Collections.ObjectModel;

namespace RenmeTo
{
    public class AppointmentsResultModel
    {
        public AppointmentsResultModel()
        {
        }
        public bool Result { get; set; }
        public string Message { get; set; }
        public bool IsEmailExists { get; set; }
        public ObservableCollection<AppointmentModel> Data { get; set; }
        public int RecordCount { get; set; }
        public bool GetRecords { get; set; }
    }
}
