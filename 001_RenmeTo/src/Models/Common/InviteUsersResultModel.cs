namespace RenmeTo.Models.Common
{
    /// <summary>
    /// Reply to a contacts invitation; only Result is read.
    /// </summary>
    public class InviteUsersResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
