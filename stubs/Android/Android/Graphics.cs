// Stand-in for Android's Rect, Paint, Typeface, Bitmap and BitmapFactory (Android.Graphics): only the members
// 002_RenmeToDroidHelpers calls. Text is measured with the font's own advance widths; pictures are decoded
// and written by Debian's ffmpeg.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Graphics
{
    public class Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect()
        {
        }

        public int Width() => Right - Left;
    }

    public enum TypefaceStyle
    {
        Normal = 0,
    }

    public class Typeface
    {
        static readonly Dictionary<string, Typeface> loaded = new Dictionary<string, Typeface>();

        Typeface(byte[] font)
        {
            Metrics = new Android.Runtime.FontMetrics(font);
        }

        internal Android.Runtime.FontMetrics Metrics { get; }

        /// <summary>The phone's default font, a Debian sans-serif.</summary>
        internal static Typeface Default => Load(Android.Runtime.Tools.SystemFontPath(), () => System.IO.File.ReadAllBytes(Android.Runtime.Tools.SystemFontPath()));

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            return Load("asset:" + path, () =>
            {
                using (var stream = mgr.Open(path))
                using (var bytes = new MemoryStream())
                {
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            });
        }

        static Typeface Load(string key, Func<byte[]> read)
        {
            lock (loaded)
            {
                if (!loaded.TryGetValue(key, out var typeface))
                    loaded[key] = typeface = new Typeface(read());
                return typeface;
            }
        }
    }

    public class Paint
    {
        internal float TextSize { get; set; }

        internal Typeface Typeface { get; set; }

        /// <summary>
        /// The box of text[start..end) drawn at (0, 0) on its baseline: from 0 to its advance width, and
        /// from the font's ascent above the baseline to its descent below.
        /// </summary>
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            var metrics = (Typeface ?? Typeface.Default).Metrics;
            var part = text.Substring(start, end - start);
            bounds.Left = 0;
            bounds.Right = part.Length == 0 ? 0 : (int)Math.Ceiling(metrics.Width(part, TextSize));
            bounds.Top = part.Length == 0 ? 0 : -(int)Math.Ceiling(metrics.Ascent(TextSize));
            bounds.Bottom = part.Length == 0 ? 0 : (int)Math.Ceiling(metrics.Descent(TextSize));
        }
    }

    /// <summary>A decoded picture, kept as PNG.</summary>
    public class Bitmap
    {
        readonly byte[] png;

        internal Bitmap(byte[] png)
        {
            this.png = png;
        }

        public sealed class CompressFormat
        {
            CompressFormat()
            {
            }

            public static CompressFormat Png { get; } = new CompressFormat();
        }

        /// <summary>Writes the picture to stream in the format (PNG: quality is ignored, as on Android).</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format != CompressFormat.Png) throw new NotSupportedException("only PNG is written here");
            stream.Write(png, 0, png.Length);
            return true;
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Decodes a picture (PNG, JPEG, …) with ffmpeg; null when the bytes are not one.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var input = Path.GetTempFileName();
            var output = input + ".png";
            try
            {
                using (var file = System.IO.File.Create(input))
                    file.Write(data, offset, length);
                var done = Android.Runtime.Tools.Run("ffmpeg", "-v", "error", "-nostdin", "-y", "-i", input, "-frames:v", "1", "-f", "image2", "-c:v", "png", output);
                return done != null && System.IO.File.Exists(output) ? new Bitmap(System.IO.File.ReadAllBytes(output)) : null;
            }
            finally
            {
                System.IO.File.Delete(input);
                System.IO.File.Delete(output);
            }
        }
    }
}
