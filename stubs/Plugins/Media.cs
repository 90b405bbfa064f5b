// Stand-in for the Plugin.Media library (Xam.Plugin.Media, not served by any registry here): only the members this app calls.
using System.IO;

namespace Plugin.Media.Abstractions
{
    // A picture or video on the phone.
    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream()
        {
            return File.OpenRead(Path);
        }
    }

    // How the camera names the video it records.
    public class StoreVideoOptions
    {
        public string Name { get; set; }
    }
}

namespace Plugin.Media
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Plugin.Media.Abstractions;

    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }

    // The phone's photo picker and camera: they hand out the files of the DEVICE_MEDIA folder one
    // after another, in name order; with no folder, or when all are handed out, the user cancels (null).
    public class MediaImplementation
    {
        int next;
        string folderHandedOut;

        public Task<MediaFile> PickPhotoAsync()
        {
            return Task.FromResult(Next() is string file ? new MediaFile(file) : null);
        }

        // A recorded video is saved, as Android's camera saves it for the app, in the app's Movies
        // folder of the phone's storage (DEVICE_STORAGE, as stubs/Android reads it), under options.Name.
        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options)
        {
            var file = Next();
            if (file == null)
                return Task.FromResult<MediaFile>(null);
            var storage = Environment.GetEnvironmentVariable("DEVICE_STORAGE");
            if (string.IsNullOrWhiteSpace(storage))
                storage = Path.Combine(Path.GetTempPath(), "renmeto-device-storage");
            var movies = Path.Combine(Path.GetFullPath(storage), "Android/data/com.production.renmeto/files/Movies");
            Directory.CreateDirectory(movies);
            var path = Path.Combine(movies, options?.Name ?? "VID_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".mp4");
            File.Copy(file, path, true);
            return Task.FromResult(new MediaFile(path));
        }

        string Next()
        {
            var folder = Environment.GetEnvironmentVariable("DEVICE_MEDIA");
            if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder))
                return null;
            if (folder != folderHandedOut)
            {
                // Another folder is another phone's media: handed out from its first file.
                folderHandedOut = folder;
                next = 0;
            }
            var files = Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            return next < files.Length ? files[next++] : null;
        }
    }
}
