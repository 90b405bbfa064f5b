// Stand-in for the DurianCode.PlacesSearchBar library (not served by any registry here): only the members this app calls.
using System;
using Xamarin.Forms;

namespace DurianCode.PlacesSearchBar
{
    // A SearchBar that looks up address predictions for its text and raises PlacesRetrieved.
    public class PlacesBar : SearchBar
    {
        public PlacesBar()
        {
            TextChanged += OnTextChanged;
        }

        public string ApiKey { get; set; }

        public PlaceType Type { get; set; } = PlaceType.Address;

        // Fewer characters than this start no lookup.
        public int MinimumSearchText { get; set; } = 2;

        public event EventHandler<AutoCompleteResult> PlacesRetrieved;

        async void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var text = e.NewTextValue;
            if (string.IsNullOrEmpty(text) || text.Length < MinimumSearchText)
                return;
            var result = await Places.GetPlaces(text, Type, ApiKey);
            // An answer for text the user has since changed is dropped; the newer one follows.
            if (text == Text)
                PlacesRetrieved?.Invoke(this, result);
        }
    }
}
