namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// Request body asking for a user's check-in schedules.
    /// </summary>
    public class GetScheduleCheckInDetail
    {
        public string UserId { get; set; }
    }
}
