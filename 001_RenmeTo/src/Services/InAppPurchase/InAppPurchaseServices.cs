/*
 * Static helpers call the subscription endpoints under Keys.BaseServiceUrl and turn the JSON
 * replies into models. SubscribeService posts the serialized IAPSubscriptionInputModel to
 * Subscription/Subscribe/, and GetInAppPurchaseProductService sends a GET to
 * Subscription/GetInAppPurchaseProduct/. Neither call sends the AccessToken header that the
 * notification services add. Each builds its own HttpClient, and any exception during the request
 * or the parsing returns null, so callers must check for null.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using RenmeTo.Models.InAppPurchase;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RenmeTo.Services.InAppPurchase
{
    /// <summary>
    /// Class InAppPurchaseServices.
    /// </summary>
    public class InAppPurchaseServices
    {
        /// <summary>
        /// Sends the subscription to the service.
        /// </summary>
        /// <param name="inputData">The input data.</param>
        /// <returns>Task&lt;CommonResponseModel&gt;.</returns>
        public static async Task<CommonResponseModel> SubscribeService(IAPSubscriptionInputModel inputData)
        {
            try
            {
                HttpClient client = new HttpClient
                {
                    BaseAddress = new Uri(Keys.BaseServiceUrl),
                };
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                string url = "Subscription/Subscribe/";
                // Convert it to JSON
                var json = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");

                // The body is read whatever the status code, so an error reply still goes to the
                // deserializer as a CommonResponseModel.
                var responsePostAsync = await client.PostAsync(url, json);

                // ReadAsStringAsync returns a task, and reading its Result on the next line blocks
                // until the body is available.
                var jsonString = responsePostAsync.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<CommonResponseModel>(jsonString.Result);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public static async Task<GetInAppPurchaseProductResultModel> GetInAppPurchaseProductService()
        {
            try
            {
                HttpClient client = new HttpClient
                {
                    BaseAddress = new Uri(Keys.BaseServiceUrl),
                };
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                string url = "Subscription/GetInAppPurchaseProduct/";

                // This is a GET with no body, and the reply is parsed the same way as in
                // SubscribeService, whatever the status code.
                var responsePostAsync = await client.GetAsync(url);

                var jsonString = responsePostAsync.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<GetInAppPurchaseProductResultModel>(jsonString.Result);
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
