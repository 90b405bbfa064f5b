/*
 * Wraps the tour endpoints of a remote JSON service as static async methods that callers await one
 * at a time. Each method builds its own HttpClient, sends a POST to a path under
 * Keys.BaseServiceUrl, and turns the response body into a result model with Newtonsoft.Json. Most
 * send the input model serialized as JSON; the detail lookup sends its id in the query string and
 * the master-data call sends an empty body. Only some calls attach Settings.AccessToken as an
 * "AccessToken" header, and any exception becomes a null return, so callers must check for null.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RenmeTo.Services.Tours
{
    /// <summary>
    /// Holds only static methods, so an instance carries no state and is never needed to make a
    /// call.
    /// </summary>
    public class TourServices
    {
        public TourServices()
        {
        }

        /// <summary>
        /// Insert, Update or Delete Tours
        /// </summary>
        /// <param name="inputData">Input Data</param>
        /// <returns>Return Data</returns>
        public static async Task<InsertUpdateDeleteToursResultModel> InsertUpdateDeleteToursService(ToursModel inputData)
        {
            // The try covers client setup, the request and deserialization alike; a bad base URL,
            // a network failure or malformed JSON all end in the same null result.
            try
            {
                // A fresh client per call means the headers added below belong to this request
                // only and never leak into other calls.
                var client = new HttpClient();
                // The Uri constructor throws if Keys.BaseServiceUrl is not an absolute URI; that
                // exception is caught below and the method returns null.
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                // Settings.AccessToken is read at call time, so a token changed between calls
                // takes effect on the next request.
                client.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Resolved against BaseAddress by standard Uri rules: a base ending in "/api/"
                // gives "/api/Tours/…", but a base ending in "/api" drops that last segment.
                var url = "Tours/InsertUpdateDeleteTours_v1/";
                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                // PostAsync does not throw on a non-success status such as 401 or 500; it throws
                // only on transport failure or on the default 100-second timeout.
                var result = await client.PostAsync(url, content);
                // The status code is not checked, so an error body is still deserialized; a body
                // of "null" or an empty body yields a null model rather than an exception.
                var returnData = JsonConvert.DeserializeObject<InsertUpdateDeleteToursResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// List Tours
        /// </summary>
        /// <param name="inputData">Input Data</param>
        /// <returns>Return Data</returns>
        public static async Task<ToursResultModel> ListToursByUserIdService(ListToursByUserInputModel inputData)
        {
            // Same request pattern as InsertUpdateDeleteToursService, with the token header and a
            // different path and result type.
            try
            {
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                client.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Lists tours by user; the input model carries the user selection, and the token
                // header sent above travels with it.
                var url = "Tours/ListToursByUserId/";
                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var result = await client.PostAsync(url, content);
                var returnData = JsonConvert.DeserializeObject<ToursResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// List Near By Tours
        /// </summary>
        /// <param name="inputData">Input Data</param>
        /// <returns>Return Data</returns>
        public static async Task<ToursResultModel> ListNearByToursService(ListNearByToursInputModel inputData)
        {
            // Follows the shared pattern but sends no AccessToken header, only the Accept header.
            try
            {
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Posts to the "_v1" nearby endpoint; ListNearByToursService_v2 takes the same
                // input and returns the same result type.
                var url = "Tours/ListNearByTours_v1/";
                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var result = await client.PostAsync(url, content);
                var returnData = JsonConvert.DeserializeObject<ToursResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// List Near By Tours v2
        /// </summary>
        /// <param name="inputData">Input Data</param>
        /// <returns>Return Data</returns>
        public static async Task<ToursResultModel> ListNearByToursService_v2(ListNearByToursInputModel inputData)
        {
            // Identical to ListNearByToursService except for the "_v2" path, so callers choose the
            // server version only by which method they call.
            try
            {
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var url = "Tours/ListNearByTours_v2/";
                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var result = await client.PostAsync(url, content);
                var returnData = JsonConvert.DeserializeObject<ToursResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Get Tour By TourId Service
        /// </summary>
        /// <param name="TourId">Tour Id</param>
        /// <returns>Return Data</returns>
        public static async Task<InsertUpdateDeleteToursResultModel> GetTourByTourIdService(string TourId)
        {
            try
            {
                // Unlike the other lookups, this one sends the token header and no body.
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                client.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // TourId is appended by plain concatenation; a null TourId produces "TourId=" with
                // an empty value.
                var url = "Tours/GetTourDetailByTourId?TourId=" + TourId;
                // Null content posts no body at all, since the only input is the id in the query
                // string.
                var result = await client.PostAsync(url, null);
                // The detail response is read into the same model that the insert, update and
                // delete call returns.
                var returnData = JsonConvert.DeserializeObject<InsertUpdateDeleteToursResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// List Near By Tours
        /// </summary>
        /// <param name="inputData">Input Data</param>
        /// <returns>Return Data</returns>
        public static async Task<ToursResultModel> ListNearByToursWithFilterService(FilterNearByToursInputModel inputData)
        {
            try
            {
                // Sends no token, like the other nearby listings, but takes the richer
                // FilterNearByToursInputModel.
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Only a "_v2" path exists for the filtered listing; there is no "_v1" variant in
                // this class.
                var url = "Tours/ListNearByToursWithFilter_v2/";
                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var result = await client.PostAsync(url, content);
                var returnData = JsonConvert.DeserializeObject<ToursResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// List All Master Data
        /// </summary>
        public static async Task<DropDownListResultModel> ListAllMasterDataService()
        {
            try
            {
                // Sets neither the token header nor an Accept header; only the base address is
                // configured.
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                var url = "Tours/ListAllMasterData/";
                // The body is an empty string labelled application/json, not an empty JSON object,
                // so the server receives zero bytes.
                var content = new StringContent("", Encoding.UTF8, "application/json");
                var result = await client.PostAsync(url, content);
                var returnData = JsonConvert.DeserializeObject<DropDownListResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// List Sub Options
        /// </summary>
        /// <param name="title">Title of the options, Keys.ToursTitle for the tour form</param>
        /// <returns>Return Data</returns>
        public static async Task<ListSubOptionsResultModel> ListSubOptionsAsync(string title)
        {
            try
            {
                // Sends no token; the only input is the title.
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var url = "Tours/ListSubOptions/";
                // The anonymous object serializes as {"Title": title}; a null title is still sent,
                // as {"Title":null}, because Newtonsoft includes nulls by default.
                var content = new StringContent(JsonConvert.SerializeObject(new { Title = title }), Encoding.UTF8, "application/json");
                var result = await client.PostAsync(url, content);
                var returnData = JsonConvert.DeserializeObject<ListSubOptionsResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #region -----Merge Videos-----

        /// <summary>
        /// Merge Videos
        /// </summary>
        /// <param name="inputData">Input Data</param>
        /// <returns>Return Data</returns>
        public static async Task<CommonResponseModel> MergeVideosService(MergeVideosInputModel inputData)
        {
            try
            {
                // Merging is the only call given a longer timeout; every other method keeps the
                // client default.
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                // Allows the server-side merge up to 30 minutes instead of the default 100
                // seconds; if it runs past that, the cancellation is caught below and the method
                // returns null.
                client.Timeout = TimeSpan.FromMinutes(30);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var url = "Tours/MergeUploadedVideos/";
                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var result = await client.PostAsync(url, content);
                // The response is read into the generic CommonResponseModel rather than a
                // tour-specific result.
                var returnData = JsonConvert.DeserializeObject<CommonResponseModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region -----Favourite Tour-----

        /// <summary>
        /// Favourite tours
        /// </summary>
        /// <param name="inputData">Data</param>
        /// <returns>Return Data</returns>
        public static async Task<ListFavoriteToursResultModel> FavouriteToursService(FavoriteTourInputModel inputData)
        {
            try
            {
                // Marks or lists favourites for the current user, so it sends the token header
                // like the other user-scoped calls.
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                client.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Posts the favourite input model to the "_v1" endpoint and reads the reply as a
                // list of favourite tours.
                var url = "Tours/FavouriteTours_v1/";
                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var result = await client.PostAsync(url, content);
                var returnData = JsonConvert.DeserializeObject<ListFavoriteToursResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }

            catch (Exception ex)
            {
                // As in every method here, the exception is discarded and callers see only null.
                return null;
            }
        }
        #endregion
    }
}
