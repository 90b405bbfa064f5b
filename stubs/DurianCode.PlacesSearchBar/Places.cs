// Stand-in for the DurianCode.PlacesSearchBar library (not served by any registry here): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace DurianCode.PlacesSearchBar
{
    public enum PlaceType
    {
        Address
    }

    public class AutoCompleteResult
    {
        public List<AutoCompletePrediction> AutoCompletePlaces { get; set; } = new List<AutoCompletePrediction>();
    }

    public class AutoCompletePrediction
    {
        public string Description { get; set; }

        public string Place_ID { get; set; }

        // A ListView without a template shows this.
        public override string ToString()
        {
            return Description;
        }
    }

    public class Place
    {
        // The whole JSON text of the details answer.
        public string Raw { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    // The places lookup, on the host named by SERVICE_URL (default http://127.0.0.1:5080/).
    // Failures give null or an empty list, never an exception.
    public static class Places
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        // The details of one prediction; null when the lookup fails.
        public static async Task<Place> GetPlace(string placeId, string apiKey)
        {
            try
            {
                var raw = await Get("maps/api/place/details/json?placeid=" + Escape(placeId) + "&key=" + Escape(apiKey)).ConfigureAwait(false);
                if (raw == null)
                    return null;
                var location = JObject.Parse(raw).SelectToken("result.geometry.location");
                return new Place
                {
                    Raw = raw,
                    Latitude = location?.Value<double?>("lat") ?? 0,
                    Longitude = location?.Value<double?>("lng") ?? 0
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal static async Task<AutoCompleteResult> GetPlaces(string input, PlaceType type, string apiKey)
        {
            var result = new AutoCompleteResult();
            try
            {
                var raw = await Get("maps/api/place/autocomplete/json?input=" + Escape(input)
                    + "&types=" + type.ToString().ToLowerInvariant() + "&key=" + Escape(apiKey)).ConfigureAwait(false);
                if (raw == null)
                    return result;
                var answer = JObject.Parse(raw);
                if ((string)answer["status"] != "OK" || !(answer["predictions"] is JArray predictions))
                    return result;
                foreach (var p in predictions)
                {
                    result.AutoCompletePlaces.Add(new AutoCompletePrediction
                    {
                        Description = (string)p["description"],
                        Place_ID = (string)p["place_id"]
                    });
                }
            }
            catch (Exception)
            {
                result.AutoCompletePlaces.Clear();
            }
            return result;
        }

        // The answer's text, or null when the host can't be reached or answers with an error.
        static async Task<string> Get(string pathAndQuery)
        {
            try
            {
                var baseUrl = Environment.GetEnvironmentVariable("SERVICE_URL");
                if (string.IsNullOrEmpty(baseUrl))
                    baseUrl = "http://127.0.0.1:5080/";
                if (!baseUrl.EndsWith("/"))
                    baseUrl += "/";
                using (var response = await http.GetAsync(baseUrl + pathAndQuery).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                        return null;
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        static string Escape(string value)
        {
            return Uri.EscapeDataString(value ?? "");
        }
    }
}
