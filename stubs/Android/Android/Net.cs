// Stand-in for Android's android.net.Uri (Android.Net): only FromFile, which 002_RenmeToDroidHelpers calls.
namespace Android.Net
{
    public class Uri
    {
        Uri(string path)
        {
            Path = path;
        }

        internal string Path { get; }

        public static Uri FromFile(Java.IO.File file) => new Uri(file.CanonicalPath);
    }
}
