/*
 * Holds query values for nearby tours: one coordinate as strings, two further latitude and
 * longitude pairs as doubles, and price limits and a property type ID as strings.
 */
namespace RenmeTo
{
    public class FilterNearByToursInputModel
    {
        public FilterNearByToursInputModel()
        {

        }
        
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public double FirstLatitude { get; set; }
        public double FirstLongitude { get; set; }
        public double SecondLatitude { get; set; }
        public double SecondLongitude { get; set; }

        public string MinPrice { get; set; }
        public string MaxPrice { get; set; }
        public string PropertyTypeID { get; set; }
    }
}
