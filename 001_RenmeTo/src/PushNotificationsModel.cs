/*
 * PushNotificationsModel nests an Aps object holding alert text, a badge count, a sound, a name,
 * an integer type and a tour ID.
 */
namespace RenmeTo
{
    public class Aps
    {
        public string alert { get; set; }
        public int badge { get; set; }
        public string sound { get; set; }

        public string Name { get; set; }
        public int type { get; set; }

        public string TourId { get; set; }
    }

    public class PushNotificationsModel
    {
        public PushNotificationsModel()
        {
        }

        public Aps aps { get; set; }
    }
}
