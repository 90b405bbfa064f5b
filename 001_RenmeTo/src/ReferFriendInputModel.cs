/*
 * Holds a referring email and user ID plus the friend's name and email.
 */
namespace RenmeTo
{
    public class ReferFriendInputModel
    {
        public string  ReferedEmail{get;set;}
        public string FriendsName { get; set; }
        public string FriendsEmail { get; set; }
        public string ReferedByUserId { get; set; }
    }
}
