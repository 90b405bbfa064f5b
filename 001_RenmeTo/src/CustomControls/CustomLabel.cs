using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// The app's list label; everything it uses (Text, MaxLines, styles) is Label's own.
    /// </summary>
    public class CustomLabel : Label
    {
    }
}
