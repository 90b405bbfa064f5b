/*
 * Holds the email address and full name of one person to invite.
 */
namespace RenmeTo
{
    public class InviteAgentLendersInputModel
    {
        public InviteAgentLendersInputModel()
        {
        }

        public string Email { get; set; }
        public string FullName { get; set; }
    }
}
