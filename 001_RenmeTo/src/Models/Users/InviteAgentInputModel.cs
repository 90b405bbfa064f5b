namespace RenmeTo.Models.Users
{
    /// <summary>
    /// Request body in which a user invites their own agent by name, phone and email.
    /// </summary>
    public class InviteAgentInputModel
    {
        public InviteAgentInputModel()
        {
        }

        public string UserID { get; set; }
        public string FullName { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
    }
}
