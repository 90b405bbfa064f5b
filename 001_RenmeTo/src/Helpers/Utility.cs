/*
 * Static helpers that download an image as base64, check email, website and US phone text against
 * regular expressions, format times as UTC 24-hour strings and shorten large numbers with K, M or
 * B.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
namespace RenmeTo.Helpers
{
    public class Utility
    {
        public static async Task<string> GetBase64Image(string imageUrl)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // Uses a ten-minute timeout, and any failure, including a bad URL or a
                    // timeout, yields null instead of an exception.
                    httpClient.Timeout = new TimeSpan(0, 10, 0);
                    var response = await httpClient.GetByteArrayAsync(imageUrl);
                    var result = Convert.ToBase64String(response);
                    return result;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static bool emailIsValid(string email)
        {
            string pattern = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            Regex rg = new Regex(pattern);
            if (rg.IsMatch(email))
            {
                if (Regex.Replace(email, pattern, String.Empty).Length == 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        public static bool websiteIsValid(string website)
        {
            // An optional scheme, then at least word.word; "example.com/page" passes and
            // "localhost" fails.
            string pattern = @"^(http://|https://|ftp://)?\w+\.\w+.*$";
            Regex rg = new Regex(pattern);
            if (rg.IsMatch(website))
            {
                if (Regex.Replace(website, pattern, String.Empty).Length == 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        public static bool US_MobileNumberIsValid(string mobileNumber)
        {
            // An optional leading digit, a three-digit area code with or without parentheses, then
            // either 3 and 4 digits with optional space or hyphen, or seven letters or digits,
            // e.g. "1-(555) 123-4567".
            string pattern = @"^([0-9]( |-)?)?(\(?[0-9]{3}\)?|[0-9]{3})( |-)?([0-9]{3}( |-)?[0-9]{4}|[a-zA-Z0-9]{7})$";
            Regex rg = new Regex(pattern);
            if (rg.IsMatch(mobileNumber))
            {
                if (Regex.Replace(mobileNumber, pattern, String.Empty).Length == 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        public static string ConvertDateTo24HRString(DateTime Date)
        {
            // Converts to UTC first, and the seconds are always written as 00, so 14:05:37 UTC
            // gives "14:05:00".
            return Date.ToUniversalTime().ToString("HH:mm:00");
        }
        public static string ConvertTimeTo24HRString(TimeSpan Time)
        {
            // The span's text is parsed as a time on the current date, treated as local time and
            // then shifted to UTC, so the result depends on the device time zone.
            DateTime dateTime = Convert.ToDateTime(Time.ToString());
            return dateTime.ToUniversalTime().ToString("HH:mm:00");
        }
        public static string ToSimpleK(double val)
        {
            // Divides as decimal and shows at most one decimal place: 1500 gives "1.5K" and
            // 2,000,000 gives "2M", while values below 1000 are returned unchanged.
            if (val >= 1000000000)
                return ((decimal)val / 1000000000M).ToString("0.#") + "B";
            if (val >= 1000000)
                return ((decimal)val / 1000000M).ToString("0.#") + "M";
            if (val >= 1000)
                return ((decimal)val / 1000M).ToString("0.#") + "K";
            return val.ToString();
        }
    }
}
