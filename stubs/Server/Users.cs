// Backend stand-in (the app's real backend can't be had here): the Users/* endpoints the app's
// (missing) UserServices call: login, registration, profile, connections, nearby agents/lenders,
// location, settings, invitations and the agent check-in set-up.
using System.Globalization;

namespace RenmeToServer;

static class Users
{
    public const string Mismatch = "e-mail / password does not match.";

    public static void Register()
    {
        Dispatcher.Add("Users/Login", Login);
        Dispatcher.Add("Users/AutoLogin", AutoLogin);
        Dispatcher.Add("Users/Registration", Registration);
        Dispatcher.Add("Users/UpdateUserProfile", UpdateProfile);
        Dispatcher.Add("Users/GetAgentLendersById", GetAgentLendersById);
        Dispatcher.Add("Users/ConnectToAgentLenders", Connect);
        Dispatcher.Add("Users/ListConnectedAgentLenders", ListConnected);
        Dispatcher.Add("Users/GetListOfUsersOfAgentLender", Leads);
        Dispatcher.Add("Users/GetNearbyAgentsorLenders", Nearby);
        Dispatcher.Add("Users/UpdateUserCurrentLocation", UpdateLocation);
        Dispatcher.Add("Users/UserSettings", Settings);
        Dispatcher.Add("Users/InviteAgentLenders", InviteAgentLenders);
        Dispatcher.Add("Users/InviteAgent", InviteAgent);
        Dispatcher.Add("Users/InviteUsers", InviteUsers);
        Dispatcher.Add("Users/GetScheduleTypeData", c => Env.Ok("schedule types.", c.S.ScheduleType.Select(s => new { ScheduleType = s }).ToList()));
        Dispatcher.Add("Users/GetScheduleCheckIn", GetSchedules);
        Dispatcher.Add("Users/InsertUserScheduleCheckIn", InsertSchedule);
        Dispatcher.Add("Users/DeleteUserScheduleCheckIn", DeleteSchedule);
        Dispatcher.Add("Users/AddressCheckIn", c => SaveOrGetAddress(c, company: true));
        Dispatcher.Add("Users/Address", c => SaveOrGetAddress(c, company: false));
    }

    public static string TypeName(int t) => t == 1 ? "agent" : t == 2 ? "lender" : "user";

    /// <summary>The user as the app's UserModel / login Data reads it. No password, no nulls in value fields.</summary>
    public static Dictionary<string, object> Dto(Ctx c, User u, string viewerId = null, string accessToken = null)
    {
        var now = DateTime.UtcNow;
        var pos = Position(c.S, u, null);
        var d = new Dictionary<string, object>
        {
            ["UserID"] = u.UserID, ["UserTypeID"] = u.UserTypeID, ["UserType"] = u.UserTypeID,
            ["FullName"] = u.FullName ?? "", ["Email"] = u.Email ?? "", ["Mobile"] = u.Mobile ?? "",
            ["Address"] = u.Address ?? "", ["City"] = u.City ?? "", ["State"] = u.State ?? "", ["Zip"] = u.Zip ?? "",
            ["CompanyName"] = u.CompanyName ?? "", ["Website"] = u.Website ?? "", ["License"] = u.License ?? "",
            ["UserImage"] = u.Image ?? "", ["UserLogo"] = u.Logo ?? "",
            ["ImageFilePath"] = c.Url(u.Image), ["LogoFilePath"] = c.Url(u.Logo),
            ["Latitude"] = u.Latitude, ["Longitude"] = u.Longitude,
            ["CurrentLatitude"] = pos?.lat ?? 0, ["CurrentLongitude"] = pos?.lng ?? 0,
            ["FacebookId"] = u.FacebookId ?? "", ["TwitterId"] = u.TwitterId ?? "",
            ["LinkedinId"] = u.LinkedinId ?? "", ["InstagramId"] = u.InstagramId ?? "",
            ["IsActive"] = u.IsActive, ["IsSubscribed"] = u.IsSubscribed,
            ["IsCompanyAddressEnabled"] = u.IsCompanyAddressEnabled, ["IsCheckIn"] = u.IsCheckIn, ["IsScheduleCheckIn"] = u.IsScheduleCheckIn,
            ["IsNotificationEnabled"] = u.IsNotificationEnabled, ["IsMailEnabled"] = u.IsMailEnabled, ["IsMessageEnabled"] = u.IsMessageEnabled,
            ["BadgeCount"] = c.S.Notifications.Count(n => n.UserID == u.UserID),
            ["UpcomingAppointmentCount"] = c.S.Appointments.Count(a => a.Status != "Cancel" && a.On >= now && (u.UserTypeID == 1 ? a.AgentId : a.UserId) == u.UserID),
            ["CreatedDate"] = u.CreatedDate,
            ["IsSelected"] = viewerId != null && c.S.Connected(viewerId, u.UserID),
        };
        if (accessToken != null) d["AccessToken"] = accessToken;
        return d;
    }

    /// <summary>
    /// Where an agent or lender is shown at a moment: the company address when that is enabled; while
    /// checked in (all day, or inside a schedule) the reported current location; a scheduled user
    /// outside the schedule at the check-in address; otherwise the last reported location or the
    /// profile's coordinates (2.30/0 means "not given").
    /// </summary>
    public static (double lat, double lng)? Position(Store s, User u, DateTime? localTime)
    {
        (double, double)? of(Addr a) => a != null && Store.Num(a.Latitude) is double la && Store.Num(a.Longitude) is double lo ? (la, lo) : null;
        (double, double)? current = u.CurrentLatitude is double cl && u.CurrentLongitude is double cg ? (cl, cg) : null;
        (double, double)? profile = Math.Abs(u.Latitude) > 0.0001 && !(u.Latitude == 2.30 && u.Longitude == 2.30) ? (u.Latitude, u.Longitude) : null;
        if (u.IsCompanyAddressEnabled && of(u.CompanyAddress) is { } company) return company;
        if (u.IsCheckIn && u.IsScheduleCheckIn && localTime is DateTime t && !InSchedule(s, u, t))
            return of(u.CheckInAddress) ?? of(u.CompanyAddress) ?? profile ?? current;
        return current ?? profile ?? of(u.CheckInAddress) ?? of(u.CompanyAddress);
    }

    static bool InSchedule(Store s, User u, DateTime t)
    {
        var day = ((int)t.DayOfWeek + 1).ToString(CultureInfo.InvariantCulture); // 1 = Sunday … 7 = Saturday
        return s.Schedules.Where(x => x.UserId == u.UserID && x.DayIds.Split(',').Contains(day)).Any(x =>
            TimeSpan.TryParse(x.FromTime, CultureInfo.InvariantCulture, out var f) && TimeSpan.TryParse(x.ToTime, CultureInfo.InvariantCulture, out var to)
            && t.TimeOfDay >= f && t.TimeOfDay <= to);
    }

    static User FindAccount(Ctx c, bool withPassword, out Env error)
    {
        error = null;
        var email = c.Trim("Email");
        int type = c.Int("UserTypeID", c.Int("UserType"));
        var u = c.S.Users.FirstOrDefault(x => Store.Eq(x.Email, email) && x.UserTypeID == type);
        if (u == null || (withPassword && (string.IsNullOrEmpty(u.Password) || u.Password != c.Str("Password"))))
        {
            error = Env.Fail(Mismatch);
            return null;
        }
        // The app always sends its device type (1 iOS, 2 Android) so pushes can reach it; without one
        // no device token can be registered.
        int device = c.Int("DeviceType");
        if (device != 1 && device != 2)
        {
            error = Env.Fail("TOKEN_INVALID");
            return null;
        }
        u.DeviceType = device;
        u.DeviceToken = c.Str("DeviceToken") ?? "";
        return u;
    }

    static object Login(Ctx c)
    {
        var u = FindAccount(c, true, out var error);
        return u == null ? error : Env.Ok("login successful.", Dto(c, u, null, c.S.NewToken(u)));
    }

    static object AutoLogin(Ctx c)
    {
        var u = FindAccount(c, false, out var error);
        if (u == null) return error;
        var token = c.Http.Request.Headers["AccessToken"].ToString();
        return Env.Ok("login successful.", Dto(c, u, null, c.S.UserByToken(token) == u ? token : c.S.NewToken(u)));
    }

    static object Registration(Ctx c)
    {
        int type = c.Int("UserType", c.Int("UserTypeID"));
        var email = c.Trim("Email");
        if (type < 1 || type > 3) return Env.Fail("unknown user type.");
        if (string.IsNullOrEmpty(email) || !email.Contains('@')) return Env.Fail("a valid e-mail is required.");
        if (string.IsNullOrWhiteSpace(c.Str("FullName"))) return Env.Fail("a name is required.");
        if (c.S.Users.Any(x => Store.Eq(x.Email, email) && x.UserTypeID == type))
            return Env.Make(true, "e-mail already exists.", null, 0).With("IsEmailExists", true);
        var password = c.Str("Password") ?? "";
        if (type != 3)
        {
            // Agents and lenders sign up with a password and the terms box ticked (IsActive 1); the
            // quick sign-up of a buyer from a tour has no password (it can be set by forgot-password).
            if (password.Length < 6) return Env.Fail("a password of at least 6 characters is required.");
            if (c.Int("IsActive") != 1) return Env.Fail("please accept the terms to register.");
        }
        else if (password.Length > 0 && password.Length < 6) return Env.Fail("a password of at least 6 characters is required.");

        var u = new User
        {
            UserID = c.S.NewUserId(), UserTypeID = type, Email = email, Password = password, CreatedDate = DateTime.UtcNow,
            IsActive = c.Int("IsActive", 1),
        };
        Apply(c, u);
        c.S.Users.Add(u);
        c.S.SendMail(u.Email, $"welcome to RenmeTo, {u.FullName}: your {TypeName(type)} account is ready.");
        return Env.Ok("registration successful.", Dto(c, u, null, c.S.NewToken(u)));
    }

    /// <summary>Copies the profile fields present in the body; null, "" for images and "0" for social ids mean "keep".</summary>
    static void Apply(Ctx c, User u)
    {
        string keep(string name, string old) => c.Str(name) is string v ? v.Trim() : old;
        u.FullName = keep("FullName", u.FullName); u.CompanyName = keep("CompanyName", u.CompanyName);
        u.Address = keep("Address", u.Address); u.City = keep("City", u.City); u.State = keep("State", u.State);
        u.Zip = keep("Zip", u.Zip); u.Mobile = keep("Mobile", u.Mobile); u.Website = keep("Website", u.Website);
        u.License = keep("License", u.License);
        if (!string.IsNullOrWhiteSpace(c.Str("UserImage"))) u.Image = Ctx.FileName(c.Str("UserImage"));
        if (!string.IsNullOrWhiteSpace(c.Str("UserLogo"))) u.Logo = Ctx.FileName(c.Str("UserLogo"));
        string social(string name, string old) => c.Str(name) is string v ? (v.Trim() == "0" ? "" : v.Trim()) : old;
        u.FacebookId = social("FacebookId", u.FacebookId); u.TwitterId = social("TwitterId", u.TwitterId);
        u.LinkedinId = social("LinkedinId", u.LinkedinId); u.InstagramId = social("InstagramId", u.InstagramId);
        double lat = c.Dbl("Latitude") ?? 0, lng = c.Dbl("Longitude") ?? 0;
        if (Math.Abs(lat) > 0.0001 && !(lat == 2.30 && lng == 2.30)) { u.Latitude = lat; u.Longitude = lng; }
        else if (u.Latitude == 0 && c.S.Geocode(u.Address) is { } g) { u.Latitude = g.lat; u.Longitude = g.lng; }
        if (c.Int("DeviceType") is 1 or 2) { u.DeviceType = c.Int("DeviceType"); u.DeviceToken = c.Str("DeviceToken") ?? ""; }
    }

    static object UpdateProfile(Ctx c)
    {
        var u = c.S.User(c.Str("UserID") ?? c.Str("UserId"));
        if (u == null) return Env.Fail("user not found.");
        var email = c.Trim("Email");
        if (!string.IsNullOrEmpty(email) && !Store.Eq(email, u.Email))
        {
            if (!email.Contains('@')) return Env.Fail("a valid e-mail is required.");
            if (c.S.Users.Any(x => x != u && Store.Eq(x.Email, email) && x.UserTypeID == u.UserTypeID))
                return Env.Fail("e-mail already exists.").With("IsEmailExists", true);
            u.Email = email;
        }
        var password = c.Str("Password");
        if (!string.IsNullOrEmpty(password))
        {
            if (password.Length < 6) return Env.Fail("a password of at least 6 characters is required.");
            u.Password = password;
        }
        if (c.Has("IsActive")) u.IsActive = c.Int("IsActive");
        Apply(c, u);
        return Env.Ok("profile updated.", Dto(c, u));
    }

    static object GetAgentLendersById(Ctx c)
    {
        int type = c.Int("UserTypeID");
        var email = c.Trim("Email"); var name = c.Trim("FullName"); var me = c.Trim("UserID");
        bool typeOk(User x) => type is 1 or 2 ? x.UserTypeID == type : x.UserTypeID != 3;
        var found = c.S.Users.Where(x => x.UserID != me && typeOk(x)).FirstOrDefault(x =>
            !string.IsNullOrEmpty(email) ? Store.Eq(x.Email, email) : !string.IsNullOrEmpty(name) && Store.Eq(x.FullName, name));
        return found == null
            ? Env.Fail($"no {(type is 1 or 2 ? TypeName(type) : "agent or lender")} found.", 0)
            : Env.Ok($"{TypeName(found.UserTypeID)} found.", Dto(c, found, string.IsNullOrEmpty(me) ? null : me));
    }

    /// <summary>Mode 1 connects the two users, Mode 2 disconnects them (either direction).</summary>
    static object Connect(Ctx c)
    {
        var me = c.S.User(c.Str("UserID") ?? c.Str("UserId"));
        var other = c.S.User(c.Str("AgentOrLenderID"));
        int mode = c.Int("Mode");
        if (me == null || other == null) return Env.Fail("user not found.");
        if (me == other) return Env.Fail("you cannot connect to yourself.");
        string who = string.IsNullOrEmpty(me.FullName) ? me.Email : me.FullName;
        if (mode == 1)
        {
            if (c.S.Connected(me.UserID, other.UserID)) return Env.Fail($"{TypeName(other.UserTypeID)} already connected.");
            if (me.UserTypeID == 3 && other.UserTypeID == 1)
            {
                // A buyer has one agent: connecting to a new one replaces the old one.
                foreach (var (old, _) in c.S.ConnectedUsers(me.UserID).Where(x => x.user.UserTypeID == 1).ToList())
                {
                    c.S.Connections.Remove(c.S.ConnectionOf(me.UserID, old.UserID));
                    c.S.Notify(old, 8, who, $"{who} is no longer connected to you.");
                }
            }
            c.S.Connections.Add(new Connection { A = me.UserID, B = other.UserID, Created = DateTime.UtcNow });
            int type = (other.UserTypeID, me.UserTypeID) switch
            {
                (1, 3) => 4, (1, 2) => 7, (1, _) => 13, (2, 1) => 6, (2, _) => 5, _ => 0
            };
            c.S.Notify(other, type, who, type == 4 ? $"{who} is your new lead." : $"{who} ({TypeName(me.UserTypeID)}) connected with you.");
            return Env.Ok($"{TypeName(other.UserTypeID)} connected.", Dto(c, other, me.UserID));
        }
        if (mode == 2)
        {
            var conn = c.S.ConnectionOf(me.UserID, other.UserID);
            if (conn == null) return Env.Fail($"{TypeName(other.UserTypeID)} is not connected.");
            c.S.Connections.Remove(conn);
            int type = (other.UserTypeID, me.UserTypeID) switch { (1, 2) => 11, (1, _) => 8, (2, _) => 10, _ => 0 };
            c.S.Notify(other, type, who, $"{who} is no longer connected to you.");
            return Env.Ok($"{TypeName(other.UserTypeID)} disconnected.", Dto(c, other, me.UserID));
        }
        return Env.Fail("unknown mode.");
    }

    /// <summary>
    /// The agents/lenders connected to UserID: an agent gets its lenders, a lender its agents (the app
    /// sends UserTypeID inconsistently for these two); a buyer gets those of UserTypeID (1 or 2), or all.
    /// </summary>
    static object ListConnected(Ctx c)
    {
        var me = c.S.User(c.Str("UserID") ?? c.Str("UserId"));
        if (me == null) return Env.Fail("user not found.");
        int type = c.Int("UserTypeID");
        int want = me.UserTypeID == 1 ? 2 : me.UserTypeID == 2 ? 1 : type is 1 or 2 ? type : 0;
        var list = c.S.ConnectedUsers(me.UserID).Where(x => want == 0 ? x.user.UserTypeID != 3 : x.user.UserTypeID == want)
                      .OrderBy(x => x.since).Select(x => Dto(c, x.user, me.UserID)).ToList();
        return Env.Ok($"{list.Count} connected.", list);
    }

    /// <summary>The buyers (leads) connected to an agent or lender; CreatedDate is when they connected.</summary>
    static object Leads(Ctx c)
    {
        var me = c.S.User(c.Str("AgentID") ?? c.Str("UserID"));
        if (me == null) return Env.Fail("user not found.");
        var list = c.S.ConnectedUsers(me.UserID).Where(x => x.user.UserTypeID == 3).OrderBy(x => x.since).Select(x =>
        {
            var d = Dto(c, x.user, me.UserID);
            d["CreatedDate"] = x.since;
            return d;
        }).ToList();
        return Env.Ok($"{list.Count} leads.", list);
    }

    static object Nearby(Ctx c)
    {
        int type = c.Int("UserTypeID") is 2 ? 2 : 1;
        var viewer = c.Trim("UserId") ?? c.Trim("UserID");
        double lat = c.Dbl("Latitude") ?? 0, lng = c.Dbl("Longitude") ?? 0;
        double la1 = c.Dbl("FirstLatitude") ?? 0, lo1 = c.Dbl("FirstLongitude") ?? 0, la2 = c.Dbl("SecondLatitude") ?? 0, lo2 = c.Dbl("SecondLongitude") ?? 0;
        bool box = Math.Abs(la1 - la2) > 1e-9 && Math.Abs(lo1 - lo2) > 1e-9;
        DateTime? when = DateTime.TryParseExact(c.Trim("DateTime"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? t : null;
        if (!box && lat == 0 && lng == 0) return Env.Fail("a location is required.");
        var list = new List<(double km, Dictionary<string, object> dto)>();
        foreach (var u in c.S.Users.Where(x => x.UserTypeID == type && x.IsActive == 1 && x.UserID != viewer))
        {
            if (Position(c.S, u, when) is not { } p) continue;
            bool inside = box
                ? p.lat >= Math.Min(la1, la2) && p.lat <= Math.Max(la1, la2) && p.lng >= Math.Min(lo1, lo2) && p.lng <= Math.Max(lo1, lo2)
                : Store.Km(lat, lng, p.lat, p.lng) <= 50;
            if (!inside) continue;
            var d = Dto(c, u, string.IsNullOrEmpty(viewer) ? null : viewer);
            d["CurrentLatitude"] = p.lat; d["CurrentLongitude"] = p.lng;
            double km = lat == 0 && lng == 0 ? 0 : Store.Km(lat, lng, p.lat, p.lng);
            d["Distance"] = Math.Round(km, 2);
            list.Add((km, d));
        }
        var data = list.OrderBy(x => x.km).Select(x => x.dto).ToList();
        return Env.Ok($"{data.Count} {TypeName(type)}s found.", data);
    }

    static object UpdateLocation(Ctx c)
    {
        var u = c.S.User(c.Str("UserID") ?? c.Str("UserId"));
        if (u == null) return Env.Fail("user not found.");
        if (Store.Num(c.Str("CurrentLatitude")) is not double la || Store.Num(c.Str("CurrentLongitude")) is not double lo
            || Math.Abs(la) > 90 || Math.Abs(lo) > 180)
            return Env.Fail("a valid location is required.");
        u.CurrentLatitude = la; u.CurrentLongitude = lo;
        return Env.Ok("location updated.");
    }

    static object Settings(Ctx c)
    {
        var u = c.S.User(c.Str("UserId") ?? c.Str("UserID"));
        if (u == null) return Env.Fail("user not found.");
        if (c.Int("Mode", 1) == 1)
        {
            u.IsNotificationEnabled = c.Bool("IsNotificationEnabled") ?? u.IsNotificationEnabled;
            u.IsMailEnabled = c.Bool("IsMailEnabled") ?? u.IsMailEnabled;
            u.IsMessageEnabled = c.Bool("IsMessageEnabled") ?? u.IsMessageEnabled;
        }
        return Env.Ok("settings saved.", new { UserId = u.UserID, u.IsNotificationEnabled, u.IsMailEnabled, u.IsMessageEnabled });
    }

    static object InviteAgentLenders(Ctx c)
    {
        var email = c.Trim("Email");
        if (string.IsNullOrEmpty(email) || !email.Contains('@')) return Env.Fail("a valid e-mail is required.");
        var from = string.IsNullOrWhiteSpace(c.Str("FullName")) ? "a RenmeTo user" : c.Trim("FullName");
        c.S.SendMail(email, $"{from} invites you to join RenmeTo, the video home tour app.");
        return Env.Ok("invitation sent.", email);
    }

    /// <summary>{UserID, FullName, Mobile, Email}: a buyer invites the buyer's own agent by mail (and text).</summary>
    static object InviteAgent(Ctx c)
    {
        var u = c.S.User(c.Str("UserID") ?? c.Str("UserId"));
        if (u == null) return Env.Fail("user not found.");
        var email = c.Trim("Email");
        if (string.IsNullOrEmpty(email) || !email.Contains('@')) return Env.Fail("a valid e-mail is required.");
        var name = string.IsNullOrWhiteSpace(c.Str("FullName")) ? "agent" : c.Trim("FullName");
        var text = $"hi {name}, {u.FullName} invites you to join RenmeTo, the video home tour app.";
        c.S.SendMail(email, text);
        if ((c.Str("Mobile") ?? "").Any(char.IsDigit)) c.S.SendText(c.Trim("Mobile"), text);
        return Env.Ok("invitation sent.", email);
    }

    static object InviteUsers(Ctx c)
    {
        var agent = c.S.User(c.Str("AgentId") ?? c.Str("UserID"));
        if (agent == null) return Env.Fail("user not found.");
        var numbers = (c.Str("NumbersList") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                                                  .Where(n => n.Any(char.IsDigit)).Distinct().ToList();
        if (numbers.Count == 0) return Env.Fail("no phone number given.");
        var text = string.IsNullOrWhiteSpace(c.Str("Message")) ? $"{agent.FullName} invites you to RenmeTo." : c.Trim("Message");
        foreach (var n in numbers) c.S.SendText(n, text);
        return Env.Ok($"{numbers.Count} invitation(s) sent.", string.Join(",", numbers));
    }

    // ---- check-in ----

    static string Display(string time) =>
        TimeSpan.TryParse(time, CultureInfo.InvariantCulture, out var t) ? DateTime.Today.Add(t).ToString("hh:mm tt", CultureInfo.InvariantCulture) : time ?? "";

    static object GetSchedules(Ctx c)
    {
        var u = c.S.User(c.Str("UserId") ?? c.Str("UserID"));
        if (u == null) return Env.Fail("user not found.");
        var mine = c.S.Schedules.Where(s => s.UserId == u.UserID).OrderBy(s => s.ScheduleCheckInId).ToList();
        var data = mine.Select(s => new
        {
            s.ScheduleCheckInId, UserId = u.UserID, IsSchedule = true, s.DayIds, s.FromTime, s.ToTime,
            DisplayFromTime = Display(s.FromTime), DisplayToTime = Display(s.ToTime)
        }).ToList();
        return Env.Ok($"{mine.Count} schedule(s).", data)
                  .With("ScheduleCheckInDetail", mine.Select(s => new { s.ScheduleCheckInId, s.DayIds, s.FromTime, s.ToTime }).ToList())
                  .With("IsCheckIn", u.IsCheckIn).With("IsScheduleCheckIn", u.IsScheduleCheckIn);
    }

    static object InsertSchedule(Ctx c)
    {
        var u = c.S.User(c.Str("UserId") ?? c.Str("UserID"));
        if (u == null) return Env.Fail("user not found.");
        if (c.Bool("IsSchedule") != true)
        {
            c.S.Schedules.RemoveAll(s => s.UserId == u.UserID);
            u.IsCheckIn = true; u.IsScheduleCheckIn = false; u.IsCompanyAddressEnabled = false;
            return Env.Ok("real time location check-in saved.", 0);
        }
        var days = (c.Str("DayIds") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (days.Length == 0 || days.Any(d => d.Length != 1 || d[0] < '1' || d[0] > '7')) return Env.Fail("select the days (1 = Sunday … 7 = Saturday).");
        if (!TimeSpan.TryParse(c.Trim("FromTime"), CultureInfo.InvariantCulture, out var from) || !TimeSpan.TryParse(c.Trim("ToTime"), CultureInfo.InvariantCulture, out var to))
            return Env.Fail("from and to times (HH:mm:ss) are required.");
        if (from >= to) return Env.Fail("the to time must be later than the from time.");
        var used = c.S.Schedules.Where(s => s.UserId == u.UserID).SelectMany(s => s.DayIds.Split(',')).ToHashSet();
        if (days.Any(used.Contains)) return Env.Fail("a selected day already has a schedule.");
        var sched = new Schedule
        {
            ScheduleCheckInId = c.S.NewScheduleId(), UserId = u.UserID, DayIds = string.Join(",", days.Distinct().OrderBy(d => d)),
            FromTime = from.ToString(@"hh\:mm\:ss"), ToTime = to.ToString(@"hh\:mm\:ss")
        };
        c.S.Schedules.Add(sched);
        u.IsCheckIn = true; u.IsScheduleCheckIn = true; u.IsCompanyAddressEnabled = false;
        return Env.Ok("schedule check-in saved.", sched.ScheduleCheckInId);
    }

    static object DeleteSchedule(Ctx c)
    {
        var u = c.S.User(c.Str("UserId") ?? c.Str("UserID"));
        int id = c.Int("ScheduleCheckInId");
        var s = c.S.Schedules.FirstOrDefault(x => x.ScheduleCheckInId == id && (u == null || x.UserId == u.UserID));
        if (s == null) return Env.Fail("schedule not found.");
        c.S.Schedules.Remove(s);
        var owner = c.S.User(s.UserId);
        if (owner != null && !c.S.Schedules.Any(x => x.UserId == owner.UserID)) { owner.IsScheduleCheckIn = false; owner.IsCheckIn = false; }
        return Env.Ok("schedule deleted.", id);
    }

    /// <summary>Mode 1 saves, Mode 2 reads the company address (AddressCheckIn) or the check-in address (Address).</summary>
    static object SaveOrGetAddress(Ctx c, bool company)
    {
        var u = c.S.User(c.Str("UserId") ?? c.Str("UserID"));
        if (u == null) return Env.Fail("user not found.");
        string what = company ? "company address" : "check-in address";
        if (c.Int("Mode") == 1)
        {
            var a = new Addr
            {
                Address = c.Trim("CompanyAddress") ?? "", Address2 = c.Trim("CompanyAddress2") ?? "", State = c.Trim("CompanyState") ?? "",
                Zip = c.Trim("CompanyZipcode") ?? "", Latitude = c.Trim("CompanyLatitude") ?? "",
                Longitude = c.Trim("CompnayLongitude") ?? c.Trim("CompanyLongitude") ?? "",
            };
            if (a.Address.Length == 0) return Env.Fail($"the {what} is required.");
            if (Store.Num(a.Latitude) is not double || Store.Num(a.Longitude) is not double)
            {
                if (c.S.Geocode(a.Address) is not { } g) return Env.Fail($"the location of the {what} is unknown.");
                a.Latitude = Store.Coord(g.lat); a.Longitude = Store.Coord(g.lng);
            }
            a.Latitude = Store.Coord(Store.Num(a.Latitude).Value); a.Longitude = Store.Coord(Store.Num(a.Longitude).Value);
            if (company)
            {
                u.CompanyAddress = a;
                u.IsCompanyAddressEnabled = true; u.IsCheckIn = false; u.IsScheduleCheckIn = false;
            }
            else u.CheckInAddress = a;
        }
        var addr = company ? u.CompanyAddress : u.CheckInAddress;
        if (addr == null) return Env.Fail($"{what} not found.", 0);
        var data = new Dictionary<string, object>
        {
            ["UserId"] = u.UserID, ["CompanyAddress"] = addr.Address, ["CompanyAddress2"] = addr.Address2, ["CompanyState"] = addr.State,
            ["CompanyZipcode"] = addr.Zip, ["CompanyLatitude"] = addr.Latitude, ["CompnayLongitude"] = addr.Longitude, ["CompanyLongitude"] = addr.Longitude,
        };
        if (company) data["IsCompanyAddressEnabled"] = u.IsCompanyAddressEnabled;
        return Env.Ok(c.Int("Mode") == 1 ? $"{what} saved." : $"{what}.", data);
    }
}
