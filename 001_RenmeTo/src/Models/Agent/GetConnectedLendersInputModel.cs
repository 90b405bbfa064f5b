namespace RenmeTo.Models.Agent
{
    /// <summary>
    /// Request body listing the agents or lenders a user is connected to; UserTypeID is the wire
    /// user type (1 agent, 2 lender).
    /// </summary>
    public class GetConnectedLendersInputModel
    {
        public GetConnectedLendersInputModel()
        {
        }

        public string UserID { get; set; }
        public int UserTypeID { get; set; }
    }
}
