namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// The days and times of one schedule; ScheduleCheckInId is 0 until the schedule is saved.
    /// </summary>
    public class ScheduleDay
    {
        public ScheduleDay()
        {
        }

        public int ScheduleCheckInId { get; set; }
        /// <summary>
        /// Day numbers joined by commas, 1 Sunday to 7 Saturday.
        /// </summary>
        public string DayIds { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
    }
}
