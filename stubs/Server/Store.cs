// Backend stand-in (the app's real backend can't be had here): the in-memory state, seeded at start
// from seed.json, and the helpers every area uses (ids, tokens, mail, notifications, distances).
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace RenmeToServer;

public class Addr
{
    public string Address = "", Address2 = "", State = "", Zip = "", Latitude = "", Longitude = "";
}

public class User
{
    public string UserID, Email, Password, FullName, CompanyName, Address, City, State, Zip, Mobile, Website, License;
    public string Image, Logo, FacebookId, TwitterId, LinkedinId, InstagramId, DeviceToken;
    public int UserTypeID, DeviceType, IsActive = 1, CreatedDaysAgo;
    public double Latitude, Longitude;
    public double? CurrentLatitude, CurrentLongitude;
    /// <summary>Set only by Subscription/Subscribe: no seed file can make a user a member.</summary>
    [JsonIgnore] public bool IsSubscribed;
    public bool IsCheckIn, IsScheduleCheckIn, IsCompanyAddressEnabled;
    public bool IsNotificationEnabled = true, IsMailEnabled = true, IsMessageEnabled = true;
    public Addr CompanyAddress, CheckInAddress;
    public string ReferralCodeUsed;
    public DateTime CreatedDate;
}

public class Tour
{
    public string TourId, UserID, SellerName, Email, PropertyTypeID, StatusTypeID, Status;
    public string Address, Address2, ShortAddress, City, State, Zip, MLS;
    public string FeaturedImage, FeaturedVideo, FeaturedVideoThumb, BrandedVideo, BrandedVideoThumb, TourVideoPath, TourVideoThumb;
    public bool IsAuthorised, Notify;
    public int Bed, Bath, CreatedDaysAgo;
    public double Price, Latitude, Longitude;
    public DateTime CreatedDate;
}

public class Appointment
{
    public string AppointmentId, UserId, AgentId, TourId, Status = "Active", Time, At;
    public int DayOffset;
    public DateTime On, Created;
}

public class Connection { public string A, B; public int DaysAgo; public DateTime Created; }
public class Favourite { public string UserID, TourID; public DateTime Created; }
public class Notification { public int NotificationID; public string UserID, Name, Message, TourId; public int type; public DateTime Created; }
public class Schedule { public int ScheduleCheckInId; public string UserId, DayIds, FromTime, ToTime; }
public class Referral { public string Code, ByUserId, FriendName, FriendEmail, UsedBy; public DateTime Created; }
public class ResetCode { public string Email, Code; public int UserTypeID; public DateTime Expires; }
public class Video { public string Id, Name, File, UserID; public long Size, Received; public DateTime Created; }
public class Subscription { public string UserId, ProductType, OrderId, Receipt; public int DeviceType; public DateTime Created; }
public class Place { public string PlaceId, Street, City, State, Zip; public double Lat, Lng; }
public class Item { public string ID, Name; public int Mode; }
public class Mail { public string To, Text; public DateTime At; }

public class Plan
{
    public int Mode;
    public string ProductType, UserType, NoOfRooms, NoOfTours, Time, Price, Description, Text1, Text2, Text3, Text4, Text5, Text6;
    public List<string> lstText = new();
}

/// <summary>All the server's state. Every request runs under a lock on the one Store instance.</summary>
public class Store
{
    public List<User> Users = new();
    public List<Tour> Tours = new();
    public List<Appointment> Appointments = new();
    public List<Connection> Connections = new();
    public List<Favourite> Favourites = new();
    public List<Notification> Notifications = new();
    public List<Schedule> Schedules = new();
    public List<Referral> Referrals = new();
    public List<ResetCode> ResetCodes = new();
    public List<Video> VimeoVideos = new();
    public List<Subscription> Subscriptions = new();
    public List<Place> Places = new();
    public List<Plan> Plans = new();
    public List<Item> PropertyType = new(), RoomType = new(), StatusType = new();
    public List<string> ScheduleType = new();

    /// <summary>Mail and text messages the real service would send; also written to the console.</summary>
    [JsonIgnore] public List<Mail> Outbox = new();
    [JsonIgnore] public Dictionary<string, string> Tokens = new();
    [JsonIgnore] public string UploadDir;
    [JsonIgnore] public bool Quiet;
    int nextUser, nextNotification, nextSchedule, nextVideo;

    public static Store Load(string seedPath, string uploadDir)
    {
        string json = seedPath != null ? File.ReadAllText(seedPath) : Resource.Text("seed.json");
        var s = JsonConvert.DeserializeObject<Store>(json);
        s.UploadDir = uploadDir;
        Directory.CreateDirectory(uploadDir);
        var now = DateTime.UtcNow;
        foreach (var u in s.Users)
        {
            u.CreatedDate = now.AddDays(-u.CreatedDaysAgo);
            u.Email = u.Email?.Trim();
        }
        foreach (var t in s.Tours)
        {
            t.CreatedDate = now.AddDays(-t.CreatedDaysAgo);
            var st = s.StatusType.FirstOrDefault(x => x.ID == t.StatusTypeID || Eq(x.Name, t.Status));
            t.StatusTypeID = st?.ID; t.Status = st?.Name;
        }
        foreach (var a in s.Appointments)
        {
            // Seeded appointments are relative to today, so "upcoming" ones stay upcoming.
            var at = TimeSpan.Parse(a.At ?? "15:00", CultureInfo.InvariantCulture);
            a.On = DateTime.SpecifyKind(now.Date.AddDays(a.DayOffset).Add(at), DateTimeKind.Utc);
            a.Created = now.AddDays(-3);
            a.Time = a.On.ToString("HH:mm:00", CultureInfo.InvariantCulture);
        }
        foreach (var c in s.Connections) c.Created = now.AddDays(-c.DaysAgo);
        foreach (var f in s.Favourites) f.Created = now.AddDays(-1);
        foreach (var n in s.Notifications) n.Created = now.AddHours(-n.NotificationID);
        foreach (var v in s.VimeoVideos) { v.Created = now; if (v.Size == 0) v.Size = v.Received = 1; }
        s.nextUser = s.Users.Select(u => int.TryParse(u.UserID, out var i) ? i : 0).DefaultIfEmpty(1000).Max() + 1;
        s.nextNotification = s.Notifications.Select(n => n.NotificationID).DefaultIfEmpty(0).Max() + 1;
        s.nextSchedule = s.Schedules.Select(x => x.ScheduleCheckInId).DefaultIfEmpty(0).Max() + 1;
        s.nextVideo = s.VimeoVideos.Select(v => int.TryParse(v.Id, out var i) ? i : 0).DefaultIfEmpty(300000).Max() + 1;
        return s;
    }

    public static bool Eq(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

    public string NewUserId() => (nextUser++).ToString(CultureInfo.InvariantCulture);
    public int NewScheduleId() => nextSchedule++;
    public string NewVideoId() => (nextVideo++).ToString(CultureInfo.InvariantCulture);

    public User User(string id) => string.IsNullOrWhiteSpace(id) ? null : Users.FirstOrDefault(u => u.UserID == id.Trim());
    public Tour Tour(string id) => string.IsNullOrWhiteSpace(id) ? null : Tours.FirstOrDefault(t => Eq(t.TourId, id));
    public User UserByToken(string token) => !string.IsNullOrEmpty(token) && Tokens.TryGetValue(token.Trim(), out var id) ? User(id) : null;

    public string NewToken(User u)
    {
        var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
        Tokens[token] = u.UserID;
        return token;
    }

    public static string Code(int digits) =>
        RandomNumberGenerator.GetInt32((int)Math.Pow(10, digits - 1), (int)Math.Pow(10, digits)).ToString(CultureInfo.InvariantCulture);

    // ---- connections (unordered pairs) ----
    public bool Connected(string a, string b) => Connections.Any(c => (c.A == a && c.B == b) || (c.A == b && c.B == a));
    public Connection ConnectionOf(string a, string b) => Connections.FirstOrDefault(c => (c.A == a && c.B == b) || (c.A == b && c.B == a));
    public IEnumerable<(User user, DateTime since)> ConnectedUsers(string id) =>
        Connections.Where(c => c.A == id || c.B == id)
                   .Select(c => (User(c.A == id ? c.B : c.A), c.Created))
                   .Where(x => x.Item1 != null);

    // ---- outgoing messages ----
    public void SendMail(string to, string text)
    {
        Outbox.Add(new Mail { To = to, Text = text, At = DateTime.UtcNow });
        Console.WriteLine($"mail to {to}: {text}");
    }

    public void SendText(string number, string text)
    {
        Outbox.Add(new Mail { To = number, Text = text, At = DateTime.UtcNow });
        Console.WriteLine($"sms to {number}: {text}");
    }

    /// <summary>
    /// Records a notification for a user, with the app's type number (CrossPushNotificationListener):
    /// agent 1 new appointment, 2 appointment cancelled, 4 new lead, 7 lender connected, 8 lead left,
    /// 11 lender left, 13 plain alert, 14 update-tour reminder; lender 5 plain alert, 6 agent
    /// connected, 10 agent left, 13 plain alert; buyer 3 appointment changed by the agent, 12 new
    /// tour, 15 tour price/status changed. 0 is a list-only entry with no push navigation.
    /// </summary>
    public void Notify(User to, int type, string name, string message, string tourId = null)
    {
        if (to == null) return;
        Notifications.Add(new Notification
        {
            NotificationID = nextNotification++, UserID = to.UserID, type = type, Name = name ?? "",
            Message = message ?? "", TourId = tourId ?? "", Created = DateTime.UtcNow
        });
        if (to.IsNotificationEnabled && !Quiet)
            Console.WriteLine($"push to {to.Email} (type {type}): {message}");
    }

    // ---- geometry ----
    public static double Km(double lat1, double lng1, double lat2, double lng2)
    {
        double r(double d) => d * Math.PI / 180;
        var dLat = r(lat2 - lat1); var dLng = r(lng2 - lng1);
        var h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(r(lat1)) * Math.Cos(r(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
        return 6371 * 2 * Math.Atan2(Math.Sqrt(h), Math.Sqrt(1 - h));
    }

    /// <summary>Parses a coordinate or amount written with '.' or ',' as the decimal point.</summary>
    public static double? Num(string s)
    {
        if (string.IsNullOrWhiteSpace(s)) return null;
        s = s.Trim();
        if (!s.Contains('.') && s.Count(ch => ch == ',') == 1) s = s.Replace(',', '.');
        return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : null;
    }

    public static string Coord(double d) => d.ToString("0.0######", CultureInfo.InvariantCulture);

    /// <summary>Looks an address up in the seeded places and the tours, for callers that sent no coordinates.</summary>
    public (double lat, double lng)? Geocode(string address)
    {
        if (string.IsNullOrWhiteSpace(address)) return null;
        string street = address.Split(',')[0].Trim();
        var p = Places.FirstOrDefault(x => Eq(x.Street, street));
        if (p != null) return (p.Lat, p.Lng);
        var t = Tours.FirstOrDefault(x => Eq((x.Address ?? "").Split(',')[0], street));
        return t != null ? (t.Latitude, t.Longitude) : null;
    }
}

static class Resource
{
    public static Stream Open(string name) => Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
    public static string Text(string name) { using var r = new StreamReader(Open(name)); return r.ReadToEnd(); }
    public static byte[] Bytes(string name) { using var s = Open(name); using var m = new MemoryStream(); s.CopyTo(m); return m.ToArray(); }
}
