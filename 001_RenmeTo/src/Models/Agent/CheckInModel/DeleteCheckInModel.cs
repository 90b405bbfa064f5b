namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// Request body deleting one of the user's schedules.
    /// </summary>
    public class DeleteCheckInModel
    {
        public int ScheduleCheckInId { get; set; }
        public string UserId { get; set; }
    }
}
