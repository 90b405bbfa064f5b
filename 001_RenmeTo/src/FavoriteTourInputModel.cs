/*
 * Holds a user ID, a tour ID and an integer Mode, all set by the caller; the values Mode can take
 * are not defined here.
 */
namespace RenmeTo
{
    public class FavoriteTourInputModel
    {
        public FavoriteTourInputModel()
        {
        }

        public string UserID { get; set; }
        public string TourID { get; set; }
        public int Mode { get; set; }
    }
}
