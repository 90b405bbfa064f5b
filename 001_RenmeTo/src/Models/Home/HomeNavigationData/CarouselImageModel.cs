namespace RenmeTo.Models.Home.HomeNavigationData
{
    /// <summary>
    /// One slide of the home screen carousel; ImageSource is the image's resource name.
    /// </summary>
    public class CarouselImageModel
    {
        public string ImageSource { get; set; }
    }
}
