/*
 * Holds one coordinate as strings plus two latitude and longitude pairs as doubles, without price
 * or type filters.
 */
namespace RenmeTo
{
    public class ListNearByToursInputModel
    {
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public double FirstLatitude { get; set; }
        public double FirstLongitude { get; set; }
        public double SecondLatitude { get; set; }
        public double SecondLongitude { get; set; }
    }
}
