using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace RenmeTo.Services.Multimedia
{
    /// <summary>
    /// Sends one file from the phone to a url and raises FileUploadProgress as its bytes go out.
    /// Network errors are thrown to the caller; any answer, whatever its status, is returned.
    /// </summary>
    public class FileUploader
    {
        public static FileUploader Current { get; } = new FileUploader();

        /// <summary>
        /// Raised on the sending thread, not the main thread.
        /// </summary>
        public event EventHandler<FileUploadProgress> FileUploadProgress;

        /// <summary>
        /// Posts the file as a multipart form.
        /// </summary>
        public Task<FileUploadResponse> UploadFileAsync(string url, FilePathItem fileItem)
        {
            return UploadFileAsync(url, fileItem, true, null);
        }

        /// <summary>
        /// With isMultipart the file is posted as a multipart form under fileItem.Field; without it
        /// the file alone is the body of a PATCH, as a tus upload link takes it. Headers that belong
        /// to the body, such as Content-Type, are set on the body.
        /// </summary>
        public async Task<FileUploadResponse> UploadFileAsync(string url, FilePathItem fileItem, bool isMultipart, Dictionary<string, string> headers)
        {
            using (var client = new HttpClient())
            using (var file = File.OpenRead(fileItem.Path))
            {
                client.Timeout = new TimeSpan(0, 10, 0);
                var fileContent = new ProgressContent(file, percentage => FileUploadProgress?.Invoke(this, new FileUploadProgress(percentage)));
                fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");

                HttpRequestMessage request;
                if (isMultipart)
                {
                    var multipartContent = new MultipartFormDataContent();
                    multipartContent.Add(fileContent, fileItem.Field, System.IO.Path.GetFileName(fileItem.Path));
                    request = new HttpRequestMessage(HttpMethod.Post, url) { Content = multipartContent };
                }
                else
                {
                    request = new HttpRequestMessage(new HttpMethod("PATCH"), url) { Content = fileContent };
                }

                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        {
                            request.Content.Headers.Remove(header.Key);
                            request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                }

                using (request)
                using (var response = await client.SendAsync(request))
                {
                    string message = await response.Content.ReadAsStringAsync();
                    return new FileUploadResponse(message, (int)response.StatusCode);
                }
            }
        }

        /// <summary>
        /// A file's bytes as a request body, reporting the percentage sent after each block.
        /// </summary>
        class ProgressContent : HttpContent
        {
            readonly Stream file;
            readonly Action<double> progress;

            public ProgressContent(Stream file, Action<double> progress)
            {
                this.file = file;
                this.progress = progress;
            }

            protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
            {
                var buffer = new byte[64 * 1024];
                long sent = 0;
                int read;
                while ((read = await file.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    await stream.WriteAsync(buffer, 0, read);
                    sent += read;
                    progress(sent * 100d / file.Length);
                }
                if (file.Length == 0)
                    progress(100d);
            }

            protected override bool TryComputeLength(out long length)
            {
                length = file.Length;
                return true;
            }
        }
    }
}
