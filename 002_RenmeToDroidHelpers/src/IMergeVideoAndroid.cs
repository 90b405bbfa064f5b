/*
 * Produces edited tour videos on Android by building FFmpeg command lines and running them through
 * the Xamarin FFmpeg wrapper, with every input and output kept in one Movies folder under external
 * storage. Fonts and images from the app's assets are copied into that folder by CreateSampleFile
 * before a command names them. Label font sizes and widths come from measuring strings with an
 * Android TextView. The branded flow chains callbacks: AddFooterWatermarkInVideos writes
 * BrandedVideo.mp4, AddBumperInVideo turns its first two seconds into a bumper clip, and
 * MergeVideos concatenates both through Merge. The remaining methods list, save and delete files
 * in the same folder, matched by tour ID.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Agent;
using RenmeTo.Models.Common;
using Android.Graphics;
using Android.Media;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Typeface = Android.Graphics.Typeface;

namespace RenmeTo.Droid.Helpers
{
    /// <summary>
    /// Implements IMergeVideo. It holds no state besides the two fields below, and each method
    /// rebuilds the folder path from external storage on every call.
    /// </summary>
    public class IMergeVideoAndroid : IMergeVideo
    {
        /// <summary>
        /// Used in two ways: as the asset name that Typeface.CreateFromAsset loads for measuring
        /// text, and as the file name copied into the Movies folder for FFmpeg's fontfile option.
        /// The asset and its copy must therefore share this name.
        /// </summary>
        string textFont = "Montserrat-Regular.otf";
        /// <summary>
        /// Side of the square that the footer avatar and logo are scaled to. The footer box and
        /// text position are derived from it: with 80, the box starts at ih-260 and is 105 high,
        /// and the name text sits at x=120.
        /// </summary>
        int userImageSize = 80;

        /// <summary>
        /// Overlays a centred logo and a three-line label box (address, bed/bath counts, room type)
        /// on one room video. It writes &lt;VideoID&gt;_EditedTourVideo.mp4 and returns that path
        /// once FFmpeg finishes, without checking that the file was produced.
        /// </summary>
        public async Task<string> AddWatermarkInVideos(TypesOfRoomsModel video, WatermarkModel detail)
        {
            string androidRootPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string fullMoviesPath = androidRootPath + "/Android/data/com.production.renmeto/files/Movies/";
            string watermarkFile = fullMoviesPath + "Logo_Watermark.png";
            string textFontPath = fullMoviesPath + textFont;
            string RotationOutputFilePath = fullMoviesPath + "RotationMarkVideo.mp4";

            // Assets are copied only when the file is missing, so an earlier copy is reused as it
            // stands.
            var imageresfile = new Java.IO.File(watermarkFile);
            if (!imageresfile.Exists())
            {
                CreateSampleFile("Logo_Watermark.png", watermarkFile);
            }

            var fontfile = new Java.IO.File(textFontPath);
            if (!fontfile.Exists())
            {
                CreateSampleFile(textFont, textFontPath);
            }

            // The rotation tag is read from the source file's metadata. If the tag is empty or
            // whitespace, w stays 0. A non-numeric tag makes int.Parse throw.
            var file = new Java.IO.File(video.VideoLocalPath);
            MediaMetadataRetriever media = new MediaMetadataRetriever();
            media.SetDataSource(file.CanonicalPath);

            string r = media.ExtractMetadata(MetadataKey.VideoRotation);
            int w = 0;
            if (!string.IsNullOrWhiteSpace(r))
            {
                w = int.Parse(r);
            }

            string cmd1 = "-i " + video.VideoLocalPath;
            // Maps the rotation to transpose filters: 270 rotates counterclockwise once, 180
            // rotates counterclockwise twice, and 90 uses transpose=1 (clockwise). Any other value
            // adds no filter.
            switch (w)
            {
                case 270:
                    cmd1 = cmd1 + " -vf transpose=cclock ";
                    break;
                case 180:
                    cmd1 = cmd1 + " -vf transpose=cclock,transpose=cclock ";
                    break;
                case 90:
                    cmd1 = cmd1 + " -vf transpose=1 ";
                    break;
                case 0:
                    cmd1 = cmd1 + " ";
                    break;
            }
            cmd1 = cmd1 + "-c:a copy ";
            cmd1 = cmd1 + "-threads 5 -preset ultrafast -y " + RotationOutputFilePath;

            // Commas are removed because FFmpeg uses them to separate filters inside the filter
            // graph. Quotes and backslashes are stripped by SanitizeFilterText so the text cannot
            // end the quoted drawtext argument early.
            string Address = SanitizeFilterText(detail.Address.Trim().ToUpper()?.Replace(",", ""));
            // Each line starts at its own font size (20, or 30 for the room type) and shrinks
            // until it is narrower than 350, which is also the width the logo is scaled to.
            float AddressFontSize = GetMinFontSizeAsPerWidth(Address, 20, 350);

            // Built only from the two counts plus fixed text, so it is not sanitized.
            string BedBathText = detail.Bed.ToString() + " BED  |  " + detail.Bath.ToString() + " BATH";
            float BedBathFontSize = GetMinFontSizeAsPerWidth(BedBathText, 20, 350);

            string RoomType = SanitizeFilterText(video.PropertyRoomType.Trim().ToUpper());
            float RoomTypeFontSize = GetMinFontSizeAsPerWidth(RoomType, 30, 350);

            int AddressWidth = GetTextWidth(Address, AddressFontSize);
            int BedBathWidth = GetTextWidth(BedBathText, BedBathFontSize);
            int RoomTypeWidth = GetTextWidth(RoomType, RoomTypeFontSize);

            int label_box_width = 0;

            // Picks the widest of the three lines. Example: widths Address 300, BedBath 180 and
            // RoomType 220 take the first branch, and because 220 < 300 the box width is 300.
            if (AddressWidth >= BedBathWidth)
            {
                if (RoomTypeWidth >= AddressWidth)
                    label_box_width = RoomTypeWidth;
                else
                    label_box_width = AddressWidth;
            }
            else
            {
                if (RoomTypeWidth >= BedBathWidth)
                    label_box_width = RoomTypeWidth;
                else
                    label_box_width = BedBathWidth;
            }

            // Adds 30 on each side: the text is drawn at x=30 and the box starts at x=0. With the
            // example above, the box becomes 360 wide.
            label_box_width = label_box_width + 60;

            // The "EditedTourVideo" part of this name is what GetAllLocalVideos searches for when
            // it deletes these outputs.
            string outputFileName = video.VideoID + "_EditedTourVideo.mp4";
            string videoPath = fullMoviesPath + outputFileName;

            var outputfile = new Java.IO.File(videoPath);
            if (outputfile.Exists())
            {
                outputfile.Delete();
            }

            // Input 1 (the logo) is scaled to 350x70 and overlaid horizontally centred, 30 px
            // above the bottom. A half-transparent gray box is drawn from y=30, 150 high; a
            // thickness of 200 exceeds half its size, so the box is filled. The three text lines
            // are drawn at x=30 and at y=50, 90 and 135. The graph is wrapped in single quotes,
            // and each drawtext argument is wrapped in double quotes.
            string cmd = "-i " + video.VideoLocalPath + @" -i " + watermarkFile + @" -filter_complex '[1:v] scale=350:70 [logo1]; [0:v][logo1] overlay=main_w/2-overlay_w/2:main_h-overlay_h-30'," +
                         @"drawbox=x=0:y=30:w=" + label_box_width + ":h=150:color=gray@0.5:t=200," +
                         @"drawtext=""fontsize=" + AddressFontSize + ":fontfile=" + textFontPath + ":text='" + Address + @"':fontcolor=white:x=30:y=50""," +
                         @"drawtext=""fontsize=" + BedBathFontSize + ":fontfile=" + textFontPath + ":text='" + BedBathText + @"':fontcolor=white:x=30:y=90""," +
                         @"drawtext=""fontsize=" + RoomTypeFontSize + ":fontfile=" + textFontPath + ":text='" + RoomType + @"':fontcolor=white:x=30:y=135""" +
                         @" -c:a copy -threads 5 -preset ultrafast -y " + videoPath;

            // Awaited so the output exists before the path is returned. The progress callback is
            // empty, and FFmpeg's result is not inspected.
            await FFMpeg.Xamarin.FFmpegLibrary.Run(Xamarin.Forms.Forms.Context, cmd, obj =>
            {
            });

            // Removes any file left at the rotation output path.
            var RotationOutputFileNamefile = new Java.IO.File(RotationOutputFilePath);
            if (RotationOutputFileNamefile.Exists())
            {
                RotationOutputFileNamefile.Delete();
            }
            Console.WriteLine("[" + DateTime.Now + "] saved as " + videoPath);
            return videoPath;
        }

        /// <summary>
        /// Returns null or empty input unchanged. Otherwise it deletes every single quote, double
        /// quote and backslash, for example O'NEIL "A" becomes ONEIL A.
        /// </summary>
        private static string SanitizeFilterText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return text.Replace("'", "").Replace("\"", "").Replace("\\", "");
        }

        #region "For Logo1"
        /// <summary>
        /// Lowers fontSize by 1 per pass until the measured width is below maxWidth, then returns
        /// that size. Pixel bounds are divided by ScaledDensity because TextSize is set in scaled
        /// units, so the result is in the same units as the font size handed to FFmpeg. Example:
        /// ScaledDensity 3 and bounds of 1200 px give 400, which is at least 350, so the loop tries
        /// 19. The first measurement uses the TextView's default typeface; only the passes inside
        /// the loop load the asset font. Empty text measures 0 and returns the starting size; null
        /// text throws.
        /// </summary>
        private float GetMinFontSizeAsPerWidth(string text, float fontSize, int maxWidth)
        {
            Android.Graphics.Rect bounds = new Android.Graphics.Rect();
            Android.Widget.TextView tvTxt = new Android.Widget.TextView(Xamarin.Forms.Forms.Context);
            tvTxt.TextSize = fontSize;
            tvTxt.Paint.GetTextBounds(text, 0, text.Length, bounds);

            int boundWidth = bounds.Width();
            // Convert.ToInt16 rounds the float quotient and throws OverflowException above 32767.
            int px = Convert.ToInt16(boundWidth / Android.Content.Res.Resources.System.DisplayMetrics.ScaledDensity);

            while (px >= maxWidth)
            {
                fontSize = fontSize - 1;
                tvTxt.TextSize = fontSize;
                tvTxt.SetTypeface(Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, textFont), TypefaceStyle.Normal);
                tvTxt.Paint.GetTextBounds(text, 0, text.Length, bounds);

                boundWidth = bounds.Width();
                px = Convert.ToInt16(boundWidth / Android.Content.Res.Resources.System.DisplayMetrics.ScaledDensity);
            }
            return fontSize;
        }

        /// <summary>
        /// Measures text once with the asset font at the given size and returns its width in the
        /// same scaled units. AddWatermarkInVideos uses it to size the label box after the font
        /// sizes have been chosen.
        /// </summary>
        private int GetTextWidth(string text, float fontSize)
        {
            Android.Graphics.Rect bounds = new Android.Graphics.Rect();
            Android.Widget.TextView tvTxt = new Android.Widget.TextView(Xamarin.Forms.Forms.Context);
            tvTxt.TextSize = fontSize;
            tvTxt.SetTypeface(Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, textFont), TypefaceStyle.Normal);
            tvTxt.Paint.GetTextBounds(text, 0, text.Length, bounds);
            int boundWidth = bounds.Width();
            int px = Convert.ToInt16(boundWidth / Android.Content.Res.Resources.System.DisplayMetrics.ScaledDensity);
            return px;
        }
        #endregion

        /// <summary>
        /// Makes a two-second bumper clip from the start of the given video. The clip's picture is
        /// covered in red, and logo, store badge and text images are overlaid on it. The callback
        /// receives BumberVideo.mp4's path, or an empty string if that file does not exist
        /// afterwards. The method is async void, so the caller gets the result only through the
        /// callback.
        /// </summary>
        public async void AddBumperInVideo(string VideoLocalPath, Action<string> result)
        {
            string androidRootPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string fullMoviesPath = androidRootPath + "/Android/data/com.production.renmeto/files/Movies/";
            string BumberVideoPath = fullMoviesPath + "BumberVideo.mp4";
            string CuttedVideoPath = fullMoviesPath + "CuttedVideo.mp4";

            var outputfile = new Java.IO.File(CuttedVideoPath);
            if (outputfile.Exists())
            {
                outputfile.Delete();
            }

            // Keeps the first two seconds (-ss 0, -t 2). -async 1 keeps the audio in step with the
            // video at the cut.
            string sourcecmd = "-i " + VideoLocalPath + @" -ss 00:00:00 -t 00:00:02 -async 1 -threads 5 -preset ultrafast -y " + CuttedVideoPath;

            await FFMpeg.Xamarin.FFmpegLibrary.Run(Xamarin.Forms.Forms.Context, sourcecmd, obj =>
            {
            });

            var outputfile1 = new Java.IO.File(BumberVideoPath);
            if (outputfile1.Exists())
            {
                outputfile1.Delete();
            }

            string avt_logo = fullMoviesPath + "bumper_avt_logo.png";
            string apple_Link = fullMoviesPath + "bumper_apple_app.png";
            string android_Link = fullMoviesPath + "bumper_android_app.png";
            string avt_text = fullMoviesPath + "bumper_avt_text.png";

            double vWidth = 0, vHeight = 0;
            // Re-checks the disk after FFmpeg ran. If the cut failed, both sizes stay 0, so the
            // vHeight < vWidth test is false and the second branch is taken.
            if (outputfile.Exists())
            {
                Java.IO.File file = new Java.IO.File(CuttedVideoPath);
                MediaMetadataRetriever media = new MediaMetadataRetriever();
                media.SetDataSource(Xamarin.Forms.Forms.Context.ApplicationContext, Android.Net.Uri.FromFile(file));
                // vWidth is read from the height key and vHeight from the width key. The later
                // vHeight < vWidth test is therefore true when the clip's reported width is
                // smaller than its reported height.
                vWidth = Java.Lang.Double.ParseDouble(media.ExtractMetadata(MetadataKey.VideoHeight));
                vHeight = Java.Lang.Double.ParseDouble(media.ExtractMetadata(MetadataKey.VideoWidth));
                media.Release();
            }

            var imageresfile = new Java.IO.File(avt_logo);
            if (!imageresfile.Exists())
            {
                CreateSampleFile("bumper_avt_logo.png", avt_logo);
            }

            var imageresfile1 = new Java.IO.File(apple_Link);
            if (!imageresfile1.Exists())
            {
                CreateSampleFile("bumper_apple_app.png", apple_Link);
            }

            var imageresfile2 = new Java.IO.File(android_Link);
            if (!imageresfile2.Exists())
            {
                CreateSampleFile("bumper_android_app.png", android_Link);
            }



            // Defaults only; both branches below overwrite every one of these values.
            int landscape_layout_height = 200;
            int landscape_avt_logo_width = 700;
            int landscape_imagelink_width = 400;
            int landscape_imagelink_height = 800;
            int landscape_avt_text_width = 130;
            int landscape_img_link_width = 400;
            int landscape_img_gap = 200;
            int landscape_text_to_link_gap = 200;

            // Picks a text image and a set of sizes by orientation. Within each orientation, a
            // smaller set is used when the compared dimension is at most 1000.
            if (vHeight < vWidth)
            {
                avt_text = fullMoviesPath + "bumper_avt_text.png";

                var imageresfile3 = new Java.IO.File(avt_text);
                if (!imageresfile3.Exists())
                {
                    CreateSampleFile("bumper_avt_text.png", avt_text);
                }

                if ((Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android) && vHeight <= 1000)
                {
                    landscape_layout_height = 150;
                    landscape_avt_logo_width = 500;
                    landscape_imagelink_width = 300;
                    landscape_imagelink_height = 600;
                    landscape_avt_text_width = 80;
                    landscape_img_link_width = 250;
                    landscape_img_gap = 100;
                    landscape_text_to_link_gap = 200;
                }
                else
                {
                    landscape_layout_height = 200;
                    landscape_avt_logo_width = 700;
                    landscape_imagelink_width = 400;
                    landscape_imagelink_height = 800;
                    landscape_avt_text_width = 130;
                    landscape_img_link_width = 400;
                    landscape_img_gap = 200;
                    landscape_text_to_link_gap = 300;
                }
            }
            else
            {
                // This branch uses a separate text image, bumper_avt_text1.png, copied from the
                // asset of the same name.
                avt_text = fullMoviesPath + "bumper_avt_text1.png";

                var imageresfile3 = new Java.IO.File(avt_text);
                if (!imageresfile3.Exists())
                {
                    CreateSampleFile("bumper_avt_text1.png", avt_text);
                }

                if ((Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android) && vWidth <= 1000)
                {
                    landscape_layout_height = 50;
                    landscape_avt_logo_width = 700;
                    landscape_imagelink_width = 250;
                    landscape_imagelink_height = 500;
                    landscape_avt_text_width = 100;
                    landscape_img_link_width = 300;
                    landscape_img_gap = 70;
                    landscape_text_to_link_gap = 150;
                }
                else
                {
                    landscape_layout_height = 80;
                    landscape_avt_logo_width = 1200;
                    landscape_imagelink_width = 400;
                    landscape_imagelink_height = 800;
                    landscape_avt_text_width = 130;
                    landscape_img_link_width = 400;
                    landscape_img_gap = 100;
                    landscape_text_to_link_gap = 200;
                }
            }

            // Input 1 is scaled to imagelink_height x imagelink_width, inputs 2 and 3 to
            // img_link_width x avt_text_width, and input 4 to avt_logo_width x layout_height.
            // drawbox with t=max fills the whole frame red. With the defaults, the 800x400 logo
            // goes at (main_w/2-400, main_h/2-200), which centres it. The badges sit at y =
            // main_h/2-(200-400-200) = main_h/2+400, one left of centre at main_w/2-450 and one
            // right at main_w/2+50. The text image is centred horizontally and placed at
            // ((main_h-200)/2)-(layout_height+text_to_link_gap).
            string cmd = "-i " + CuttedVideoPath + @" -i " + avt_logo + @" -i " + apple_Link + @" -i " + android_Link + @" -i " + avt_text +
                         @" -filter_complex '[1:v] scale='" + landscape_imagelink_height + "':'" + landscape_imagelink_width + @"' [img1]; [2:v] scale='" + landscape_img_link_width + "':'" + landscape_avt_text_width + @"' [img2]; [3:v] scale='" + landscape_img_link_width + "':'" + landscape_avt_text_width + @"' [img3]; [4:v] scale='" + landscape_avt_logo_width + "':'" + landscape_layout_height + @"' [img4]; [0:v]null,drawbox=x=0:y=0:w=iw:h=ih:color=red:t=max[clip]; [clip][img1] overlay=(main_w/2)-" + (landscape_imagelink_height / 2) + ":(main_h/2)-" + (landscape_imagelink_height / 4) + @" [bkg]; [bkg][img2] overlay=(main_w/2)-" + (landscape_img_link_width + 50) + ":(main_h/2)-(" + ((landscape_imagelink_height / 4) - landscape_imagelink_width - landscape_img_gap) + @") [bkg1]; [bkg1][img3] overlay=(main_w/2)+50:(main_h/2)-(" + ((landscape_imagelink_height / 4) - landscape_imagelink_width - landscape_img_gap) + @") [bkg2]; [bkg2][img4] overlay=(main_w-" + landscape_avt_logo_width + @")/2:((main_h-" + landscape_imagelink_height / 4 + @")/2)-(" + (landscape_layout_height + landscape_text_to_link_gap) + @")'" +
                         @" -c:a copy -threads 5 -preset ultrafast -y " + BumberVideoPath;

            await FFMpeg.Xamarin.FFmpegLibrary.Run(Xamarin.Forms.Forms.Context, cmd, obj =>
            {
            });

            // The result is judged only by whether the output file exists.
            var outputfile2 = new Java.IO.File(BumberVideoPath);
            if (outputfile2.Exists())
            {
                Console.WriteLine("[" + DateTime.Now + "] Saved as " + BumberVideoPath);
                result(BumberVideoPath);
            }
            else
            {
                Console.WriteLine("[" + DateTime.Now + "] Not saved as " + BumberVideoPath);
                result(string.Empty);
            }
        }

        /// <summary>
        /// Concatenates the listed videos into MergedVideo.mp4, or into BrandedVideoWithBumper.mp4
        /// when IsMergeBumperVideo is set. Any previous file at that path is deleted first. After
        /// Merge reports back, every input file in VList is deleted, whether or not the merge
        /// succeeded. The callback then gets null on a null or empty path, and otherwise a model
        /// whose FileURL and fileByteArray both hold the merged path.
        /// </summary>
        public void MergeVideos(ObservableCollection<TypesOfRoomsModel> VList, WatermarkModel detail, bool IsMergeBumperVideo, Action<MergeVideosResultModel> GetMergeVideoURL)
        {
            string androidRootPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string fullMoviesPath = androidRootPath + "/Android/data/com.production.renmeto/files/Movies/";
            string MergedOutputFilePath = fullMoviesPath + "MergedVideo.mp4";
            if (IsMergeBumperVideo)
                MergedOutputFilePath = fullMoviesPath + "BrandedVideoWithBumper.mp4";


            var outputfile = new Java.IO.File(MergedOutputFilePath);
            if (outputfile.Exists())
            {
                outputfile.Delete();
            }

            // Merge passes an empty string when no output appears and null on an exception. Both
            // cases end up as a null result here.
            Merge(VList, MergedOutputFilePath, url =>
            {
                MergeVideosResultModel obj = new MergeVideosResultModel();
                obj.FileURL = url;
                obj.fileByteArray = url;
                obj.BrandedVideoFileURL = string.Empty;
                obj.BrandedVideoFileByteArray = null;

                foreach (var item in VList)
                {
                    var file = new Java.IO.File(item.VideoLocalPath);
                    if (file.Exists())
                    {
                        file.Delete();
                    }
                }

                if (string.IsNullOrEmpty(obj.FileURL))
                {
                    GetMergeVideoURL(null);
                    return;
                }

                GetMergeVideoURL(obj);
                return;
            });
        }

        /// <summary>
        /// Runs footer watermark, then bumper, then merge as nested callbacks. Each step is fed
        /// whatever path the previous one returned, even an empty string; only the final merge
        /// result is checked. On success, the branded fields hold the merged path and the plain
        /// fields are cleared. An exception that reaches the catch sends back a model with every
        /// field empty instead of null.
        /// </summary>
        public void CreateBrandedVideo(string MLSVideoURL, WatermarkModel detail, Action<MergeVideosResultModel> GetVideosURL)
        {
            MergeVideosResultModel result = new MergeVideosResultModel();
            try
            {
                AddFooterWatermarkInVideos(MLSVideoURL, detail, (BrandedVideoDocumentsPath) =>
                {
                    AddBumperInVideo(BrandedVideoDocumentsPath, BumperVideoPath =>
                    {
                        // Merge order is the footer-branded video first, then its bumper.
                        // MergeVideos deletes both of these files once it finishes.
                        ObservableCollection<TypesOfRoomsModel> list = new ObservableCollection<TypesOfRoomsModel>();
                        list.Add(new TypesOfRoomsModel() { VideoLocalPath = BrandedVideoDocumentsPath });
                        list.Add(new TypesOfRoomsModel() { VideoLocalPath = BumperVideoPath });

                        MergeVideos(list, detail, true, BrandedVideoPath =>
                        {
                            result.FileURL = string.Empty;
                            result.fileByteArray = null;
                            // A failed merge hands on null.
                            result.BrandedVideoFileURL = BrandedVideoPath?.FileURL;
                            result.BrandedVideoFileByteArray = BrandedVideoPath?.fileByteArray;

                            if (string.IsNullOrEmpty(result.BrandedVideoFileURL))
                            {
                                GetVideosURL(null);
                                return;
                            }

                            GetVideosURL(result);
                        });
                    });
                });
            }
            catch (Exception e)
            {
                result.FileURL = string.Empty;
                result.fileByteArray = null;
                result.BrandedVideoFileURL = string.Empty;
                result.BrandedVideoFileByteArray = null;
                GetVideosURL(result);
            }
        }

        /// <summary>
        /// Deletes each listed path that exists. The first exception ends the loop silently,
        /// leaving any later entries in place.
        /// </summary>
        public void RemoveLocalVideos(ObservableCollection<string> VList)
        {
            try
            {
                foreach (var item in VList)
                {
                    var file = new Java.IO.File(item);
                    if (file.Exists())
                    {
                        file.Delete();
                    }
                }
            }
            catch (Exception e)
            {

            }
        }

        #region "For Watermark Avatar and logo"
        /// <summary>
        /// Reads the whole named asset into memory and writes it to the second argument, which
        /// every caller passes as a full file path. An existing file is overwritten, and a missing
        /// asset throws.
        /// </summary>
        private void CreateSampleFile(string resource, string destinationFolder)
        {
            var file = new byte[0];
            using (var pdfStream = Xamarin.Forms.Forms.Context.Assets.Open(resource))
            {
                using (var memoryStream = new System.IO.MemoryStream())
                {
                    pdfStream.CopyTo(memoryStream);
                    file = memoryStream.ToArray();
                }
            }
            var pdfFile = destinationFolder;
            System.IO.File.WriteAllBytes(pdfFile, file);
        }

        /// <summary>
        /// Decodes image bytes into a bitmap and writes them to path as PNG. Any failure, including
        /// bytes that do not decode, is swallowed, so the file may not be written at all.
        /// </summary>
        private void CreateFileFromBytes(byte[] stream, string path)
        {
            try
            {
                Android.Graphics.Bitmap bmp = Android.Graphics.BitmapFactory.DecodeByteArray(stream, 0, stream.Length);
                using (var os = new System.IO.FileStream(path, System.IO.FileMode.Create))
                {
                    if (bmp.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 50, os))
                    {
                        os.Flush();
                    }
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// System.IO.File.Delete does not throw when the file is missing.
        /// </summary>
        private void RemoveSampleFile(string sourcepath)
        {
            System.IO.File.Delete(sourcepath);
        }

        /// <summary>
        /// Adds a gray footer bar holding the user's avatar on the left, a company logo on the
        /// right, and the user name. The output is BrandedVideo.mp4, and the callback receives its
        /// path, or an empty string if the file is missing afterwards. The two images are temporary
        /// and are deleted after the FFmpeg run.
        /// </summary>
        public async void AddFooterWatermarkInVideos(string VideoLocalPath, WatermarkModel detail, Action<string> result)
        {
            string androidRootPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string fullMoviesPath = androidRootPath + "/Android/data/com.production.renmeto/files/Movies/";
            string BrandedVideoDocumentsPath = fullMoviesPath + "BrandedVideo.mp4";

            var BrandVideofile = new Java.IO.File(BrandedVideoDocumentsPath);
            if (BrandVideofile.Exists())
            {
                BrandVideofile.Delete();
            }

            var userFile = fullMoviesPath + "add_user.png";
            var logoFile = fullMoviesPath + "add_building.png";
            var textFontPath = fullMoviesPath + textFont;

            var fontfile = new Java.IO.File(textFontPath);
            if (!fontfile.Exists())
            {
                CreateSampleFile(textFont, textFontPath);
            }

            // With no base64 avatar, the bundled default image is used. Otherwise the decoded
            // bytes are re-encoded to the same path. Invalid base64 makes Convert.FromBase64String
            // throw FormatException.
            if (string.IsNullOrEmpty(detail.userProfileBase64))
            {
                CreateSampleFile("add_user.png", userFile);
            }
            else
            {
                var avatarByte = Convert.FromBase64String(detail.userProfileBase64);
                CreateFileFromBytes(avatarByte, userFile);
            }

            if (string.IsNullOrEmpty(detail.CompanyLogoBase64))
            {
                CreateSampleFile("add_building.png", logoFile);
            }
            else
            {
                var avatarByte = Convert.FromBase64String(detail.CompanyLogoBase64);
                CreateFileFromBytes(avatarByte, logoFile);
            }
            var Founder = SanitizeFilterText(RenmeTo.Helpers.Settings.UserName.ToUpper());
            int UsernameFontSize = 30;

            // Both images are scaled to 80x80 and overlaid with their bottoms at main_h-165: the
            // avatar at x=20 and the logo 20 px from the right edge. With 80, the bar runs from
            // ih-260 and is 105 high. The name is drawn at x=120 and y=h-220.
            string cmd = "-i " + VideoLocalPath + @" -i " + userFile + @" -i " + logoFile + @" -filter_complex '[1:v] scale='" + userImageSize + "':'" + userImageSize +
                         @"' [img1]; [2:v] scale='" + userImageSize + "':'" + userImageSize +
                         @"' [img2]; [0:v]null,drawbox=x=0:y=ih-" + (userImageSize + 180) + ":w=iw:h=" + (userImageSize + 25) + @":color=gray@0.5:t=200[clip]; [clip][img1] overlay=20:main_h-overlay_h-165 [bkg]; [bkg][img2] overlay=main_w-overlay_w-20:main_h-overlay_h-165'" +
                         @",drawtext=""fontsize=" + UsernameFontSize + ":fontfile=" + textFontPath + ":text='" + Founder + @"':fontcolor=white:x=" + (userImageSize + 40) + @":y=h-160-" + (userImageSize + 40) / 2 + @"""" +
                         @" -c:a copy -threads 5 -preset ultrafast -y " + BrandedVideoDocumentsPath;

            await FFMpeg.Xamarin.FFmpegLibrary.Run(Xamarin.Forms.Forms.Context, cmd, obj =>
            {
            });
            RemoveSampleFile(userFile);
            RemoveSampleFile(logoFile);

            var outputfile = new Java.IO.File(BrandedVideoDocumentsPath);
            if (outputfile.Exists())
            {
                Console.WriteLine("[" + DateTime.Now + "] Saved as " + BrandedVideoDocumentsPath);
                result(BrandedVideoDocumentsPath);
            }
            else
            {
                Console.WriteLine("[" + DateTime.Now + "] Not saved as " + BrandedVideoDocumentsPath);
                result(string.Empty);
            }
        }

        /// <summary>
        /// Allocates an array the size of the file and fills it with a single Read call. If an
        /// exception occurs, it is swallowed and the array of that size is still returned, holding
        /// whatever was read, possibly nothing.
        /// </summary>
        private static byte[] readContentIntoByteArray(Java.IO.File file)
        {
            Java.IO.FileInputStream fileInputStream = null;

            byte[] bFile = new byte[(int)file.Length()];

            try
            {
                fileInputStream = new Java.IO.FileInputStream(file);
                fileInputStream.Read(bFile);
                fileInputStream.Close();
            }
            catch (Exception e)
            {

            }

            return bFile;
        }
        #endregion

        /// <summary>
        /// Builds one command with an -i per video plus a concat filter. Example for two inputs: -i
        /// a -i b -filter_complex "[0:v:0][1:v:0]concat=n=2:v=1[v]" -map "[v]". Because only [v] is
        /// mapped, the output carries just the concatenated video stream. The callback receives the
        /// output path on success, an empty string if the file is missing, and null on an
        /// exception.
        /// </summary>
        public async void Merge(ObservableCollection<TypesOfRoomsModel> VList, string destinationDirectory, Action<string> MergedVideoURL)
        {
            try
            {
                string cmd = "";
                for (int i = 0; i < VList.Count; i++)
                {
                    cmd = cmd + "-i " + VList[i].VideoLocalPath + " ";
                }

                cmd = cmd +
                    "-filter_complex \"";

                for (int i = 0; i < VList.Count; i++)
                {
                    cmd = cmd + "[" + i + ":v:0]";
                }

                cmd = cmd +
                      "concat=n=" + VList.Count + ":v=1[v]" + "\"" +
                      " -map \"[v]\" -c:a copy -threads 5 -preset ultrafast -y " + destinationDirectory;

                await FFMpeg.Xamarin.FFmpegLibrary.Run(Xamarin.Forms.Forms.Context, cmd, obj =>
                {
                });

                var outputfile = new Java.IO.File(destinationDirectory);
                if (outputfile.Exists())
                {
                    Console.WriteLine("[" + DateTime.Now + "] Saved as " + destinationDirectory);
                    MergedVideoURL(destinationDirectory);
                    return;
                }

                MergedVideoURL(string.Empty);
                Console.WriteLine("[" + DateTime.Now + "] Not saved as " + destinationDirectory);
            }
            catch (Exception e)
            {
                MergedVideoURL(null);
            }
        }

        /// <summary>
        /// First deletes every file whose name contains "EditedTourVideo". It then returns bare
        /// file names (not paths) that contain TourID and end in .mp4, compared case-insensitively.
        /// Those names come from the listing taken before the deletion. A null listing or any
        /// exception yields an empty array.
        /// </summary>
        public async Task<string[]> GetAllLocalVideos(string TourID)
        {
            try
            {
                string androidRootPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                string fullMoviesPath = androidRootPath + "/Android/data/com.production.renmeto/files/Movies";
                var files = new Java.IO.File(fullMoviesPath);
                var movieFiles = await files.ListFilesAsync();
                if (movieFiles != null)
                {
                    var mvFolderName = new string[movieFiles.Length];
                    for (int i = 0; i < movieFiles.Length; i++)
                    {
                        mvFolderName[i] = movieFiles[i].Name;
                    }
                    var Editedvideo = mvFolderName.Where(d => d.Contains("EditedTourVideo")).ToArray();
                    ObservableCollection<string> list = new ObservableCollection<string>();
                    foreach (var item in Editedvideo)
                    {
                        list.Add(fullMoviesPath + "/" + item);
                    }
                    RemoveLocalVideos(list);

                    var filteredfolder = mvFolderName.Where(d => d.Contains(TourID) && d.ToLower().EndsWith(".mp4")).ToArray();
                    return filteredfolder;
                }
            }
            catch (Exception e)
            {
            }
            return new string[0];
        }

        /// <summary>
        /// Returns the folder without a trailing slash, unlike the internal paths above, so callers
        /// must add "/" themselves.
        /// </summary>
        string IMergeVideo.GetDocumentRootPath()
        {
            string androidRootPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string fullMoviesPath = androidRootPath + "/Android/data/com.production.renmeto/files/Movies";
            return fullMoviesPath;
        }

        /// <summary>
        /// Creates the folder if needed and overwrites any file with that name. Returns the full
        /// path, or an empty string on any exception.
        /// </summary>
        public string SaveImageInLocal(byte[] imageData, string imageName)
        {
            try
            {
                string androidRootPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                string fullMoviesPath = androidRootPath + "/Android/data/com.production.renmeto/files/Movies";
                if (!System.IO.Directory.Exists(fullMoviesPath))
                {
                    System.IO.Directory.CreateDirectory(fullMoviesPath);
                }

                string thumbnailFile = fullMoviesPath + "/" + imageName;
                var file = new Java.IO.File(thumbnailFile);
                if (file.Exists())
                {
                    file.Delete();
                }

                System.IO.File.WriteAllBytes(thumbnailFile, imageData);
                return thumbnailFile;
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the bare name of the first file that contains TourID and ends in
        /// featuredimage.jpg (case-insensitive), or null when none matches or an error occurs. The
        /// folder is created as a side effect if it does not exist.
        /// </summary>
        public async Task<string> GetSavedImageFromLocal(string TourID)
        {
            try
            {
                string androidRootPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                string fullMoviesPath = androidRootPath + "/Android/data/com.production.renmeto/files/Movies";
                if (!System.IO.Directory.Exists(fullMoviesPath))
                {
                    System.IO.Directory.CreateDirectory(fullMoviesPath);
                }
                var files = new Java.IO.File(fullMoviesPath);
                if (files != null)
                {
                    var images = await files.ListFilesAsync();
                    if (images != null)
                    {
                        var imagesName = new string[images.Length];
                        for (int i = 0; i < images.Length; i++)
                        {
                            imagesName[i] = images[i].Name;
                        }
                        var filterimagename = imagesName.Where(d => d.Contains(TourID) && d.ToLower().EndsWith("featuredimage.jpg")).ToArray();
                        var filteredimage = filterimagename.FirstOrDefault();
                        if (!string.IsNullOrEmpty(filteredimage))
                        {
                            return filteredimage;
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            return null;
        }

        /// <summary>
        /// Uses the same name filter as GetSavedImageFromLocal and deletes only the first match.
        /// Errors are swallowed.
        /// </summary>
        public async void RemoveSavedImageFromLocal(string TourID)
        {
            try
            {
                string androidRootPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                string fullMoviesPath = androidRootPath + "/Android/data/com.production.renmeto/files/Movies";
                if (!System.IO.Directory.Exists(fullMoviesPath))
                {
                    System.IO.Directory.CreateDirectory(fullMoviesPath);
                }
                var files = new Java.IO.File(fullMoviesPath);
                if (files != null)
                {
                    var images = await files.ListFilesAsync();
                    if (images != null)
                    {
                        var imagesName = new string[images.Length];
                        for (int i = 0; i < images.Length; i++)
                        {
                            imagesName[i] = images[i].Name;
                        }
                        var filterimagename = imagesName.Where(d => d.Contains(TourID) && d.ToLower().EndsWith("featuredimage.jpg")).ToArray();
                        var filteredimage = filterimagename.FirstOrDefault();
                        if (!string.IsNullOrEmpty(filteredimage))
                        {
                            var prevfile = new Java.IO.File(fullMoviesPath + "/" + filteredimage);
                            if (prevfile.Exists())
                            {
                                prevfile.Delete();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
        }
    }
}
