namespace RenmeTo.Models.Agent
{
    /// <summary>
    /// Request body connecting (Mode 1) or disconnecting (Mode 2) the user and an agent or lender.
    /// </summary>
    public class ConnectLenderInputModel
    {
        public ConnectLenderInputModel()
        {
        }

        public string UserID { get; set; }
        /// <summary>
        /// The other user's id. Callers set it either as the id string or as an int, so it goes
        /// out as "12" or 12.
        /// </summary>
        public object AgentOrLenderID { get; set; }
        public int Mode { get; set; }
    }
}
