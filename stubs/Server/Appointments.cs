// Backend stand-in (the app's real backend can't be had here): Appointments/* — booking, moving and
// cancelling a visit of a tour, and the upcoming/past lists of a buyer or an agent.
using System.Globalization;

namespace RenmeToServer;

static class Appointments
{
    public static void Register()
    {
        Dispatcher.Add("Appointments/InsertUpdateDeleteAppointments", Save, token: true);
        Dispatcher.Add("Appointments/ListAppointments", List, token: true);
    }

    /// <summary>One row as AppointmentModel reads it; FullName etc. are the other party's.</summary>
    static Dictionary<string, object> Dto(Ctx c, Appointment a, bool forAgent)
    {
        var tour = c.S.Tour(a.TourId);
        var other = c.S.User(forAgent ? a.UserId : a.AgentId);
        return new Dictionary<string, object>
        {
            ["AppointmentId"] = a.AppointmentId, ["UserId"] = a.UserId, ["TourId"] = a.TourId, ["UserAgentId"] = a.AgentId,
            ["Status"] = a.Status ?? "", ["SellerName"] = tour?.SellerName ?? "",
            ["FullName"] = other?.FullName ?? "", ["UserEmail"] = other?.Email ?? "", ["UserMobile"] = other?.Mobile ?? "",
            ["UserImageFilePath"] = c.Url(other?.Image), ["SignatureImage"] = "",
            ["Address"] = tour?.Address ?? "", ["City"] = tour?.City ?? "", ["State"] = tour?.State ?? "", ["Zip"] = tour?.Zip ?? "",
            ["FeaturedImage"] = c.Url(tour?.FeaturedImage),
            ["Latitude"] = tour == null ? "" : Store.Coord(tour.Latitude), ["Longitude"] = tour == null ? "" : Store.Coord(tour.Longitude),
            ["AppointmentOn"] = a.On, ["AppointmentTime"] = a.On,
            ["StrAppointmentDate"] = a.On.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
            ["isEditable"] = !forAgent && a.On >= DateTime.UtcNow,
        };
    }

    static string When(Appointment a) => a.On.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) + " UTC";

    /// <summary>Mode 1 books (AppointmentOn is the UTC moment), 2 moves, 3 cancels (UserTypeId 1 = by the agent).</summary>
    static object Save(Ctx c)
    {
        int mode = c.Int("Mode");
        var now = DateTime.UtcNow;
        if (mode == 1)
        {
            var user = c.S.User(c.Str("UserID")) ?? c.Caller;
            if (user == null) return Env.Fail("user not found.");
            var tour = c.S.Tour(c.Str("TourID"));
            if (tour == null) return Env.Fail("tour not found.");
            var agentId = string.IsNullOrWhiteSpace(c.Str("AgentID")) ? tour.UserID : c.Trim("AgentID");
            if (agentId != tour.UserID) return Env.Fail("the agent does not match the tour.");
            if (user.UserID == tour.UserID) return Env.Fail("you cannot book your own tour.");
            if (c.Date("AppointmentOn") is not DateTime on) return Env.Fail("the appointment date is required.");
            if (on < now.AddMinutes(-5)) return Env.Fail("the appointment time is in the past.");
            var live = c.S.Appointments.Where(a => a.Status != "Cancel").ToList();
            if (live.Any(a => a.UserId == user.UserID && a.TourId == tour.TourId && a.On >= now))
                return Env.Fail("you already have an appointment for this tour.");
            if (live.Any(a => a.AgentId == agentId && Math.Abs((a.On - on).TotalMinutes) < 30))
                return Env.Fail("the agent already has an appointment at this time; choose another time.");
            var appt = new Appointment
            {
                AppointmentId = Guid.NewGuid().ToString(), UserId = user.UserID, AgentId = agentId, TourId = tour.TourId,
                Status = string.IsNullOrWhiteSpace(c.Str("Status")) ? "Active" : c.Trim("Status"), On = on, Time = c.Trim("AppointmentTime") ?? "", Created = now
            };
            c.S.Appointments.Add(appt);
            c.S.Notify(c.S.User(agentId), 1, user.FullName, $"new appointment with {user.FullName} at {tour.Address} on {When(appt)}.", tour.TourId);
            return Env.Ok("appointment booked.", new List<object> { Dto(c, appt, false) });
        }
        var existing = c.S.Appointments.FirstOrDefault(a => Store.Eq(a.AppointmentId, c.Str("AppointmentID")) && a.Status != "Cancel");
        if (existing == null) return Env.Fail("appointment not found.");
        var caller = c.Caller;
        bool byAgent = caller.UserID == existing.AgentId;
        if (!byAgent && caller.UserID != existing.UserId) return Env.Fail("this appointment belongs to someone else.");
        var tourOf = c.S.Tour(existing.TourId);
        var place = tourOf?.Address ?? "the tour";
        if (mode == 2)
        {
            if (c.Date("AppointmentOn") is not DateTime on) return Env.Fail("the appointment date is required.");
            if (on < now.AddMinutes(-5)) return Env.Fail("the appointment time is in the past.");
            if (c.S.Appointments.Any(a => a != existing && a.Status != "Cancel" && a.AgentId == existing.AgentId && Math.Abs((a.On - on).TotalMinutes) < 30))
                return Env.Fail("the agent already has an appointment at this time; choose another time.");
            existing.On = on; existing.Time = c.Trim("AppointmentTime") ?? existing.Time;
            if (!string.IsNullOrWhiteSpace(c.Str("Status"))) existing.Status = c.Trim("Status");
            if (byAgent) c.S.Notify(c.S.User(existing.UserId), 3, caller.FullName, $"your appointment at {place} moved to {When(existing)}.", existing.TourId);
            else c.S.Notify(c.S.User(existing.AgentId), 13, caller.FullName, $"{caller.FullName} moved the appointment at {place} to {When(existing)}.", existing.TourId);
            return Env.Ok("appointment updated.", new List<object> { Dto(c, existing, byAgent) });
        }
        if (mode == 3)
        {
            existing.Status = "Cancel";
            if (byAgent)
                c.S.Notify(c.S.User(existing.UserId), 3, caller.FullName, $"your appointment at {place} on {When(existing)} was cancelled by the agent.", existing.TourId);
            else
                c.S.Notify(c.S.User(existing.AgentId), 2, caller.FullName, $"{caller.FullName} cancelled the appointment at {place} on {When(existing)}.", existing.TourId);
            return Env.Ok("appointment cancelled.", new List<object> { Dto(c, existing, byAgent) });
        }
        return Env.Fail("unknown mode.");
    }

    /// <summary>Mode 1/2: a user's upcoming/past (UserID); 3/4: an agent's upcoming/past (AgentID).</summary>
    static object List(Ctx c)
    {
        int mode = c.Int("Mode");
        if (mode < 1 || mode > 4) return Env.Fail("unknown mode.");
        bool forAgent = mode >= 3, upcoming = mode % 2 == 1;
        var who = c.S.User(forAgent ? c.Str("AgentID") : c.Str("UserID"));
        if (who == null) return Env.Fail("user not found.");
        var now = DateTime.UtcNow;
        var rows = c.S.Appointments.Where(a => a.Status != "Cancel" && (forAgent ? a.AgentId : a.UserId) == who.UserID && (a.On >= now) == upcoming);
        rows = upcoming ? rows.OrderBy(a => a.On) : rows.OrderByDescending(a => a.On);
        var list = rows.Select(a => Dto(c, a, forAgent)).ToList();
        return Env.List(list, $"{list.Count} appointments.", "no appointments found.", getRecords: true);
    }
}
