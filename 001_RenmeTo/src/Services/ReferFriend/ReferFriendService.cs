/*
 * Sends friend-referral requests to the backend. Each static method serializes its input model as
 * UTF-8 JSON, posts it to a path under Keys.BaseServiceUrl, and reads the reply as a
 * CommonResponseModel. Any failure gives the caller null instead of an exception.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RenmeTo.Services.ReferFriend
{
    public class ReferFriendService
    {
        public ReferFriendService()
        {

        }

        /// <summary>
        /// The reply body is deserialized whatever the HTTP status, so an error reply that isn't
        /// valid JSON also ends as null.
        /// </summary>
        public static async Task<CommonResponseModel> ReferFriendsService(ReferFriendInputModel inputData)
        {
            try
            {
                var _client = new HttpClient { BaseAddress = new Uri(Keys.BaseServiceUrl) };
                _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var stringPath = "Users/ReferAFriend_v1/";

                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var httpResponse = await _client.PostAsync(stringPath, content);

                return JsonConvert.DeserializeObject<CommonResponseModel>(
                    httpResponse.Content.ReadAsStringAsync().Result);

            }
            catch (Exception ex)
            {
                // Network, URI and JSON errors all return null here, so a null result doesn't tell
                // which step failed.
                return null;
            }
        }

        /// <summary>
        /// Follows ReferFriendsService step for step with a different endpoint and model, so
        /// request-handling changes belong in both.
        /// </summary>
        public static async Task<CommonResponseModel> VerificationReferFriendsService(VerifyReferFriendInputModel inputData)
        {
            try
            {
                var _client = new HttpClient { BaseAddress = new Uri(Keys.BaseServiceUrl) };
                _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var stringPath = "Users/VerifyFriendReferralCode/";

                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var httpResponse = await _client.PostAsync(stringPath, content);

                return JsonConvert.DeserializeObject<CommonResponseModel>(
                    httpResponse.Content.ReadAsStringAsync().Result);

            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }

}
