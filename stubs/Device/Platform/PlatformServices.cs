// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// Adapted from shared/reference/headless-forms.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>Device.PlatformServices for a process with no native platform.</summary>
    public sealed class HeadlessPlatformServices : IPlatformServices
    {
        readonly MainLoop _loop;
        readonly string _runtimePlatform;

        public HeadlessPlatformServices(MainLoop loop, string runtimePlatform, string storageDirectory)
        {
            _loop = loop;
            _runtimePlatform = runtimePlatform;
            Storage = new DirectoryIsolatedStorage(storageDirectory);
        }

        public DirectoryIsolatedStorage Storage { get; }
        public List<Uri> OpenedUris { get; } = new List<Uri>();
        public bool QuitRequested { get; private set; }
        /// <summary>Serves UriImageSource / Device.GetStreamAsync; null answers "not found" (no network here).</summary>
        public Func<Uri, Stream> StreamProvider { get; set; }
        /// <summary>Measures a view that has no renderer; default is a crude text-length estimate.</summary>
        public Func<VisualElement, double, double, SizeRequest> Measure { get; set; } = DefaultMeasure;

        public bool IsInvokeRequired => !_loop.IsMainThread;
        public string RuntimePlatform => _runtimePlatform;
        /// <summary>
        /// The theme stays Light unless something sets it. On the phone, Xamarin.Forms reports the
        /// device's own light or dark setting.
        /// </summary>
        public OSAppTheme RequestedTheme { get; set; } = OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _loop.Post(action);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => _loop.StartTimer(interval, callback);
        public Ticker CreateTicker() => new LoopTicker(_loop);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Hex(SHA256.HashData(Encoding.UTF8.GetBytes(input)));
        public string GetMD5Hash(string input) => Hex(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        static string Hex(byte[] bytes) => Convert.ToHexString(bytes).ToLowerInvariant();

        /// <summary>
        /// Every name gives Color.Default in this stub, whatever it is. The platform
        /// implementations look the name up among the phone's system colours and return that
        /// colour.
        /// </summary>
        public Color GetNamedColor(string name)
        {
            // Only platform-specific names (e.g. "systemBlueColor") reach here; Color.X names are static fields.
            return Color.Default;
        }

        // Android's sp values for Xamarin.Forms NamedSize (enough for layout-free assertions).
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Default: return 14;
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            => Measure(view, widthConstraint, heightConstraint);

        /// <summary>
        /// A native renderer measures the real control, but here the size is estimated from the
        /// text. Width is the character count times the font size times 0.55, counting 4 characters
        /// when there is no text. Height is the font size times 1.4. A Label "Hello" at font size
        /// 14 gives 38.5 by 19.6. A finite width constraint caps the width, and the minimum size
        /// caps it again at 40.
        /// </summary>
        static SizeRequest DefaultMeasure(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? (view as Editor)?.Text;
            double font = (view as Label)?.FontSize ?? (view as Button)?.FontSize ?? (view as Entry)?.FontSize ?? 14;
            double w = Math.Max(1, (text?.Length ?? 4) * font * 0.55), h = font * 1.4;
            if (!double.IsInfinity(widthConstraint)) w = Math.Min(w, widthConstraint);
            return new SizeRequest(new Size(w, h), new Size(Math.Min(w, 40), h));
        }

        /// <summary>
        /// No request is made. The task is already complete and holds StreamProvider's stream, or
        /// null when none is set. The platform services fetch the URI over HTTP.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            => Task.FromResult(StreamProvider?.Invoke(uri));

        public IIsolatedStorageFile GetUserStoreForApplication() => Storage;

        /// <summary>Prints what the phone would open (a web page, a mail) as one line on Console.Out.</summary>
        public void OpenUriAction(Uri uri)
        {
            OpenedUris.Add(uri);
            Console.Out.WriteLine("> open " + uri.OriginalString);
        }
        public void QuitApplication() => QuitRequested = true;
    }

    /// <summary>Animation ticker driven by the main loop (~60 fps while animations run).</summary>
    sealed class LoopTicker : Ticker
    {
        readonly MainLoop _loop;
        bool _enabled;
        public LoopTicker(MainLoop loop) { _loop = loop; }

        protected override void EnableTimer()
        {
            if (_enabled) return;
            _enabled = true;
            _loop.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (!_enabled) return false;
                SendSignals();
                return _enabled;
            });
        }

        protected override void DisableTimer() => _enabled = false;
    }

    public sealed class HeadlessDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    /// <summary>Application ctor asks DependencyService for this; Device.Styles keys must resolve.</summary>
    public sealed class HeadlessSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var d = new ResourceDictionary();
            d[Device.Styles.TitleStyleKey] = Style(24);
            d[Device.Styles.SubtitleStyleKey] = Style(16);
            d[Device.Styles.BodyStyleKey] = Style(14);
            d[Device.Styles.CaptionStyleKey] = Style(12);
            d[Device.Styles.ListItemTextStyleKey] = Style(16);
            d[Device.Styles.ListItemDetailTextStyleKey] = Style(14);
            return d;
        }

        static Style Style(double size) => new Style(typeof(Label))
        {
            Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } }
        };
    }

    /// <summary>Application.Properties persistence, kept in memory (Saved counts SavePropertiesAsync calls).</summary>
    public sealed class InMemoryDeserializer : IDeserializer
    {
        public Dictionary<string, object> Stored { get; } = new Dictionary<string, object>();
        public int Saved { get; private set; }

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            => Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>(Stored));

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Stored.Clear();
            foreach (var kv in properties) Stored[kv.Key] = kv.Value;
            Saved++;
            return Task.CompletedTask;
        }
    }

    /// <summary>IIsolatedStorageFile over a plain directory.</summary>
    public sealed class DirectoryIsolatedStorage : IIsolatedStorageFile
    {
        public DirectoryIsolatedStorage(string root) { Root = root; Directory.CreateDirectory(root); }
        public string Root { get; }
        string P(string path) => Path.Combine(Root, path);

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(P(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(P(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(P(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(P(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
            => Task.FromResult<Stream>(new FileStream(P(path), mode, access));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            => Task.FromResult<Stream>(new FileStream(P(path), mode, access, share));
    }
}
