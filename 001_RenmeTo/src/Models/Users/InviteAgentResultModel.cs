namespace RenmeTo.Models.Users
{
    /// <summary>
    /// Reply to an agent invitation; Message is shown when Result is false.
    /// </summary>
    public class InviteAgentResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
