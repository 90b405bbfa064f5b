/*
 * Uploads images and videos to the app's backend or to Vimeo, and reads video details back from
 * Vimeo. Backend replies are deserialized from JSON into a CommonResponseModel. Uploads made
 * through FileUploader.Current report progress through the shared Current_FileUploadProgress
 * handler into ChangeFileUploadProgressEvent. That handler relies on the static oldProgress
 * counter, which each such upload resets or reuses. Every method catches any exception and returns
 * null, so callers must treat null as failure.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using Newtonsoft.Json;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RenmeTo.Services.Multimedia
{
    public class MultimediaServices
    {
        /// <summary>
        /// Set by the UI to receive whole-number upload percentages, always invoked on the main
        /// thread. When it is null, progress callbacks are dropped.
        /// </summary>
        public static Action<double> ChangeFileUploadProgressEvent;

        /// <summary>
        /// Shared by every FileUploader-based upload, so two uploads running at once would
        /// interleave their progress tracking.
        /// </summary>
        static int oldProgress = 0;

        /// <summary>
        /// Uploads a picked media file by its path through FileUploader, under the form field
        /// "imagefile". Returns the parsed server reply, or null on any exception.
        /// </summary>
        public static async Task<CommonResponseModel> UploadImageService(MediaFile image, string imageCatagory)
        {
            try
            {
                string url = "";
                // Maps the category to a backend endpoint by exact, case-sensitive match. Any
                // other value leaves url as the empty string, and the upload still proceeds with
                // it.
                if (imageCatagory == "profile")
                    url = Keys.BaseServiceUrl + "Users/UploadUserProfileImage/";
                else if (imageCatagory == "logo")
                    url = Keys.BaseServiceUrl + "Users/UploadUserProfileLogo/";
                else if (imageCatagory == "featured")
                    url = Keys.BaseServiceUrl + "Tours/UploadFeaturedImage/";
                else if (imageCatagory == "signature")
                    url = Keys.BaseServiceUrl + "Tours/UploadSignatureImage/";
                // Resets the counter before subscribing so the first nonzero percentage of this
                // upload is reported.
                oldProgress = 0;
                FileUploader.Current.FileUploadProgress += Current_FileUploadProgress;
                FileUploadResponse fileUploadResponse = await FileUploader.Current.UploadFileAsync(url, new FilePathItem("imagefile", image.Path));
                // The backend's JSON reply arrives as the uploader's Message text.
                CommonResponseModel commonResponseModel = JsonConvert.DeserializeObject<CommonResponseModel>(fileUploadResponse.Message);
                FileUploader.Current.FileUploadProgress -= Current_FileUploadProgress;
                return commonResponseModel;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Same flow as the MediaFile overload, but the caller passes the file path directly.
        /// </summary>
        public static async Task<CommonResponseModel> UploadImageService(string image, string imageCatagory)
        {
            try
            {
                string url = "";
                if (imageCatagory == "profile")
                    url = Keys.BaseServiceUrl + "Users/UploadUserProfileImage/";
                else if (imageCatagory == "logo")
                    url = Keys.BaseServiceUrl + "Users/UploadUserProfileLogo/";
                else if (imageCatagory == "featured")
                    url = Keys.BaseServiceUrl + "Tours/UploadFeaturedImage/";
                else if (imageCatagory == "signature")
                    url = Keys.BaseServiceUrl + "Tours/UploadSignatureImage/";
                oldProgress = 0;
                FileUploader.Current.FileUploadProgress += Current_FileUploadProgress;
                FileUploadResponse fileUploadResponse = await FileUploader.Current.UploadFileAsync(url, new FilePathItem("imagefile", image));
                CommonResponseModel commonResponseModel = JsonConvert.DeserializeObject<CommonResponseModel>(fileUploadResponse.Message);
                FileUploader.Current.FileUploadProgress -= Current_FileUploadProgress;
                return commonResponseModel;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Sends raw signature bytes to the signature endpoint as a single multipart part, without
        /// going through FileUploader. No progress is reported.
        /// </summary>
        public static async Task<CommonResponseModel> UploadSignatureImageService(byte[] SignatuerImageData)
        {
            try
            {
                byte[] bytes = SignatuerImageData;
                string url = "";
                url = Keys.BaseServiceUrl + "Tours/UploadSignatureImage/";
                var myClient = new HttpClient();
                // A ten-minute timeout (0 h, 10 min, 0 s) replaces HttpClient's default, to allow
                // for slow uploads.
                myClient.Timeout = new TimeSpan(0, 10, 0);
                String boundary = "---8d0f01e6b3b5dafaaadaad";
                var multipartContent = new MultipartFormDataContent(boundary);
                var fileContentImage = new ByteArrayContent(bytes);
                fileContentImage.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");
                // The part is named "file" with a fixed file name, whatever format the bytes are
                // actually in.
                fileContentImage.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "file", FileName = "test.jpg" };
                multipartContent.Add(fileContentImage);
                var result = await myClient.PostAsync(url, multipartContent);
                // Reads the body with .Result after the awaited post. The reply is parsed whatever
                // the HTTP status code, and a non-JSON body ends in the catch and a null return.
                CommonResponseModel commonResponseModel = JsonConvert.DeserializeObject<CommonResponseModel>((result).Content.ReadAsStringAsync().Result);
                return commonResponseModel;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Reads the whole video stream into memory, then posts it as one multipart part named
        /// "file". The part keeps the video's own file name.
        /// </summary>
        public static async Task<CommonResponseModel> UploadTourMediaVideoService(MediaFile video)
        {
            try
            {
                byte[] bytes;
                using (var stream = video.GetStream())
                using (var memoryStream = new System.IO.MemoryStream())
                {
                    // Copies the stream into a byte array so ByteArrayContent can send it. Memory
                    // use grows with the video's size.
                    stream.CopyTo(memoryStream);
                    bytes = memoryStream.ToArray();
                }
                string url = "";
                url = Keys.BaseServiceUrl + "Tours/UploadTourMediaVideo/";
                var myClient = new HttpClient();
                myClient.Timeout = new TimeSpan(0, 10, 0);
                String boundary = "---8d0f01e6b3b5dafaaadaad";
                var multipartContent = new MultipartFormDataContent(boundary);
                var fileContentImage = new ByteArrayContent((bytes));
                fileContentImage.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");
                fileContentImage.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "file", FileName = System.IO.Path.GetFileName(video.Path) };
                multipartContent.Add(fileContentImage);
                var result = await myClient.PostAsync(url, multipartContent);
                CommonResponseModel commonResponseModel = JsonConvert.DeserializeObject<CommonResponseModel>((result).Content.ReadAsStringAsync().Result);
                return commonResponseModel;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Posts already-loaded video bytes to the backend's Vimeo upload endpoint. The call is
        /// authenticated by the stored AccessToken header.
        /// </summary>
        public static async Task<CommonResponseModel> UploadTourVideoService(byte[] videoData)
        {
            try
            {
                byte[] bytes = videoData;
                string url = "";
                url = Keys.BaseServiceUrl + "Tours/UploadTourVideoOnVimeo_v1/";
                var myClient = new HttpClient();
                // The backend reads the caller's session from this custom header, not from an
                // Authorization header.
                myClient.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                myClient.Timeout = new TimeSpan(0, 10, 0);
                String boundary = "---8d0f01e6b3b5dafaaadaad";
                var multipartContent = new MultipartFormDataContent(boundary);
                var fileContentImage = new ByteArrayContent((bytes));
                fileContentImage.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");
                fileContentImage.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "file", FileName = "RecordedTourVideo.mp4" };
                multipartContent.Add(fileContentImage);
                var result = await myClient.PostAsync(url, multipartContent);
                CommonResponseModel commonResponseModel = JsonConvert.DeserializeObject<CommonResponseModel>((result).Content.ReadAsStringAsync().Result);
                return commonResponseModel;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Fetches one video's metadata from the Vimeo API as the account owner.
        /// </summary>
        public static async Task<VideoVimeoResponseModel> GetVideodetailonVimeo(string VideoId)
        {
            try
            {
                HttpClient client = new HttpClient();
                // The trailing slash on "me/" makes the relative "videos/{id}" resolve to
                // ".../me/videos/{id}". Without it, "me" would be replaced.
                client.BaseAddress = new Uri(Keys.VimeoBaseUrl + "me/");
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Keys.VimeoToken);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var Url = $"videos/" + VideoId;
                var outcoming = await client.GetAsync(Url);
                // The body is deserialized regardless of status code, so an error reply yields
                // whatever fields happen to match.
                VideoVimeoResponseModel commonResponseModel = JsonConvert.DeserializeObject<VideoVimeoResponseModel>((outcoming).Content.ReadAsStringAsync().Result);
                return commonResponseModel;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Receives raw FileUploader percentages and forwards rounded values to the UI on the main
        /// thread.
        /// </summary>
        private static void Current_FileUploadProgress(object sender, FileUploadProgress e)
        {
            if (ChangeFileUploadProgressEvent != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // For example, 37.4 becomes 37 and 99.6 becomes 100.
                    int progress = (int)Math.Round(e.Percentage);
                    // Compares against a counter that only steps by one per forwarded event; it is
                    // not the last reported value. Starting at 0, a first event of 37 is forwarded
                    // and oldProgress becomes 1. A repeated 37 then differs from 1, so it is
                    // forwarded again and oldProgress becomes 2.
                    if (oldProgress != progress)
                    {
                        ChangeFileUploadProgressEvent(progress);
                        oldProgress++;
                    }

                    // Once the counter reaches 100, it wraps back to 0 for the next upload.
                    if (oldProgress == 100)
                        oldProgress = 0;
                });
            }
        }

        /// <summary>
        /// Uploads a video file by path through FileUploader with progress reporting, under the
        /// field "videofile". The AccessToken header goes with the upload.
        /// </summary>
        public static async Task<CommonResponseModel> UploadTourVideoWithProgressService(string videoData)
        {
            try
            {
                string url = Keys.BaseServiceUrl + "Tours/UploadTourVideoOnVimeo_v1/";

                Dictionary<string, string> header = new Dictionary<string, string>();
                header.Add("AccessToken", Settings.AccessToken);

                oldProgress = 0;
                FileUploader.Current.FileUploadProgress += Current_FileUploadProgress;
                FileUploadResponse fileUploadResponse = await FileUploader.Current.UploadFileAsync(url, new FilePathItem("videofile", videoData), true, header);
                CommonResponseModel commonResponseModel = JsonConvert.DeserializeObject<CommonResponseModel>(fileUploadResponse.Message);
                FileUploader.Current.FileUploadProgress -= Current_FileUploadProgress;
                return commonResponseModel;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Uploads straight to Vimeo in two steps. First it creates the video with the tus approach
        /// and the exact byte size. Then it sends the file to the returned upload_link.
        /// </summary>
        public static async Task<CommonResponseModel> UploadTourVideoOnVimeoService(string videoData, string VideoTitle)
        {
            try
            {
                // Vimeo needs the exact total size up front, so the file length is read through
                // the platform-specific IFileSystem service.
                int byteCounts = DependencyService.Get<IFileSystem>().GetByteCounts(videoData);

                var myClient = new HttpClient();
                myClient.DefaultRequestHeaders.Add("Authorization", "bearer " + Keys.VimeoToken);
                myClient.DefaultRequestHeaders.Add("Accept", "application/vnd.vimeo.*+json;version=3.4");
                string url = Keys.VimeoBaseUrl + "me/videos";
                VimeoVideoUploadResponse vimeoVideoUploadResponse = new VimeoVideoUploadResponse();
                Upload upload = new Upload();
                // "tus" asks Vimeo for a resumable upload link rather than a form upload.
                upload.approach = "tus";
                upload.size = byteCounts;
                vimeoVideoUploadResponse.upload = upload;
                vimeoVideoUploadResponse.name = VideoTitle;
                // Reuses the response model as the request body, so only its name and upload
                // fields carry meaning here.
                var content = new StringContent(JsonConvert.SerializeObject(vimeoVideoUploadResponse), System.Text.Encoding.UTF8, "application/json");
                var response = await myClient.PostAsync(url, content);
                var responseString = response.Content.ReadAsStringAsync().Result;

                VimeoVideoUploadResponse videoUploadResponse = JsonConvert.DeserializeObject<VimeoVideoUploadResponse>(responseString);

                Dictionary<string, string> header = new Dictionary<string, string>();
                // The tus headers state protocol version 1.0.0 and a start at offset 0, so the
                // whole file is sent in one request.
                header.Add("Tus-Resumable", "1.0.0");
                header.Add("Upload-Offset", "0");
                header.Add("Content-Type", "application/offset+octet-stream");

                // Unlike the other FileUploader uploads, oldProgress is not reset here, so it
                // carries over from earlier uploads.
                FileUploader.Current.FileUploadProgress += Current_FileUploadProgress;
                FileUploadResponse fileUploadResponse = await FileUploader.Current.UploadFileAsync(videoUploadResponse.upload.upload_link, new FilePathItem("videofile", videoData), false, header);
                FileUploader.Current.FileUploadProgress -= Current_FileUploadProgress;

                // Only 200 or 204 counts as success. Any other status falls through to the null
                // return.
                if (fileUploadResponse.StatusCode == 200 || fileUploadResponse.StatusCode == 204)
                {
                    CommonResponseModel commonResponseModel = new CommonResponseModel();
                    // Takes the video id from the Vimeo uri. For example, "/videos/12345" splits
                    // into "", "videos" and "12345", and index 2 gives "12345".
                    commonResponseModel.Data = videoUploadResponse.uri.ToString().Split('/')[2];
                    commonResponseModel.Result = true;
                    commonResponseModel.Message = "video uploaded successfully.";
                    return commonResponseModel;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
