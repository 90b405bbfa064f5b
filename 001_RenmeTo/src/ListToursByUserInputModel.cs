/*
 * Pairs a user ID string with an integer Mode; both start unset.
 */
namespace RenmeTo
{
    public class ListToursByUserInputModel
    {
        public ListToursByUserInputModel()
        {
        }

        public string UserID { get; set; }
        public int Mode { get; set; }
    }
}
