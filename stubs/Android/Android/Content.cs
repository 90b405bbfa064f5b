// Stand-in for Android's Context, AssetManager, Resources and DisplayMetrics (Android.Content,
// Android.Content.Res, Android.Util): only the members 002_RenmeToDroidHelpers calls.
using System.IO;

namespace Android.Content
{
    /// <summary>The app on the phone: its bundled assets.</summary>
    public class Context
    {
        internal Context()
        {
        }

        public Res.AssetManager Assets { get; } = new Res.AssetManager();

        public Context ApplicationContext => this;
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// The app's bundled assets: the files of the assets folder beside this library. The app's font
    /// files (.otf, .ttf) are not there: they open as the phone's sans-serif font, a Debian one.
    /// </summary>
    public class AssetManager
    {
        internal AssetManager()
        {
        }

        public Stream Open(string fileName)
        {
            var folder = Path.Combine(Path.GetDirectoryName(typeof(AssetManager).Assembly.Location), "assets");
            var path = Path.Combine(folder, fileName);
            if (!System.IO.File.Exists(path))
            {
                var extension = Path.GetExtension(fileName).ToLowerInvariant();
                if (extension != ".otf" && extension != ".ttf")
                    throw new FileNotFoundException("no asset " + fileName, path);
                path = Android.Runtime.Tools.SystemFontPath();
            }
            return System.IO.File.OpenRead(path);
        }
    }

    public class Resources
    {
        /// <summary>The phone's screen: 3 pixels to a scaled point (an xxhdpi phone at the normal font size).</summary>
        public static Resources System { get; } = new Resources();

        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics { ScaledDensity = 3f };
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public float ScaledDensity { get; set; }
    }
}
