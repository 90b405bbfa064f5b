using FFImageLoading.Forms;
using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// CachedImage whose picture comes from ImgSource: a file name, a URL or an ImageSource, e.g.
    /// ImgSource="{Binding ImageFilePath}". Null or empty shows the ErrorPlaceholder.
    /// </summary>
    public class CustomFFImage : CachedImage
    {
        public static readonly BindableProperty ImgSourceProperty =
            BindableProperty.Create(nameof(ImgSource), typeof(ImageSource), typeof(CustomFFImage), null, propertyChanged: OnImgSourceChanged);

        public ImageSource ImgSource
        {
            get { return (ImageSource)GetValue(ImgSourceProperty); }
            set { SetValue(ImgSourceProperty, value); }
        }

        static void OnImgSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var image = (CustomFFImage)bindable;
            var source = (ImageSource)newvalue;
            if (source == null || source.IsEmpty || (source is FileImageSource file && string.IsNullOrEmpty(file.File)))
                image.Source = image.ErrorPlaceholder;
            else
                image.Source = source;
        }
    }
}
