/*
 * Frame that takes its corner radius as a double and stores a border switch and a border width.
 */
using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// Frame with a border width and a corner radius in units; Radius is copied to CornerRadius.
    /// </summary>
    public class CustomFrame : Frame
    {
        public static readonly BindableProperty RadiusProperty =
            BindableProperty.Create(nameof(Radius), typeof(double), typeof(CustomFrame), 0d, propertyChanged: OnRadiusChanged);

        /// <summary>
        /// HasBorder and BorderWidth have no callback, so setting them only stores the value.
        /// </summary>
        public static readonly BindableProperty HasBorderProperty =
            BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(CustomFrame), false);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(CustomFrame), 1d);

        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        public bool HasBorder
        {
            get { return (bool)GetValue(HasBorderProperty); }
            set { SetValue(HasBorderProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        /// <summary>
        /// Turns the double into the float that CornerRadius needs, e.g. Radius 8.0 gives
        /// CornerRadius 8f. The callback runs only when Radius changes, so until it is set to
        /// something other than 0 the Frame keeps its own CornerRadius.
        /// </summary>
        static void OnRadiusChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((CustomFrame)bindable).CornerRadius = (float)(double)newvalue;
        }
    }
}
