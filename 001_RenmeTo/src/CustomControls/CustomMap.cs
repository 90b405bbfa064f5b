using System;
using System.Collections.ObjectModel;
using System.Globalization;
using RenmeTo.Models.Common;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// Map of the app's CustomPins. Setting Location (or DistanceMiles) moves the map to show
    /// DistanceMiles around Location; the map then reports the corners of what it shows through
    /// VisibleRegionPositionChangedEvent. Tapping a pin sets SelectedPinId and then IsPinClicked.
    /// </summary>
    public class CustomMap : Map
    {
        /// <summary>
        /// Told the new visible region after every move of any map: First is the north-west corner,
        /// Second the south-east one, Latitude/Longitude the centre. One listener at a time.
        /// </summary>
        public static EventHandler<ListNearByToursInputModel> VisibleRegionPositionChangedEvent;

        public static readonly BindableProperty CustomPinsProperty =
            BindableProperty.Create(nameof(CustomPins), typeof(ObservableCollection<CustomPin>), typeof(CustomMap), null);

        public static readonly BindableProperty IsPinClickedProperty =
            BindableProperty.Create(nameof(IsPinClicked), typeof(bool), typeof(CustomMap), false);

        public static readonly BindableProperty SelectedPinIdProperty =
            BindableProperty.Create(nameof(SelectedPinId), typeof(string), typeof(CustomMap), null);

        public static readonly BindableProperty LocationProperty =
            BindableProperty.Create(nameof(Location), typeof(Position), typeof(CustomMap), default(Position), propertyChanged: OnRegionChanged);

        public static readonly BindableProperty DistanceMilesProperty =
            BindableProperty.Create(nameof(DistanceMiles), typeof(int), typeof(CustomMap), 0, propertyChanged: OnRegionChanged);

        /// <summary>
        /// Whether pins are drawn with the user's picture (CustomPin.PinImage) rather than a price.
        /// </summary>
        public static readonly BindableProperty IsUserImagePinProperty =
            BindableProperty.Create(nameof(IsUserImagePin), typeof(bool), typeof(CustomMap), false);

        bool moving;

        public ObservableCollection<CustomPin> CustomPins
        {
            get { return (ObservableCollection<CustomPin>)GetValue(CustomPinsProperty); }
            set { SetValue(CustomPinsProperty, value); }
        }

        public bool IsPinClicked
        {
            get { return (bool)GetValue(IsPinClickedProperty); }
            set { SetValue(IsPinClickedProperty, value); }
        }

        public string SelectedPinId
        {
            get { return (string)GetValue(SelectedPinIdProperty); }
            set { SetValue(SelectedPinIdProperty, value); }
        }

        /// <summary>
        /// Centre of the map; (0,0) means no location yet and leaves the map where it is.
        /// </summary>
        public Position Location
        {
            get { return (Position)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }

        /// <summary>
        /// Radius in miles shown around Location.
        /// </summary>
        public int DistanceMiles
        {
            get { return (int)GetValue(DistanceMilesProperty); }
            set { SetValue(DistanceMilesProperty, value); }
        }

        public bool IsUserImagePin
        {
            get { return (bool)GetValue(IsUserImagePinProperty); }
            set { SetValue(IsUserImagePinProperty, value); }
        }

        /// <summary>
        /// What a tap on the pin with this Id does: SelectedPinId first, since the view model reads
        /// it as soon as IsPinClicked turns true.
        /// </summary>
        public void ClickPin(string pinId)
        {
            IsPinClicked = false;
            SelectedPinId = pinId;
            IsPinClicked = true;
        }

        static void OnRegionChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((CustomMap)bindable).MoveToLocation();
        }

        /// <summary>
        /// The region is reported after the current work, as a map does once it has moved, so a
        /// page that sets its listener on appearing hears it, and a Location and a DistanceMiles
        /// set together give a single report.
        /// </summary>
        void MoveToLocation()
        {
            if (moving || (Location.Latitude == 0 && Location.Longitude == 0))
                return;
            moving = true;
            Device.BeginInvokeOnMainThread(() =>
            {
                moving = false;
                ReportVisibleRegion();
            });
        }

        void ReportVisibleRegion()
        {
            var centre = Location;
            if (centre.Latitude == 0 && centre.Longitude == 0)
                return;
            // A mile is 1/69 of a degree of latitude; degrees of longitude shrink with cos(latitude).
            double latitudeDegrees = DistanceMiles / 69.0;
            double longitudeDegrees = DistanceMiles / (69.0 * Math.Max(Math.Cos(centre.Latitude * Math.PI / 180), 0.01));
            var region = new ListNearByToursInputModel
            {
                Latitude = centre.Latitude.ToString(CultureInfo.InvariantCulture),
                Longitude = centre.Longitude.ToString(CultureInfo.InvariantCulture),
                FirstLatitude = Math.Min(centre.Latitude + latitudeDegrees, 90),
                FirstLongitude = Math.Max(centre.Longitude - longitudeDegrees, -180),
                SecondLatitude = Math.Max(centre.Latitude - latitudeDegrees, -90),
                SecondLongitude = Math.Min(centre.Longitude + longitudeDegrees, 180)
            };
            VisibleRegionPositionChangedEvent?.Invoke(this, region);
        }
    }
}
