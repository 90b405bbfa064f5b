namespace RenmeTo.Models.Agent.CheckInModel
{
    /// <summary>
    /// Reply to a schedule delete; Message is shown when Result is false.
    /// </summary>
    public class DeleteCheckInResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
