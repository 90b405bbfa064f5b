// Backend stand-in (the app's real backend can't be had here): multipart uploads (profile image and
// logo, tour images, tour videos), the files they store served back by URL, and the
// Vimeo calls the app makes (answered under "vimeo/", the same paths as api.vimeo.com).
using Microsoft.AspNetCore.StaticFiles;
using Newtonsoft.Json.Linq;

namespace RenmeToServer;

static class Uploads
{
    static readonly FileExtensionContentTypeProvider types = new();
    static readonly string[] imageExt = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp", ".heic", ".heif" };
    static readonly string[] videoExt = { ".mp4", ".mov", ".m4v", ".3gp", ".avi", ".mkv", ".webm" };

    public static void Register()
    {
        Dispatcher.Add("Users/UploadUserProfileImage", c => Save(c, "profile", false));
        Dispatcher.Add("Users/UploadUserProfileLogo", c => Save(c, "logo", false));
        Dispatcher.Add("Tours/UploadFeaturedImage", c => Save(c, "featured", false));
        Dispatcher.Add("Tours/UploadTourVideoOnVimeo_v1", VideoToVimeo, token: true);
    }

    static bool LooksLikeImage(byte[] h) =>
        h.Length >= 4 && ((h[0] == 0x89 && h[1] == 'P' && h[2] == 'N' && h[3] == 'G') || (h[0] == 0xFF && h[1] == 0xD8)
        || (h[0] == 'G' && h[1] == 'I' && h[2] == 'F') || (h[0] == 'B' && h[1] == 'M') || (h.Length >= 12 && h[8] == 'W' && h[9] == 'E' && h[10] == 'B' && h[11] == 'P'));

    /// <summary>Stores the first file of the form; Data is its stored name (what the app sends back as UserImage,
    /// FeaturedImage …), FilePath its absolute URL.</summary>
    static object Save(Ctx c, string kind, bool video)
    {
        var stored = StoreFile(c, kind, video, out var error);
        if (stored == null) return error;
        return Env.Ok("file uploaded.", stored).With("FilePath", c.Url(stored)).With("ThumbPath", video ? c.Url("seed-video-thumb.png") : c.Url(stored));
    }

    static string StoreFile(Ctx c, string kind, bool video, out Env error)
    {
        error = null;
        var f = c.Form?.Files.FirstOrDefault();
        if (f == null || f.Length == 0) { error = Env.Fail("no file received."); return null; }
        var ext = Path.GetExtension(Path.GetFileName(f.FileName ?? "")).ToLowerInvariant();
        var head = new byte[12];
        using (var s = f.OpenReadStream()) head = head[..s.Read(head, 0, head.Length)];
        if (video ? !(videoExt.Contains(ext) || ext == "") : !(imageExt.Contains(ext) || LooksLikeImage(head)))
        {
            error = Env.Fail(video ? "the file is not a video." : "the file is not an image.");
            return null;
        }
        if (ext == "" || (!video && !imageExt.Contains(ext))) ext = video ? ".mp4" : ".jpg";
        var name = $"{kind}-{Guid.NewGuid():N}{ext}";
        using (var o = File.Create(Path.Combine(c.S.UploadDir, name))) f.CopyTo(o);
        return name;
    }

    static object VideoToVimeo(Ctx c)
    {
        var stored = StoreFile(c, "tour", true, out var error);
        if (stored == null) return error;
        var len = new FileInfo(Path.Combine(c.S.UploadDir, stored)).Length;
        var v = new Video { Id = c.S.NewVideoId(), Name = "RecordedTourVideo", File = stored, Size = len, Received = len, UserID = c.Caller.UserID, Created = DateTime.UtcNow };
        c.S.VimeoVideos.Add(v);
        return Env.Ok("video uploaded.", v.Id).With("FilePath", c.Url(stored)).With("ThumbPath", c.Url("seed-video-thumb.png"));
    }

    public static string ContentType(string name) => types.TryGetContentType(name, out var t) ? t : "application/octet-stream";

    /// <summary>GET uploads/{name}: a stored upload, or the placeholder PNG/MP4 for the seed's "seed-*" names.</summary>
    public static Task ServeFile(HttpContext http, Store store, string name)
    {
        name = Path.GetFileName(name ?? "");
        var path = Path.Combine(store.UploadDir, name);
        if (name.Length > 0 && File.Exists(path))
            return TypedResults.PhysicalFile(path, ContentType(name), enableRangeProcessing: true).ExecuteAsync(http);
        if (name.StartsWith("seed-", StringComparison.OrdinalIgnoreCase))
        {
            bool video = videoExt.Contains(Path.GetExtension(name).ToLowerInvariant());
            return TypedResults.Bytes(Resource.Bytes(video ? "placeholder.mp4" : "placeholder.png"), video ? "video/mp4" : "image/png", enableRangeProcessing: true).ExecuteAsync(http);
        }
        http.Response.StatusCode = 404;
        return Task.CompletedTask;
    }
}

/// <summary>
/// The Vimeo API paths the app uses, under "vimeo/": GET me/videos/{id},
/// POST me/videos (tus create, {name, upload:{approach, size}}), and the upload_link it hands out,
/// vimeo/upload/{id}, which takes PATCH (tus, Upload-Offset) or a POST of the whole file.
/// </summary>
static class Vimeo
{
    static Task Json(HttpContext http, object o, int status = 200) => Dispatcher.WriteJson(http, o, status);

    /// <summary>A video's page, the link a tour shares.</summary>
    public static string Link(string id) => "https://vimeo.com/" + id;

    public static async Task Handle(HttpContext http, Store store, string[] segs)
    {
        var method = http.Request.Method.ToUpperInvariant();
        var baseUrl = Dispatcher.BaseOf(http);
        var path = segs.Select(s => s.ToLowerInvariant()).ToArray();
        if (path.Length >= 2 && path[0] == "upload")
        {
            await Upload(http, store, segs[1], method, baseUrl);
            return;
        }
        // A bearer Authorization header is required, as on Vimeo; its token is not checked (the app's
        // VIMEO_TOKEN setting may be empty here).
        var auth = http.Request.Headers.Authorization.ToString().Trim();
        if (!auth.StartsWith("bearer", StringComparison.OrdinalIgnoreCase))
        {
            await Json(http, new { error = "You must provide a valid authenticated access token.", error_code = 8000 }, 401);
            return;
        }
        if (path.SequenceEqual(new[] { "me", "videos" }) && method == "POST")
        {
            JObject body;
            try { body = JObject.Parse(await new StreamReader(http.Request.Body).ReadToEndAsync()); }
            catch { await Json(http, new { error = "The request body is not valid JSON.", error_code = 2204 }, 400); return; }
            var size = (long?)body.SelectToken("upload.size") ?? 0;
            var approach = (string)body.SelectToken("upload.approach") ?? "tus";
            if (size <= 0 || (approach != "tus" && approach != "post"))
            {
                await Json(http, new { error = "upload.size (bytes) and upload.approach \"tus\" are required.", error_code = 2204 }, 400);
                return;
            }
            Video v;
            lock (store)
            {
                v = new Video { Id = store.NewVideoId(), Name = (string)body["name"] ?? "Untitled", Size = size, Created = DateTime.UtcNow };
                v.File = $"vimeo-{v.Id}.mp4";
                store.VimeoVideos.Add(v);
            }
            await Json(http, Describe(v, baseUrl, true));
            return;
        }
        string id = path.Length == 3 && path[0] == "me" && path[1] == "videos" ? segs[2] : null;
        Video video;
        lock (store) video = id == null ? null : store.VimeoVideos.FirstOrDefault(x => x.Id == id);
        if (id != null && video == null) { await Json(http, new { error = "The requested video couldn't be found.", error_code = 5000 }, 404); return; }
        if (video != null && method == "GET") { await Json(http, Describe(video, baseUrl, false)); return; }
        await Json(http, new { error = $"{method} vimeo/{string.Join('/', segs)} is not a Vimeo call this server answers.", error_code = 2000 }, 404);
    }

    static object Describe(Video v, string baseUrl, bool withUpload)
    {
        bool done = v.Received >= v.Size && v.Size > 0;
        // Vimeo reports a video's real length in seconds, keeps it transcoding for a while after
        // the upload ends, generates its own thumbnails and echoes the approach the client chose.
        // This stub does less: it marks a video available, with transcode complete and a duration
        // of 1, as soon as every byte has arrived (0 before). It also always points pictures at
        // one fixed placeholder image and always reports the approach as "tus", even for a "post"
        // upload.
        var d = new Dictionary<string, object>
        {
            ["uri"] = "/videos/" + v.Id, ["name"] = v.Name, ["link"] = Link(v.Id),
            ["status"] = done ? "available" : "uploading", ["duration"] = done ? 1 : 0, ["created_time"] = v.Created,
            ["upload"] = new Dictionary<string, object>
            {
                ["status"] = done ? "complete" : "in_progress", ["approach"] = "tus", ["size"] = v.Size,
                ["upload_link"] = withUpload ? baseUrl + "vimeo/upload/" + v.Id : null,
            },
            ["transcode"] = new { status = done ? "complete" : "in_progress" },
            ["pictures"] = new { sizes = new[] { new { width = 640, height = 360, link = baseUrl + "uploads/seed-video-thumb.png" } } },
            ["files"] = done
                ? new[] { new { quality = "sd", type = "video/mp4", width = 640, height = 360, link = baseUrl + "uploads/" + Uri.EscapeDataString(v.File), size = v.Size } }
                : Array.Empty<object>(),
        };
        return d;
    }

    static async Task Upload(HttpContext http, Store store, string id, string method, string baseUrl)
    {
        Video v;
        lock (store) v = store.VimeoVideos.FirstOrDefault(x => x.Id == id);
        http.Response.Headers["Tus-Resumable"] = "1.0.0";
        if (v == null) { http.Response.StatusCode = 404; return; }
        var path = Path.Combine(store.UploadDir, v.File);
        if (method == "PATCH")
        {
            if (!long.TryParse(http.Request.Headers["Upload-Offset"].ToString(), out var offset) || offset != v.Received)
            {
                http.Response.Headers["Upload-Offset"] = v.Received.ToString();
                http.Response.StatusCode = 409;
                return;
            }
            await using (var o = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
            {
                o.Seek(offset, SeekOrigin.Begin);
                await http.Request.Body.CopyToAsync(o);
                lock (store) v.Received = o.Position;
            }
            http.Response.Headers["Upload-Offset"] = v.Received.ToString();
            http.Response.StatusCode = 204;
            return;
        }
        if (method == "POST")
        {
            // A whole-file upload (the app's FileUploader posts a multipart form, or a raw body).
            await using (var o = File.Create(path))
            {
                if (http.Request.HasFormContentType)
                {
                    var f = (await http.Request.ReadFormAsync()).Files.FirstOrDefault();
                    if (f != null) await f.CopyToAsync(o);
                }
                else await http.Request.Body.CopyToAsync(o);
                lock (store) { v.Received = o.Length; if (v.Received > 0) v.Size = v.Received; }
            }
            if (v.Received == 0) { await Json(http, new { error = "no file received.", error_code = 2204 }, 400); return; }
            http.Response.Headers["Upload-Offset"] = v.Received.ToString();
            await Json(http, Describe(v, baseUrl, false));
            return;
        }
        // Vimeo's tus upload link also answers HEAD with the current Upload-Offset, so a client
        // can check progress and resume. In this stub, HEAD gets 405 like any other method that is
        // not PATCH or POST.
        http.Response.StatusCode = 405;
    }
}
