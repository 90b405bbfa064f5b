/*
 * Holds only the integer NotificationID of a notification to delete.
 */
namespace RenmeTo
{
    public class DeleteNotificationsInputModel
    {
        public DeleteNotificationsInputModel()
        {
        }

        public int NotificationID { get; set; }
    }
}
