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

    // The phone's photo picker: it hands out the files of the DEVICE_MEDIA folder one after
    // another, in name order (from the first again when the folder changes); with no folder, or
    // when all are handed out, the user cancels (null).
    public class MediaImplementation
    {
        int next;
        string folderSeen;

        public Task<MediaFile> PickPhotoAsync()
        {
            var folder = Environment.GetEnvironmentVariable("DEVICE_MEDIA");
            if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder))
                return Task.FromResult<MediaFile>(null);
            if (folder != folderSeen)
            {
                folderSeen = folder;
                next = 0;
            }
            var files = Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            return Task.FromResult(next < files.Length ? new MediaFile(files[next++]) : null);
        }
    }
}
