// Backend stand-in (the app's real backend can't be had here): Notification/* — the list the
// notifications screen shows (and the badge counts). Notifications are made by the
// events of the other areas (Store.Notify), with the app's type numbers.
namespace RenmeToServer;

static class Notifications
{
    public static void Register()
    {
        Dispatcher.Add("Notification/ListNotification", List, token: true);
    }

    static object List(Ctx c)
    {
        var u = c.S.User(c.Str("UserID")) ?? c.Caller;
        if (u == null) return Env.Fail("user not found.");
        var list = c.S.Notifications.Where(n => n.UserID == u.UserID).OrderByDescending(n => n.Created).ThenByDescending(n => n.NotificationID)
            .Select(n => new { n.NotificationID, n.UserID, n.Name, n.type, n.Message, Res = true, n.TourId, CreatedDate = n.Created }).ToList();
        // Result stays true when there are none: the notifications screen opens only on true.
        return Env.Make(true, list.Count > 0 ? $"{list.Count} notifications." : "no notifications.", list, list.Count, list.Count > 0);
    }
}
