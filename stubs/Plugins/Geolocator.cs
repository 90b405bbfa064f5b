// Stand-in for the Plugin.Geolocator library (Xam.Plugin.Geolocator, not served by any registry here): only the members this app calls.
using System;
using System.Globalization;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static GeolocatorImplementation Current { get; } = new GeolocatorImplementation();
    }

    // The phone's position is the setting DEVICE_LOCATION ("lat,lon"), default 40.7128,-74.0060.
    public class GeolocatorImplementation
    {
        // Metres; kept but not used.
        public double DesiredAccuracy { get; set; } = 100;

        // Location services are on; the device stand-in may turn them off.
        public bool IsGeolocationEnabled { get; set; } = true;

        // Null (no fix) when DEVICE_LOCATION can't be read.
        public Task<Position> GetPositionAsync(TimeSpan timeout)
        {
            var text = Environment.GetEnvironmentVariable("DEVICE_LOCATION");
            if (string.IsNullOrWhiteSpace(text))
                text = "40.7128,-74.0060";
            var parts = text.Split(',');
            if (parts.Length == 2
                && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                return Task.FromResult(new Position(lat, lon));
            return Task.FromResult<Position>(null);
        }
    }
}

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}
