using Xamarin.Forms.Maps;

namespace RenmeTo.Models.Common
{
    /// <summary>
    /// A map pin with the app's extra data: the user or tour it stands for, its image and, for
    /// tours, the short price text.
    /// </summary>
    public class CustomPin
    {
        public Pin Pin { get; set; }
        public string Id { get; set; }
        public string UserId { get; set; }
        public string Url { get; set; }
        public string PinImage { get; set; }
        public string Price { get; set; }
    }
}
