/*
 * Makes media with ffmpeg, one still and two 2 s clips, and points the phone's picker and storage
 * at fresh temporary folders through DEVICE_MEDIA and DEVICE_STORAGE. A seeded agent made a member
 * builds a tour with two filmed rooms; the video the preview popup plays is downloaded, compared
 * byte for byte with the branded file the app left in storage, and measured with ffprobe. A second
 * run with the agent's picture damaged on the server must report the failure. The finally clears
 * both variables so later tests see no media or storage.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using RenmeTo.Popup;
using Xamarin.Forms;
using Xunit;

namespace RenmeTo.Tests
{
    public class TourVideoTests
    {
        [Fact]
        public void AgentFilmsTwoRoomsAndMyToursPlaysTheBrandedTourVideo()
        {
            var media = Folder();
            // testsrc2 gives the second clip different pictures from the first, so the two rooms
            // are not the same video.
            Ffmpeg($"-f lavfi -i testsrc=size=640x360 -frames:v 1 {media}/1.jpg");
            Ffmpeg($"-f lavfi -i testsrc=duration=2:size=640x360:rate=25 -pix_fmt yuv420p {media}/2.mp4");
            Ffmpeg($"-f lavfi -i testsrc2=duration=2:size=640x360:rate=25 -pix_fmt yuv420p {media}/3.mp4");
            var storage = Folder();
            Environment.SetEnvironmentVariable("DEVICE_MEDIA", media);
            Environment.SetEnvironmentVariable("DEVICE_STORAGE", storage);
            try
            {
                PhoneFixture.NewPhone();
                PhoneFixture.Subscribe("a@mail.example");
                // Kept in a constant because the second run repeats it without signing in again.
                const string newTour = "tap 5\ntype 6 Sam Seller\ntap 10\n" +
                    "pick 6 House\npick 9 Branded\ntype 11 12\ntype 13 Main St\ntype 16 1 Centre Street, New York, NY 10007\n" +
                    "type 26 3\ntype 28 2\ntap 31\n" +
                    // featured image, the hidden room picker, Kitchen, add another, Bedroom, popup DONE, FINISH TOUR
                    "tap 4\ntap 7\npick 8 Kitchen\ntap 22\npick 8 Bedroom\ntap 29\ntap 18\n";
                var screens = PhoneFixture.Run(
                    PhoneFixture.SignIn("a@mail.example", "YOUR_PASSWORD") + newTour +
                    // DONE uploads and saves the tour; My tours lists it first, its image plays its video
                    "tap 11\ntap 10");

                Assert.Contains("== AddTourMediaNextScreen", screens);
                Assert.Contains("== MyToursScreen", screens);
                // The new tour shares the link of its uploaded video.
                var saved = PhoneFixture.Server.Store.Tours.Single(t => t.SellerName == "Sam Seller");
                // The shared link must carry the video id the server saved on the tour.
                Assert.Contains($"| URL :  | https://vimeo.com/{saved.BrandedVideo} |", screens);
                // The preview is the view model of the top page left after the run; as gives null,
                // failing NotNull, if another page is on top.
                var preview = Application.Current.MainPage.Navigation.NavigationStack.Last().BindingContext as PreviewVideoPopupViewModel;
                Assert.NotNull(preview);

                var played = Path.Combine(storage, "played.mp4");
                using (var download = new HttpClient().Send(new HttpRequestMessage(HttpMethod.Get, preview.VideoUrl)))
                using (var file = File.Create(played))
                    download.Content.ReadAsStream().CopyTo(file);
                var branded = Path.Combine(storage, "Android/data/com.production.renmeto/files/Movies/BrandedVideoWithBumper.mp4");
                Assert.Equal(File.ReadAllBytes(branded), File.ReadAllBytes(played));
                // two 2 s rooms and the 2 s bumper
                Assert.Equal(6.0, Duration(played), 1);

                // The agent's picture on the server is damaged, so the branding fails and the phone says so.
                File.WriteAllText(Path.Combine(PhoneFixture.Server.Store.UploadDir, "seed-user-1001.png"), "not a picture");
                // The second run gets its own folder holding copies of the same media files.
                var again = Folder();
                foreach (var file in Directory.GetFiles(media)) File.Copy(file, Path.Combine(again, Path.GetFileName(file)));
                Environment.SetEnvironmentVariable("DEVICE_MEDIA", again);
                // No sign-in here: the session saved by the first run is still on the phone.
                var failed = PhoneFixture.Run(newTour);
                Assert.Contains("FAILED TO CREATE TOUR VIDEO.", PhoneFixture.LastScreen(failed));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_MEDIA", null);
                Environment.SetEnvironmentVariable("DEVICE_STORAGE", null);
            }
        }

        static string Folder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "renmeto-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        static string Tool(string program, string args)
        {
            // Both streams are read to the end before waiting, and a non-zero exit code fails the
            // test.
            using var p = Process.Start(new ProcessStartInfo(program, args) { RedirectStandardOutput = true, RedirectStandardError = true });
            var output = p.StandardOutput.ReadToEnd();
            p.StandardError.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            return output;
        }

        /// <summary>
        /// -y overwrites a file already there, and -loglevel error keeps ffmpeg quiet except for
        /// errors.
        /// </summary>
        static void Ffmpeg(string args) => Tool("ffmpeg", "-loglevel error -y " + args);

        /// <summary>
        /// ffprobe prints the bare duration in seconds with a decimal point; the invariant culture
        /// reads it the same under any phone culture, and double.Parse accepts the trailing
        /// newline.
        /// </summary>
        static double Duration(string video) =>
            double.Parse(Tool("ffprobe", $"-v error -show_entries format=duration -of csv=p=0 {video}"), CultureInfo.InvariantCulture);
    }
}
