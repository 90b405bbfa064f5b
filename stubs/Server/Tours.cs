// Backend stand-in (the app's real backend can't be had here): the Tours/* endpoints: an agent's
// tours by tab, tours near a place or inside the map's box (with price/type filters), one tour's
// detail, insert/update/delete, favourites and the master lists.
using System.Globalization;
using System.Text.RegularExpressions;

namespace RenmeToServer;

static class Tours
{
    public static void Register()
    {
        Dispatcher.Add("Tours/InsertUpdateDeleteTours_v1", InsertUpdateDelete, token: true);
        Dispatcher.Add("Tours/ListToursByUserId", ListByUser, token: true);
        Dispatcher.Add("Tours/ListNearByTours_v1", c => Near(c, false));
        Dispatcher.Add("Tours/ListNearByTours_v2", c => Near(c, false));
        Dispatcher.Add("Tours/ListNearByToursWithFilter_v2", c => Near(c, true));
        Dispatcher.Add("Tours/GetTourDetailByTourId", Detail, token: true);
        Dispatcher.Add("Tours/ListAllMasterData", c => Env.Ok("master data.", new
        {
            PropertyType = c.S.PropertyType.Select(x => new { x.ID, x.Name }).ToList(),
            RoomType = c.S.RoomType.Select(x => new { x.ID, x.Name }).ToList(),
            StatusType = c.S.StatusType.Select(x => new { x.ID, x.Name }).ToList(),
        }));
        Dispatcher.Add("Tours/FavouriteTours_v1", Favourites, token: true);
        // Two calls the app makes with no path in its code yet (backend-endpoints.md M20, M21).
        Dispatcher.Add("Tours/ListSubOptions", SubOptions);
    }

    /// <summary>A tour as the app's ToursModel reads it. FavoriteImage is left to the app.</summary>
    public static Dictionary<string, object> Dto(Ctx c, Tour t)
    {
        var agent = c.S.User(t.UserID);
        var thumb = t.TourVideoThumb ?? (string.IsNullOrEmpty(t.BrandedVideoThumb) ? t.FeaturedVideoThumb : t.BrandedVideoThumb);
        return new Dictionary<string, object>
        {
            ["TourId"] = t.TourId, ["UserID"] = t.UserID, ["AgentName"] = agent?.FullName ?? "",
            ["AgentMobile"] = agent?.Mobile ?? "", ["Mobile"] = agent?.Mobile ?? "", ["AgentAddress"] = agent?.Address ?? "",
            ["SellerName"] = t.SellerName ?? "", ["Email"] = t.Email ?? "", ["IsAuthorised"] = t.IsAuthorised, ["Notify"] = t.Notify,
            ["PropertyTypeID"] = t.PropertyTypeID ?? "", ["PropertyType"] = c.S.PropertyType.FirstOrDefault(p => p.ID == t.PropertyTypeID)?.Name ?? "",
            ["StatusTypeID"] = t.StatusTypeID ?? "", ["Status"] = t.Status ?? "",
            ["Address"] = t.Address ?? "", ["Address2"] = t.Address2 ?? "", ["ShortAddress"] = t.ShortAddress ?? "",
            ["City"] = t.City ?? "", ["State"] = t.State ?? "", ["Zip"] = t.Zip ?? "", ["MLS"] = t.MLS ?? "",
            ["Bed"] = t.Bed, ["Bath"] = t.Bath, ["Price"] = t.Price,
            ["Latitude"] = Store.Coord(t.Latitude), ["Longitude"] = Store.Coord(t.Longitude),
            ["FeaturedImage"] = t.FeaturedImage ?? "", ["FeaturedImagePath"] = c.Url(t.FeaturedImage),
            ["FeaturedVideo"] = t.FeaturedVideo ?? "", ["FeaturedVideoThumb"] = t.FeaturedVideoThumb ?? "",
            ["BrandedVideo"] = t.BrandedVideo ?? "", ["BrandedVideoThumb"] = t.BrandedVideoThumb ?? "",
            ["TourVideoPath"] = t.TourVideoPath ?? "", ["TourVideoThumbPath"] = c.Url(thumb),
            ["CreatedDate"] = t.CreatedDate,
        };
    }

    static int TabOf(Store s, Tour t) => s.StatusType.FirstOrDefault(x => x.ID == t.StatusTypeID)?.Mode ?? 0;

    /// <summary>"12, Main St" from "12 Main St, New York, NY": the app splits ShortAddress on its comma.</summary>
    public static string Short(string address)
    {
        var first = (address ?? "").Split(',')[0].Trim();
        var m = Regex.Match(first, @"^(\S*\d\S*)\s+(.+)$");
        return m.Success ? $"{m.Groups[1].Value}, {m.Groups[2].Value}" : $"0, {first}";
    }

    static object InsertUpdateDelete(Ctx c)
    {
        int mode = c.Int("Mode");
        var agent = c.S.User(c.Str("UserID")) ?? c.Caller;
        if (agent == null || agent.UserTypeID != 1) return Env.Fail("only agents can manage tours.");
        if (agent != c.Caller) return Env.Fail("TOKEN_INVALID");
        if (mode == 3)
        {
            var t = c.S.Tour(c.Str("TourId"));
            if (t == null) return Env.Fail("tour not found.");
            if (t.UserID != agent.UserID) return Env.Fail("this tour belongs to another agent.");
            var dto = Dto(c, t);
            c.S.Tours.Remove(t);
            c.S.Favourites.RemoveAll(f => f.TourID == t.TourId);
            foreach (var a in c.S.Appointments.Where(a => a.TourId == t.TourId && a.Status != "Cancel"))
            {
                a.Status = "Cancel";
                if (a.On >= DateTime.UtcNow) c.S.Notify(c.S.User(a.UserId), 3, agent.FullName, $"your appointment at {t.Address} is cancelled: the tour was removed.", t.TourId);
            }
            return Env.Ok("tour deleted.", dto);
        }
        if (mode != 1 && mode != 2) return Env.Fail("unknown mode.");

        Tour tour;
        if (mode == 2)
        {
            tour = c.S.Tour(c.Str("TourId"));
            if (tour == null) return Env.Fail("tour not found.");
            if (tour.UserID != agent.UserID) return Env.Fail("this tour belongs to another agent.");
        }
        else tour = new Tour { TourId = Guid.NewGuid().ToString(), UserID = agent.UserID, CreatedDate = DateTime.UtcNow };

        double oldPrice = tour.Price; string oldStatus = tour.StatusTypeID;
        string s(string name, string old) => c.Str(name) is string v ? v.Trim() : old;
        var address = s("Address", tour.Address);
        if (string.IsNullOrWhiteSpace(address)) return Env.Fail("the address is required.");
        var propertyType = s("PropertyTypeID", tour.PropertyTypeID);
        if (!c.S.PropertyType.Any(p => Store.Eq(p.ID, propertyType))) return Env.Fail("unknown property type.");
        var status = c.S.StatusType.FirstOrDefault(x => Store.Eq(x.ID, c.Str("StatusTypeID")))
                     ?? c.S.StatusType.FirstOrDefault(x => Store.Eq(x.Name, c.Str("Status")))
                     ?? c.S.StatusType.FirstOrDefault(x => x.ID == tour.StatusTypeID) ?? c.S.StatusType.First();
        double price = c.Dbl("Price") ?? tour.Price;
        if (price < 0) return Env.Fail("the price cannot be negative.");
        double? lat = c.Dbl("Latitude"), lng = c.Dbl("Longitude");
        if (lat is null or 0 || lng is null or 0)
        {
            var g = c.S.Geocode(address);
            if (g == null && mode == 1) return Env.Fail("the location of the address is unknown.");
            lat = g?.lat ?? tour.Latitude; lng = g?.lng ?? tour.Longitude;
        }

        tour.Address = address; tour.PropertyTypeID = c.S.PropertyType.First(p => Store.Eq(p.ID, propertyType)).ID;
        tour.StatusTypeID = status.ID; tour.Status = status.Name; tour.Price = price;
        tour.Latitude = lat.Value; tour.Longitude = lng.Value;
        tour.Address2 = s("Address2", tour.Address2); tour.City = s("City", tour.City); tour.State = s("State", tour.State);
        tour.Zip = s("Zip", tour.Zip); tour.MLS = s("MLS", tour.MLS); tour.SellerName = s("SellerName", tour.SellerName);
        tour.Email = s("Email", tour.Email);
        var shortAddress = s("ShortAddress", null);
        tour.ShortAddress = !string.IsNullOrEmpty(shortAddress) && shortAddress.Contains(',') ? shortAddress : Short(address);
        tour.Bed = c.Has("Bed") ? c.Int("Bed") : tour.Bed; tour.Bath = c.Has("Bath") ? c.Int("Bath") : tour.Bath;
        tour.IsAuthorised = c.Bool("IsAuthorised") ?? tour.IsAuthorised; tour.Notify = c.Bool("Notify") ?? tour.Notify;
        string file(string name, string old) => c.Str(name) is string v && v.Trim().Length > 0 && v != "add_video" ? Ctx.FileName(v) : old;
        tour.FeaturedImage = file("FeaturedImage", tour.FeaturedImage);
        tour.FeaturedVideo = file("FeaturedVideo", tour.FeaturedVideo); tour.FeaturedVideoThumb = file("FeaturedVideoThumb", tour.FeaturedVideoThumb);
        tour.BrandedVideo = file("BrandedVideo", tour.BrandedVideo); tour.BrandedVideoThumb = file("BrandedVideoThumb", tour.BrandedVideoThumb);
        // The tour video's link is that of its uploaded video (the branded one, else the featured one), as the seeded tours have.
        var video = c.S.VimeoVideos.FirstOrDefault(v => v.Id == (string.IsNullOrEmpty(tour.BrandedVideo) ? tour.FeaturedVideo : tour.BrandedVideo));
        tour.TourVideoPath = file("TourVideoPath", video != null ? Vimeo.Link(video.Id) : tour.TourVideoPath); tour.TourVideoThumb = file("TourVideoThumbPath", tour.TourVideoThumb);

        var buyers = c.S.ConnectedUsers(agent.UserID).Select(x => x.user).Where(u => u.UserTypeID == 3)
                      .Union(c.S.Favourites.Where(f => f.TourID == tour.TourId).Select(f => c.S.User(f.UserID)).Where(u => u != null)).ToList();
        if (mode == 1)
        {
            c.S.Tours.Add(tour);
            foreach (var b in buyers) c.S.Notify(b, 12, agent.FullName, $"new tour added at {tour.Address}.", tour.TourId);
            foreach (var l in c.S.ConnectedUsers(agent.UserID).Select(x => x.user).Where(u => u.UserTypeID == 2))
                c.S.Notify(l, 5, agent.FullName, $"{agent.FullName} added a tour at {tour.Address}.", tour.TourId);
            if (tour.Notify && !string.IsNullOrWhiteSpace(tour.Email))
                c.S.SendMail(tour.Email, $"{agent.FullName} published a video tour of {tour.Address}.");
            return Env.Ok("tour added.", Dto(c, tour));
        }
        if (oldPrice != tour.Price || oldStatus != tour.StatusTypeID)
            foreach (var b in buyers) c.S.Notify(b, 15, agent.FullName, $"the price or status of {tour.Address} changed: {tour.Status}, ${tour.Price.ToString("#,0", CultureInfo.InvariantCulture)}.", tour.TourId);
        return Env.Ok("tour updated.", Dto(c, tour));
    }

    /// <summary>An agent's tours of one tab: Mode 1 Branded, 2 MLS, 3 Pending, 4 Sold (StatusType.Mode in the seed).</summary>
    static object ListByUser(Ctx c)
    {
        var u = c.S.User(c.Str("UserID"));
        if (u == null) return Env.Fail("user not found.");
        int mode = c.Int("Mode", 1);
        var list = c.S.Tours.Where(t => t.UserID == u.UserID && TabOf(c.S, t) == mode).OrderByDescending(t => t.CreatedDate).Select(t => Dto(c, t)).ToList();
        return Env.List(list, $"{list.Count} tours found.", "no tours found.", getRecords: false);
    }

    /// <summary>
    /// Tours for sale (not Sold) inside the box of the two map corners, or within 25 km of
    /// Latitude/Longitude when no box is given; nearest first. The filter adds MinPrice/MaxPrice
    /// (digits; empty = no bound) and PropertyTypeID (empty = any).
    /// </summary>
    static object Near(Ctx c, bool filter)
    {
        double? lat = c.Dbl("Latitude"), lng = c.Dbl("Longitude");
        double la1 = c.Dbl("FirstLatitude") ?? 0, lo1 = c.Dbl("FirstLongitude") ?? 0, la2 = c.Dbl("SecondLatitude") ?? 0, lo2 = c.Dbl("SecondLongitude") ?? 0;
        bool box = Math.Abs(la1 - la2) > 1e-9 && Math.Abs(lo1 - lo2) > 1e-9;
        if (!box && (lat == null || lng == null)) return Env.Fail("a location is required.");
        double? money(string n) => Regex.Replace(c.Str(n) ?? "", "[^0-9.]", "") is var d && d.Length > 0 ? Store.Num(d) : null;
        double? min = filter ? money("MinPrice") : null, max = filter ? money("MaxPrice") : null;
        var type = filter ? c.Trim("PropertyTypeID") : null;
        int sold = c.S.StatusType.FirstOrDefault(x => Store.Eq(x.Name, "Sold"))?.Mode ?? 4;
        var list = c.S.Tours.Where(t => TabOf(c.S, t) != sold)
            .Where(t => box
                ? t.Latitude >= Math.Min(la1, la2) && t.Latitude <= Math.Max(la1, la2) && t.Longitude >= Math.Min(lo1, lo2) && t.Longitude <= Math.Max(lo1, lo2)
                : Store.Km(lat.Value, lng.Value, t.Latitude, t.Longitude) <= 25)
            .Where(t => (min == null || t.Price >= min) && (max == null || max == 0 || t.Price <= max))
            .Where(t => string.IsNullOrEmpty(type) || Store.Eq(t.PropertyTypeID, type))
            .OrderBy(t => lat != null && lng != null ? Store.Km(lat.Value, lng.Value, t.Latitude, t.Longitude) : 0)
            .Select(t => Dto(c, t)).ToList();
        return Env.List(list, $"{list.Count} tours found.", "no tours found.", getRecords: false);
    }

    static object Detail(Ctx c)
    {
        var t = c.S.Tour(c.Str("TourId"));
        return t == null ? Env.Fail("tour not found.") : Env.Ok("tour detail.", Dto(c, t));
    }

    /// <summary>Mode 1 adds, 2 lists (Result true, GetRecords true), 3 removes a favourite.</summary>
    static object Favourites(Ctx c)
    {
        var u = c.S.User(c.Str("UserID")) ?? c.Caller;
        if (u == null) return Env.Fail("user not found.");
        int mode = c.Int("Mode");
        if (mode == 2)
        {
            var list = c.S.Favourites.Where(f => f.UserID == u.UserID).OrderByDescending(f => f.Created)
                        .Select(f => c.S.Tour(f.TourID)).Where(t => t != null).Select(t => Dto(c, t)).ToList();
            return Env.Make(true, list.Count > 0 ? $"{list.Count} favourites." : "no favourites yet.", list, list.Count, list.Count > 0);
        }
        var tour = c.S.Tour(c.Str("TourID"));
        if (tour == null) return Env.Fail("tour not found.");
        var fav = c.S.Favourites.FirstOrDefault(f => f.UserID == u.UserID && f.TourID == tour.TourId);
        if (mode == 1)
        {
            if (fav != null) return Env.Ok("already in favourites.");
            c.S.Favourites.Add(new Favourite { UserID = u.UserID, TourID = tour.TourId, Created = DateTime.UtcNow });
            c.S.Notify(c.S.User(tour.UserID), 13, u.FullName, $"{u.FullName} added {tour.Address} to favourites.", tour.TourId);
            return Env.Ok("added to favourites.");
        }
        if (mode == 3)
        {
            if (fav == null) return Env.Fail("not in favourites.");
            c.S.Favourites.Remove(fav);
            return Env.Ok("removed from favourites.");
        }
        return Env.Fail("unknown mode.");
    }

    /// <summary>The option rows of a form screen ("Tours": the add-tour pickers), from the master lists.</summary>
    static object SubOptions(Ctx c)
    {
        var title = c.Trim("Title") ?? c.Trim("Value") ?? "Tours";
        if (!title.StartsWith("Tour", StringComparison.OrdinalIgnoreCase)) return Env.Fail($"no options for {title}.", 0);
        var rows = new[] { ("1", "PROPERTY TYPE", c.S.PropertyType), ("2", "TOUR STATUS", c.S.StatusType), ("3", "TYPES OF ROOMS", c.S.RoomType) }
            .Select(x => new { ID = x.Item1, Title = title, Name = x.Item2, Option = x.Item2, SubOption = "", Items = x.Item3.Select(i => i.Name).ToList() }).ToList();
        return Env.Ok($"{rows.Count} options.", rows);
    }
}
