/*
 * Pairs a user ID with a referral code string; both start null.
 */
namespace RenmeTo
{
    public class VerifyReferFriendInputModel
    {
        public VerifyReferFriendInputModel()
        {
        }

        public string UserID { get; set; }
        public string ReferralCode { get; set; }
    }
}
