// Stand-in for Android's TextView (Android.Widget): only the members 002_RenmeToDroidHelpers calls, which
// measure a line of text.
using Android.Graphics;

namespace Android.Widget
{
    public class TextView
    {
        public TextView(Android.Content.Context context)
        {
        }

        public Paint Paint { get; } = new Paint();

        /// <summary>Set in scaled points; read in pixels, as on Android.</summary>
        public float TextSize
        {
            get { return Paint.TextSize; }
            set { Paint.TextSize = value * Android.Content.Res.Resources.System.DisplayMetrics.ScaledDensity; }
        }

        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
            Paint.Typeface = tf;
        }
    }
}
