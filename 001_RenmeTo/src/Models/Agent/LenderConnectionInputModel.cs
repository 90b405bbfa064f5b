namespace RenmeTo.Models.Agent
{
    /// <summary>
    /// Request body looking up one agent or lender by name and email; UserTypeID is the wire user
    /// type looked for.
    /// </summary>
    public class LenderConnectionInputModel
    {
        public LenderConnectionInputModel()
        {
        }

        public string FullName { get; set; }
        public string Email { get; set; }
        public int UserTypeID { get; set; }
        public string UserID { get; set; }
    }
}
