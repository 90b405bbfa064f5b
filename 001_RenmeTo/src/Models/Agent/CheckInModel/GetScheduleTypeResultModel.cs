using System.Collections.ObjectModel;

namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// Reply listing the schedule types in order: the first is taken as all day, the last as
    /// scheduled.
    /// </summary>
    public class GetScheduleTypeResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public ObservableCollection<GetScheduleTypeModel> Data { get; set; }
    }
}
