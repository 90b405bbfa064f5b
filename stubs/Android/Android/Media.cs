// Stand-in for Android's MediaMetadataRetriever and MetadataKey (Android.Media): only the members
// 002_RenmeToDroidHelpers calls. Debian's ffprobe reads the video.
using System;
using System.Globalization;
using System.Text.Json;

namespace Android.Media
{
    public enum MetadataKey
    {
        VideoWidth = 18,
        VideoHeight = 19,
        VideoRotation = 24,
    }

    public class MediaMetadataRetriever
    {
        JsonElement stream;
        bool hasVideo;

        public MediaMetadataRetriever()
        {
        }

        /// <summary>Reads the first video stream of the file; throws when it is not a media file.</summary>
        public void SetDataSource(string path)
        {
            var json = Android.Runtime.Tools.Run("ffprobe", "-v", "error", "-select_streams", "v:0",
                "-show_entries", "stream=width,height:stream_tags=rotate:stream_side_data=rotation", "-of", "json", path);
            if (json == null)
                throw new ArgumentException("setDataSource failed: " + path);
            var streams = JsonDocument.Parse(json).RootElement.GetProperty("streams");
            hasVideo = streams.GetArrayLength() > 0;
            if (hasVideo) stream = streams[0].Clone();
        }

        public void SetDataSource(Android.Content.Context context, Android.Net.Uri uri) => SetDataSource(uri.Path);

        /// <summary>
        /// Width and height as stored (before rotation); rotation in degrees clockwise, 0, 90, 180 or 270.
        /// Null when the file has no video.
        /// </summary>
        public string ExtractMetadata(MetadataKey key)
        {
            if (!hasVideo) return null;
            switch (key)
            {
                case MetadataKey.VideoWidth: return stream.GetProperty("width").GetInt32().ToString(CultureInfo.InvariantCulture);
                case MetadataKey.VideoHeight: return stream.GetProperty("height").GetInt32().ToString(CultureInfo.InvariantCulture);
                case MetadataKey.VideoRotation:
                    double rotation = 0;
                    if (stream.TryGetProperty("tags", out var tags) && tags.TryGetProperty("rotate", out var rotate))
                        rotation = double.Parse(rotate.GetString(), CultureInfo.InvariantCulture);
                    else if (stream.TryGetProperty("side_data_list", out var sideData))
                        foreach (var item in sideData.EnumerateArray())
                            if (item.TryGetProperty("rotation", out var value))
                                rotation = -value.GetDouble(); // the display matrix turns the other way
                    int degrees = ((int)Math.Round(rotation) % 360 + 360) % 360;
                    return degrees.ToString(CultureInfo.InvariantCulture);
            }
            return null;
        }

        public void Release()
        {
        }
    }
}
