namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// One check-in schedule type: "ALL DAY" or "SCHEDULED".
    /// </summary>
    public class GetScheduleTypeModel
    {
        public string ScheduleType { get; set; }
    }
}
