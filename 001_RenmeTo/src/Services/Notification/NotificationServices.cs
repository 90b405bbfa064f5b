/*
 * Static helpers call the notification endpoints under Keys.BaseServiceUrl, each sending
 * Settings.AccessToken in an AccessToken header along with a JSON Accept header.
 * ListNotificationByUserIdService posts the caller's NotificationsInputModel to
 * Notification/ListNotification. DeleteNotificationByNotificationIdService wraps a single id in a
 * DeleteNotificationsInputModel and posts it to Notification/DeleteNotification. Each call creates
 * its own HttpClient, parses the reply body whatever the status code, and returns null if anything
 * throws.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RenmeTo.Services.Notification
{
    public class NotificationServices
    {
        public NotificationServices()
        {
        }

        public static async Task<NotificationsResultModel> ListNotificationByUserIdService(NotificationsInputModel inputData)
        {
            try
            {
                HttpClient client = new HttpClient
                {
                    BaseAddress = new Uri(Keys.BaseServiceUrl)
                };
                // The token is read from Settings on every call, so a value stored after sign-in
                // is used by the next request.
                client.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                //// Set the Accept header for JSON.
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                string url = "Notification/ListNotification";
                // Convert it to JSON
                var json = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var responsePostAsync = await client.PostAsync(url, json);

                var jsonString = responsePostAsync.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<NotificationsResultModel>(jsonString.Result);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public static async Task<CommonResponseModel> DeleteNotificationByNotificationIdService(int NotificationID)
        {
            try
            {
                // Only the id is filled in before serialization; any other members of the model
                // keep their defaults.
                DeleteNotificationsInputModel inputData = new DeleteNotificationsInputModel();
                inputData.NotificationID = NotificationID;

                HttpClient client = new HttpClient
                {
                    BaseAddress = new Uri(Keys.BaseServiceUrl)
                };
                client.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                //// Set the Accept header for JSON.
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                string url = "Notification/DeleteNotification";
                // Convert it to JSON
                var json = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var responsePostAsync = await client.PostAsync(url, json);

                var jsonString = responsePostAsync.Content.ReadAsStringAsync();
                // A null return means the request or the parsing threw, while a non-null model is
                // whatever the server sent and still needs its own checks.
                return JsonConvert.DeserializeObject<CommonResponseModel>(jsonString.Result);
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
