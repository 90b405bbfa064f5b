// Stand-in for the Xamarin.Forms.Maps library (not served by any registry here): only the members this app calls.
namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public enum PinType
    {
        Place
    }

    public enum MapType
    {
        Street,
        Satellite,
        Hybrid
    }

    // A marker on the map.
    public class Pin
    {
        public PinType Type { get; set; }

        public Position Position { get; set; }

        public string Label { get; set; }

        public string Address { get; set; }
    }

    // A map view; nothing draws it here.
    public class Map : View
    {
        public static readonly BindableProperty MapTypeProperty =
            BindableProperty.Create(nameof(MapType), typeof(MapType), typeof(Map), MapType.Street);

        public MapType MapType
        {
            get { return (MapType)GetValue(MapTypeProperty); }
            set { SetValue(MapTypeProperty, value); }
        }

        // Whether the phone's own position is marked.
        public bool IsShowingUser { get; set; }
    }
}
