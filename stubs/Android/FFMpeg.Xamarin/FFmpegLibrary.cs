// Stand-in for the FFMpeg.Xamarin library (FFmpeg for Xamarin.Android, not served by any registry here): only
// FFmpegLibrary.Run, which 002_RenmeToDroidHelpers calls. It runs Debian's ffmpeg, older option spellings translated.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace FFMpeg.Xamarin
{
    public static class FFmpegLibrary
    {
        /// <summary>
        /// Runs ffmpeg with the arguments of cmd, split as a shell splits a command line (the callers quote
        /// their filter graphs for that), and hands each line ffmpeg prints to logger. It completes when
        /// ffmpeg has finished; a failed run is written to the error output and not thrown, so callers
        /// see it only by the missing output file.
        /// </summary>
        public static async Task Run(Android.Content.Context context, string cmd, Action<string> logger)
        {
            // The ffmpeg the library ships names drawbox's filled thickness t=max; Debian's newer one calls it t=fill.
            cmd = Regex.Replace(cmd, @"(drawbox=[^;,\[]*?\bt=)max\b", "${1}fill");
            var args = Android.Runtime.Tools.SplitCommandLine(cmd);
            args.InsertRange(0, new[] { "-hide_banner", "-nostdin" });
            var lastLines = new Queue<string>();
            int exitCode = await Android.Runtime.Tools.RunAsync("ffmpeg", args, line =>
            {
                lock (lastLines)
                {
                    lastLines.Enqueue(line);
                    if (lastLines.Count > 8) lastLines.Dequeue();
                }
                logger?.Invoke(line);
            }).ConfigureAwait(false);
            if (exitCode != 0)
                Console.Error.WriteLine("ffmpeg " + cmd + "\nfailed (" + exitCode + "):\n  " + string.Join("\n  ", lastLines));
        }
    }
}
