// Backend stand-in (the app's real backend can't be had here): start-up, the in-process start helper
// for tests, and the one dispatcher that matches every path case-insensitively, with or without a
// trailing slash, and always answers the app's API calls with 200 and the JSON envelope.
using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http.Features;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RenmeToServer;

public static class ServerProgram
{
    public static int Main(string[] args)
    {
        string url = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i].StartsWith("--urls=", StringComparison.Ordinal)) url = args[i].Substring(7);
            else if (args[i] == "--urls" && i + 1 < args.Length) url = args[++i];
        }
        url ??= Environment.GetEnvironmentVariable("SERVER_URLS");
        using var server = ServerHost.Start(string.IsNullOrWhiteSpace(url) ? ServerHost.DefaultUrl : url);
        Console.WriteLine($"backend stand-in listening on {server.Url} (Ctrl+C stops it)");
        server.App.WaitForShutdown();
        return 0;
    }
}

/// <summary>A started server: its address, its state, and Dispose to stop it.</summary>
public sealed class RunningServer : IDisposable
{
    public WebApplication App { get; init; }
    public Store Store { get; init; }
    /// <summary>The first bound address, ending in "/", ready to be the app's SERVICE_URL.</summary>
    public string Url { get; init; }
    /// <summary>True when the uploads folder is a temporary one made for this server (removed on Dispose).</summary>
    public bool OwnsUploadDir { get; init; }

    public void Dispose()
    {
        try { App.StopAsync().GetAwaiter().GetResult(); } catch { }
        ((IDisposable)App).Dispose();
        if (OwnsUploadDir) try { Directory.Delete(Store.UploadDir, true); } catch { }
    }
}

/// <summary>Starts the backend stand-in, e.g. <c>using var s = ServerHost.Start("http://127.0.0.1:0");</c> in a test.</summary>
public static class ServerHost
{
    public const string DefaultUrl = "http://127.0.0.1:5080";

    /// <param name="url">The address; only its port is used, on 127.0.0.1. Port 0 picks a free port (read it
    /// back from <see cref="RunningServer.Url"/>).</param>
    /// <param name="seedPath">A seed file; null uses SERVER_SEED or the built-in stubs/Server/seed.json.</param>
    public static RunningServer Start(string url = DefaultUrl, string seedPath = null, bool quiet = false)
    {
        int port = Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Port : 5080;
        seedPath ??= Environment.GetEnvironmentVariable("SERVER_SEED");
        if (string.IsNullOrWhiteSpace(seedPath)) seedPath = null;
        var uploads = Environment.GetEnvironmentVariable("SERVER_UPLOADS");
        bool temporary = string.IsNullOrWhiteSpace(uploads);
        if (temporary)
            uploads = Path.Combine(Path.GetTempPath(), "renmeto-server", $"{Environment.ProcessId}-{Guid.NewGuid():N}");
        var store = Store.Load(seedPath, uploads);
        store.Quiet = quiet;

        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory, Args = Array.Empty<string>() });
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => { k.Listen(System.Net.IPAddress.Loopback, port); k.Limits.MaxRequestBodySize = null; });
        builder.Services.Configure<FormOptions>(o => { o.MultipartBodyLengthLimit = long.MaxValue; o.ValueLengthLimit = int.MaxValue; });
        var app = builder.Build();
        app.Run(http => Dispatcher.Handle(http, store));
        app.StartAsync().GetAwaiter().GetResult();

        var bound = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        return new RunningServer { App = app, Store = store, Url = bound.TrimEnd('/') + "/", OwnsUploadDir = temporary };
    }
}

/// <summary>What a handler sees of one request.</summary>
public sealed class Ctx
{
    public HttpContext Http;
    public Store S;
    public JObject Body = new();
    public IFormCollection Form;
    public User Caller;
    /// <summary>This server's address as the client reached it, ending in "/".</summary>
    public string Base;

    public JToken Tok(string n)
    {
        var t = Body.GetValue(n, StringComparison.OrdinalIgnoreCase);
        return t == null || t.Type == JTokenType.Null ? null : t;
    }

    /// <summary>A body field as text (numbers too), else the query string or a form field of that name, else null.</summary>
    public string Str(string n)
    {
        var t = Tok(n);
        if (t == null)
        {
            var q = Http.Request.Query[n];
            if (q.Count > 0) return q.ToString();
            if (Form != null && Form.TryGetValue(n, out var f)) return f.ToString();
            return null;
        }
        if (t.Type == JTokenType.String) return (string)t;
        if (t.Type == JTokenType.Date) return ((DateTime)t).ToString("o", CultureInfo.InvariantCulture);
        return t is JValue v ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : t.ToString(Formatting.None);
    }

    public string Trim(string n) => Str(n)?.Trim();
    public bool Has(string n) => Tok(n) != null;
    public int Int(string n, int def = 0) => Store.Num(Str(n)) is double d ? (int)d : def;
    public double? Dbl(string n) => Store.Num(Str(n));

    public bool? Bool(string n)
    {
        var s = Trim(n);
        if (string.IsNullOrEmpty(s)) return null;
        if (bool.TryParse(s, out var b)) return b;
        return Store.Num(s) is double d ? d != 0 : null;
    }

    public DateTime? Date(string n)
    {
        var t = Tok(n);
        if (t == null) return null;
        if (t.Type == JTokenType.Date)
        {
            var d = (DateTime)t;
            return d.Kind == DateTimeKind.Local ? d.ToUniversalTime() : DateTime.SpecifyKind(d, DateTimeKind.Utc);
        }
        return DateTime.TryParse(Str(n), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var p)
            ? DateTime.SpecifyKind(p, DateTimeKind.Utc) : null;
    }

    /// <summary>The absolute URL of a stored file name; an absolute URL is kept; empty stays empty.</summary>
    public string Url(string name)
    {
        if (string.IsNullOrWhiteSpace(name)) return "";
        if (name.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || name.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) return name;
        return Base + "uploads/" + Uri.EscapeDataString(name);
    }

    /// <summary>The stored file name of a value the app sends back: a URL of this server's uploads becomes its name.</summary>
    public static string FileName(string value)
    {
        if (string.IsNullOrWhiteSpace(value)) return value;
        value = value.Trim();
        int i = value.IndexOf("/uploads/", StringComparison.OrdinalIgnoreCase);
        return i >= 0 && value.Contains("://") ? Uri.UnescapeDataString(value.Substring(i + 9)) : value;
    }
}

/// <summary>The reply envelope the app's result models parse: {Result, Message, IsEmailExists, Data, RecordCount, GetRecords}.</summary>
public sealed class Env : Dictionary<string, object>
{
    public static Env Make(bool result, string message, object data, int count, bool getRecords = false) => new()
    {
        ["Result"] = result, ["Message"] = message ?? "", ["IsEmailExists"] = false,
        ["Data"] = data, ["RecordCount"] = count, ["GetRecords"] = getRecords
    };

    public static Env Ok(string message, object data = null) =>
        Make(true, message, data, data is System.Collections.IList l ? l.Count : data == null ? 0 : 1);

    /// <summary>A failure the screens show: RecordCount -1 makes list screens display Message.</summary>
    public static Env Fail(string message, int count = -1) => Make(false, message, null, count);

    /// <summary>A list: found → Result true; none → Result false, RecordCount 0, Data [] ("no results").</summary>
    public static Env List<T>(List<T> items, string found, string none, bool getRecords) =>
        items.Count > 0 ? Make(true, found, items, items.Count, getRecords) : Make(false, none, new List<T>(), 0, false);

    public Env With(string key, object value) { this[key] = value; return this; }
}

static class Dispatcher
{
    public sealed record Route(Func<Ctx, object> Handler, bool Token);
    static readonly Dictionary<string, Route> routes = new(StringComparer.OrdinalIgnoreCase);

    public static void Add(string path, Func<Ctx, object> handler, bool token = false) => routes[path.Trim('/')] = new Route(handler, token);

    static Dispatcher()
    {
        Users.Register(); Tours.Register(); Appointments.Register();
        Notifications.Register(); Uploads.Register(); Misc.Register();
    }

    static readonly JsonSerializerSettings json = new()
    {
        NullValueHandling = NullValueHandling.Ignore,
        DateTimeZoneHandling = DateTimeZoneHandling.Utc,
        DateFormatString = "yyyy-MM-dd'T'HH:mm:ss'Z'",
    };

    /// <summary>JSON of a reply with every null member left out (a null in an int/bool field would break the app's parse).</summary>
    public static string Serialize(object o)
    {
        var token = JToken.FromObject(o, JsonSerializer.Create(json));
        foreach (var p in (token is JContainer box ? box.DescendantsAndSelf() : Enumerable.Empty<JToken>()).OfType<JProperty>().Where(p => p.Value.Type == JTokenType.Null).ToList()) p.Remove();
        using var sw = new StringWriter(CultureInfo.InvariantCulture);
        using (var w = new JsonTextWriter(sw) { DateFormatString = json.DateFormatString, DateTimeZoneHandling = DateTimeZoneHandling.Utc })
            token.WriteTo(w);
        return sw.ToString();
    }

    public static Task WriteJson(HttpContext http, object body, int status = 200)
    {
        http.Response.StatusCode = status;
        http.Response.ContentType = "application/json; charset=utf-8";
        return http.Response.WriteAsync(Serialize(body), Encoding.UTF8);
    }

    public static string BaseOf(HttpContext http) => $"{http.Request.Scheme}://{http.Request.Host}{http.Request.PathBase}/";

    public static async Task Handle(HttpContext http, Store store)
    {
        var segs = (http.Request.Path.Value ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (segs.Length >= 2 && segs[^2].Equals("uploads", StringComparison.OrdinalIgnoreCase))
            {
                await Uploads.ServeFile(http, store, Uri.UnescapeDataString(segs[^1]));
                return;
            }
            int v = Array.FindIndex(segs, s => s.Equals("vimeo", StringComparison.OrdinalIgnoreCase));
            if (v >= 0) { await Vimeo.Handle(http, store, segs[(v + 1)..]); return; }
            int m = Array.FindIndex(segs, s => s.Equals("maps", StringComparison.OrdinalIgnoreCase));
            if (m >= 0 && segs.Length > m + 1 && segs[m + 1].Equals("api", StringComparison.OrdinalIgnoreCase))
            {
                await Places.Handle(http, store, segs[(m + 2)..]);
                return;
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"backend stand-in: {http.Request.Path}: {e}");
            if (!http.Response.HasStarted) await WriteJson(http, new { error = e.Message }, 500);
            return;
        }

        // Every API path is Area/Name; anything before those two segments (a path in SERVICE_URL) is ignored.
        var key = segs.Length >= 2 ? segs[^2] + "/" + segs[^1] : string.Join("/", segs);
        if (!routes.TryGetValue(key, out var route))
        {
            await WriteJson(http, Env.Fail($"no such endpoint: {http.Request.Path}"));
            return;
        }

        var ctx = new Ctx { Http = http, S = store, Base = BaseOf(http) };
        object reply;
        try
        {
            if (http.Request.HasFormContentType)
                ctx.Form = await http.Request.ReadFormAsync();
            else
            {
                using var reader = new StreamReader(http.Request.Body, Encoding.UTF8);
                var text = await reader.ReadToEndAsync();
                if (!string.IsNullOrWhiteSpace(text))
                {
                    var token = JToken.Parse(text);
                    if (token is JObject o) ctx.Body = o;
                    else if (token.Type == JTokenType.String) ctx.Body = new JObject { ["Value"] = token };
                }
            }
        }
        catch (Exception)
        {
            await WriteJson(http, Env.Fail("the request body is not valid JSON."));
            return;
        }

        try
        {
            lock (store)
            {
                ctx.Caller = store.UserByToken(http.Request.Headers["AccessToken"].ToString());
                reply = route.Token && ctx.Caller == null ? Env.Fail("TOKEN_INVALID") : route.Handler(ctx);
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"backend stand-in: {key}: {e}");
            reply = Env.Fail("server error: " + e.Message);
        }
        if (Environment.GetEnvironmentVariable("SERVER_LOG") == "1" && reply is Env env)
            Console.WriteLine($"{http.Request.Method} {key} -> {env["Result"]} \"{env["Message"]}\"");
        await WriteJson(http, reply);
    }
}
