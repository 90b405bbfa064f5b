namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// Reply to saving a schedule; Data is the new schedule's ScheduleCheckInId.
    /// </summary>
    public class CheckInResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public int Data { get; set; }
    }
}
