namespace RenmeTo.Models.Users
{
    /// <summary>
    /// Same values as UserType; the lender connection screen uses this name.
    /// </summary>
    public enum UserTypeEnum
    {
        Agent = 1,
        Lender = 2,
        Other = 3
    }
}
