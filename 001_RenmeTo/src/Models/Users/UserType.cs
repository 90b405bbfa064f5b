namespace RenmeTo.Models.Users
{
    /// <summary>
    /// Wire user types, sent as UserTypeID: 1 agent, 2 lender, 3 any other user.
    /// </summary>
    public enum UserType
    {
        Agent = 1,
        Lender = 2,
        Other = 3
    }
}
