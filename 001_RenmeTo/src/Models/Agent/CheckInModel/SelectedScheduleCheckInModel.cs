namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// One check-in schedule: sent to save it (IsSchedule false means all day) and shown in the
    /// saved-schedule list, where the lbl...Enabled flags show its days.
    /// </summary>
    public class SelectedScheduleCheckInModel
    {
        public SelectedScheduleCheckInModel()
        {
        }

        public int ScheduleCheckInId { get; set; }
        public string UserId { get; set; }
        public bool IsSchedule { get; set; }
        /// <summary>
        /// Day numbers joined by commas, 1 Sunday to 7 Saturday, for example "1,3,7".
        /// </summary>
        public string DayIds { get; set; }
        /// <summary>
        /// "HH:mm:ss".
        /// </summary>
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public string DisplayFromTime { get; set; }
        public string DisplayToTime { get; set; }

        // Client-only: which day labels the list row shows.
        public bool lblSunEnabled { get; set; }
        public bool lblMonEnabled { get; set; }
        public bool lblTuEnabled { get; set; }
        public bool lblWedEnabled { get; set; }
        public bool lblThuEnabled { get; set; }
        public bool lblFriEnabled { get; set; }
        public bool lblSatEnabled { get; set; }
    }
}
