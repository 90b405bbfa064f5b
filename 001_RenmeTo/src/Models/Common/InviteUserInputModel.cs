namespace RenmeTo.Models.Common
{
    /// <summary>
    /// Request body inviting phone contacts by text; NumbersList is the numbers joined by commas.
    /// </summary>
    public class InviteUserInputModel
    {
        public InviteUserInputModel()
        {
        }

        public string NumbersList { get; set; }
        public string AgentId { get; set; }
        public string Message { get; set; }
    }
}
