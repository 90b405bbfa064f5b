namespace RenmeTo.Models.Common
{
    /// <summary>
    /// One phone number of a contact; spaces are removed before it is sent.
    /// </summary>
    public class ContactNumberModel
    {
        public string Number { get; set; }
    }
}
