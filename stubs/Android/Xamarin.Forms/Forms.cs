// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android, not
// usable on net10.0): only Forms.Context, which 002_RenmeToDroidHelpers calls.
namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>The running app.</summary>
        public static Android.Content.Context Context { get; } = new Android.Content.Context();
    }
}
