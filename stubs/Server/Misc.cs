// Backend stand-in (the app's real backend can't be had here): plan pricing, the in-app purchase
// subscription, friend referrals, forgot-password codes, and the Google Places-like lookups the
// address search makes (answered under "maps/api/place/...").
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace RenmeToServer;

static class Misc
{
    public static void Register()
    {
        Dispatcher.Add("PlanPricing/PlanpricingData_v1", PlanPricing);
        Dispatcher.Add("Subscription/Subscribe", Subscribe);
        Dispatcher.Add("Users/ReferAFriend_v1", Refer);
        Dispatcher.Add("Users/VerifyFriendReferralCode", VerifyReferral);
        Dispatcher.Add("Users/ForgotPassword", ForgotPassword);
        Dispatcher.Add("Users/UpdatePassword", UpdatePassword);
    }

    /// <summary>Mode 1 agent plan, 2 lender plan, 0 (anything else) the free plan of other users.</summary>
    static object PlanPricing(Ctx c)
    {
        int mode = c.Int("Mode");
        var p = c.S.Plans.FirstOrDefault(x => x.Mode == mode) ?? (mode is 1 or 2 ? null : c.S.Plans.FirstOrDefault(x => x.Mode == 0));
        if (p == null) return Env.Fail($"no plan for mode {mode}.");
        return Env.Ok("plan pricing.", new
        {
            p.NoOfRooms, p.NoOfTours, p.Time, p.Price, p.Description, UserID = "", p.Mode, Res = true, Messsage = "",
            p.Text1, p.Text2, p.Text3, p.Text4, p.Text5, p.Text6, lstText = p.lstText ?? new List<string>(),
        });
    }

    /// <summary>
    /// Records a store purchase: only with a receipt and an order id, for the product of the user's
    /// type; an Android receipt (JSON) must carry the same orderId. Nothing is granted without them.
    /// </summary>
    static object Subscribe(Ctx c)
    {
        var u = c.S.User(c.Str("UserId") ?? c.Str("UserID"));
        if (u == null) return Env.Fail("user not found.");
        var receipt = c.Trim("Receipt"); var order = c.Trim("OrderId"); var product = c.Trim("ProductType");
        int device = c.Int("DeviceType");
        if (string.IsNullOrEmpty(receipt) || string.IsNullOrEmpty(order)) return Env.Fail("a store receipt and an order id are required.");
        if (device != 1 && device != 2) return Env.Fail("unknown device type.");
        var plan = c.S.Plans.FirstOrDefault(p => p.Mode == u.UserTypeID && !string.IsNullOrEmpty(p.ProductType));
        if (plan == null) return Env.Fail("this account type has no subscription.");
        if (!Store.Eq(plan.ProductType, product)) return Env.Fail($"{product} is not the product for this account.");
        if (device == 2 && receipt.StartsWith('{'))
        {
            try
            {
                var r = JObject.Parse(receipt);
                var id = (string)(r.GetValue("orderId", StringComparison.OrdinalIgnoreCase) ?? r.GetValue("OrderId", StringComparison.OrdinalIgnoreCase));
                if (id != null && id != order) return Env.Fail("the receipt does not match the order.");
                var pid = (string)r.GetValue("productId", StringComparison.OrdinalIgnoreCase);
                if (pid != null && !Store.Eq(pid, plan.ProductType) && !pid.Contains(u.UserTypeID == 1 ? "agent" : "lender", StringComparison.OrdinalIgnoreCase))
                    return Env.Fail("the receipt is for another product.");
            }
            catch (Newtonsoft.Json.JsonException) { return Env.Fail("the receipt cannot be read."); }
        }
        var same = c.S.Subscriptions.FirstOrDefault(s => s.OrderId == order);
        if (same != null && same.UserId != u.UserID) return Env.Fail("this order belongs to another account.");
        if (same == null)
            c.S.Subscriptions.Add(new Subscription { UserId = u.UserID, ProductType = plan.ProductType, OrderId = order, Receipt = receipt, DeviceType = device, Created = DateTime.UtcNow });
        u.IsSubscribed = true;
        c.S.Notify(u, 13, "RenmeTo", $"your {plan.Text1 ?? plan.ProductType} subscription is active.");
        c.S.SendMail(u.Email, $"thank you: your RenmeTo subscription ({plan.ProductType}, order {order}) is active.");
        return Env.Ok("subscription saved.", order);
    }

    static object Refer(Ctx c)
    {
        var by = c.S.User(c.Str("ReferedByUserId")) ?? c.S.Users.FirstOrDefault(u => Store.Eq(u.Email, c.Str("ReferedEmail")));
        if (by == null) return Env.Fail("the referring user is not found.");
        var email = c.Trim("FriendsEmail");
        if (string.IsNullOrEmpty(email) || !email.Contains('@')) return Env.Fail("a valid e-mail of your friend is required.");
        if (Store.Eq(email, by.Email)) return Env.Fail("you cannot refer yourself.");
        var name = string.IsNullOrWhiteSpace(c.Str("FriendsName")) ? "friend" : c.Trim("FriendsName");
        string code;
        do code = new string(Enumerable.Range(0, 6).Select(_ => "0123456789"[System.Security.Cryptography.RandomNumberGenerator.GetInt32(10)]).ToArray());
        while (c.S.Referrals.Any(r => r.Code == code));
        c.S.Referrals.Add(new Referral { Code = code, ByUserId = by.UserID, FriendName = name, FriendEmail = email, Created = DateTime.UtcNow });
        c.S.SendMail(email, $"hi {name}, {by.FullName} invites you to RenmeTo: your referral code is {code}");
        return Env.Ok("referral sent.", email);
    }

    static object VerifyReferral(Ctx c)
    {
        var u = c.S.User(c.Str("UserID") ?? c.Str("UserId"));
        if (u == null) return Env.Fail("user not found.");
        var code = c.Trim("ReferralCode");
        var r = c.S.Referrals.FirstOrDefault(x => Store.Eq(x.Code, code));
        if (string.IsNullOrEmpty(code) || r == null) return Env.Fail("invalid referral code.");
        if (r.ByUserId == u.UserID) return Env.Fail("you cannot use your own referral code.");
        if (r.UsedBy != null && r.UsedBy != u.UserID) return Env.Fail("this referral code was already used.");
        r.UsedBy = u.UserID; u.ReferralCodeUsed = r.Code;
        c.S.Notify(c.S.User(r.ByUserId), 13, u.FullName, $"{u.FullName} joined RenmeTo with your referral code.");
        return Env.Ok("referral code verified.", r.Code);
    }

    static List<User> Accounts(Ctx c, string email)
    {
        int type = c.Int("UserTypeID", c.Int("UserType"));
        return c.S.Users.Where(u => Store.Eq(u.Email, email) && (type is < 1 or > 3 || u.UserTypeID == type)).ToList();
    }

    /// <summary>
    /// {Email, UserTypeID?}: mails a 4-digit code (valid 30 minutes) to the account(s) of that e-mail.
    /// {Email, VerificationCode}: checks a code without sending one (the "Verify" step).
    /// </summary>
    static object ForgotPassword(Ctx c)
    {
        var email = c.Trim("Email");
        if (string.IsNullOrEmpty(email) || !email.Contains('@')) return Env.Fail("a valid e-mail is required.");
        var accounts = Accounts(c, email);
        if (accounts.Count == 0) return Env.Fail("no account uses this e-mail.");
        var given = c.Trim("VerificationCode");
        if (!string.IsNullOrEmpty(given))
            return Valid(c, email, given) ? Env.Ok("verification code is correct.", new { Email = email, UserID = accounts[0].UserID }) : Env.Fail("invalid verification code.");
        var code = Store.Code(4);
        c.S.ResetCodes.RemoveAll(r => Store.Eq(r.Email, email));
        c.S.ResetCodes.Add(new ResetCode { Email = email, Code = code, UserTypeID = c.Int("UserTypeID"), Expires = DateTime.UtcNow.AddMinutes(30) });
        c.S.SendMail(email, $"your RenmeTo verification code is {code}");
        return Env.Ok("a verification code was sent to your e-mail.", new { Email = email, UserID = accounts[0].UserID });
    }

    static bool Valid(Ctx c, string email, string code) =>
        c.S.ResetCodes.Any(r => Store.Eq(r.Email, email) && r.Code == code?.Trim() && r.Expires > DateTime.UtcNow);

    /// <summary>
    /// {Email, VerificationCode, Password} sets a new password on the e-mail's account(s) (of UserTypeID if given);
    /// {UserID, OldPassword, Password} changes a known password.
    /// </summary>
    static object UpdatePassword(Ctx c)
    {
        var password = c.Str("Password") ?? c.Str("NewPassword") ?? "";
        if (password.Length < 6) return Env.Fail("a password of at least 6 characters is required.");
        var confirm = c.Str("CPassword") ?? c.Str("ConfirmPassword");
        if (confirm != null && confirm != password) return Env.Fail("the passwords do not match.");
        var email = c.Trim("Email");
        var code = c.Trim("VerificationCode");
        List<User> targets;
        if (!string.IsNullOrEmpty(code))
        {
            if (string.IsNullOrEmpty(email) || !Valid(c, email, code)) return Env.Fail("invalid verification code.");
            targets = Accounts(c, email);
            c.S.ResetCodes.RemoveAll(r => Store.Eq(r.Email, email));
        }
        else
        {
            var u = c.S.User(c.Str("UserID") ?? c.Str("UserId"));
            if (u == null || string.IsNullOrEmpty(u.Password) || u.Password != c.Str("OldPassword"))
                return Env.Fail("the verification code or the old password is required.");
            targets = new List<User> { u };
        }
        if (targets.Count == 0) return Env.Fail("no account uses this e-mail.");
        foreach (var u in targets) u.Password = password;
        return Env.Ok("password updated.", new { Email = targets[0].Email, UserID = targets[0].UserID });
    }
}

/// <summary>
/// GET maps/api/place/autocomplete/json?input=&amp;key= → {status, predictions:[{description, place_id, …}]} and
/// GET maps/api/place/details/json?placeid=&amp;key= → {status, result:{formatted_address, geometry:{location:{lat,lng}},
/// address_components, …}}, computed from the seeded places and the tours' addresses.
/// </summary>
static class Places
{
    static readonly Dictionary<string, string> states = new(StringComparer.OrdinalIgnoreCase)
    {
        ["NY"] = "New York", ["NJ"] = "New Jersey", ["CT"] = "Connecticut", ["PA"] = "Pennsylvania",
    };

    static List<Place> All(Store s) => s.Places.Concat(s.Tours.Select(t => new Place
    {
        PlaceId = "tour-" + t.TourId, Street = (t.Address ?? "").Split(',')[0].Trim(), City = t.City, State = t.State, Zip = t.Zip,
        Lat = t.Latitude, Lng = t.Longitude
    })).GroupBy(p => Describe(p), StringComparer.OrdinalIgnoreCase).Select(g => g.First()).ToList();

    static string Describe(Place p) => $"{p.Street}, {p.City}, {p.State} {p.Zip}, USA".Replace(" ,", ",").Replace("  ", " ");

    /// <summary>
    /// The key parameter is never read, so a request with any key or none gets an answer; the
    /// Google Places web service answers REQUEST_DENIED when the key is missing or invalid.
    /// </summary>
    public static Task Handle(HttpContext http, Store store, string[] segs)
    {
        var kind = string.Join('/', segs).ToLowerInvariant();
        var q = http.Request.Query;
        List<Place> places;
        lock (store) places = All(store);
        if (kind.StartsWith("place/autocomplete"))
        {
            var input = q["input"].ToString().Trim();
            if (input.Length == 0) return Dispatcher.WriteJson(http, new { status = "INVALID_REQUEST", predictions = Array.Empty<object>(), error_message = "input is required" });
            var words = Regex.Split(input.ToLowerInvariant(), @"[\s,]+").Where(w => w.Length > 0).ToArray();
            var found = places.Select(p => (p, d: Describe(p))).Where(x => words.All(w => x.d.ToLowerInvariant().Contains(w)))
                .OrderBy(x => x.d.StartsWith(input, StringComparison.OrdinalIgnoreCase) ? 0 : 1).ThenBy(x => x.d).Take(5)
                .Select(x => new { description = x.d, place_id = x.p.PlaceId }).ToList();
            return Dispatcher.WriteJson(http, new { status = found.Count > 0 ? "OK" : "ZERO_RESULTS", predictions = found });
        }
        if (kind.StartsWith("place/details"))
        {
            var id = q["placeid"].Count > 0 ? q["placeid"].ToString() : q["place_id"].ToString();
            if (string.IsNullOrWhiteSpace(id)) return Dispatcher.WriteJson(http, new { status = "INVALID_REQUEST", error_message = "placeid is required" });
            var p = places.FirstOrDefault(x => x.PlaceId == id.Trim());
            if (p == null) return Dispatcher.WriteJson(http, new { status = "NOT_FOUND" });
            var m = Regex.Match(p.Street ?? "", @"^(\S*\d\S*)\s+(.+)$");
            var comps = new List<object>();
            // Components get only long_name and types; Google's address components also carry a
            // short_name, such as a state's two-letter code or "US" for the country.
            void add(string value, params string[] types) { if (!string.IsNullOrEmpty(value)) comps.Add(new { long_name = value, types }); }
            if (m.Success) { add(m.Groups[1].Value, "street_number"); add(m.Groups[2].Value, "route"); }
            else add(p.Street, "route");
            add(p.City, "locality", "political");
            add(states.TryGetValue(p.State ?? "", out var stateName) ? stateName : p.State, "administrative_area_level_1", "political");
            add("United States", "country", "political");
            add(p.Zip, "postal_code");
            return Dispatcher.WriteJson(http, new
            {
                status = "OK",
                result = new { formatted_address = Describe(p), address_components = comps, geometry = new { location = new { lat = p.Lat, lng = p.Lng } } },
            });
        }
        return Dispatcher.WriteJson(http, new { status = "INVALID_REQUEST", error_message = $"maps/api/{kind} is not answered here" });
    }
}
