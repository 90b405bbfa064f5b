using System.Collections.ObjectModel;

namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// Reply with the user's schedules twice over: Data for the saved-schedule list and
    /// ScheduleCheckInDetail for the days already used. Both are walked without a null check.
    /// </summary>
    public class GetScheduleCheckInResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public ObservableCollection<SelectedScheduleCheckInModel> Data { get; set; }
        public ObservableCollection<ScheduleDay> ScheduleCheckInDetail { get; set; }
    }
}
