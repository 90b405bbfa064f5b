/*
 * Posts appointment requests to the service under Keys.BaseServiceUrl and turns the JSON replies
 * into AppointmentsResultModel. Each static method builds its own HttpClient and adds the
 * AccessToken header from Settings.AccessToken and a JSON Accept header. It then posts the
 * serialized input and deserializes the reply body. Any exception, including a network failure or
 * a body that is not valid JSON, is caught and returned as null, so callers must check for null
 * before they read Result or Data.
 */
using RenmeTo.Helpers;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RenmeTo
{
    public class AppointmentsService
    {
        public AppointmentsService()
        {
        }
        public static async Task<AppointmentsResultModel> InsertUpdateDeleteAppointments(AppointmentsInputModel inputData)
        {
            try
            {
                // The client is new for each call, so the default headers added below apply only
                // to this request.
                HttpClient _client = new HttpClient()
                {
                    BaseAddress = new Uri(Keys.BaseServiceUrl),
                };
                _client.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var url = "Appointments/InsertUpdateDeleteAppointments/";
                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json") as HttpContent;
                // The HTTP status code is never read, so any body the server returns is parsed as
                // AppointmentsResultModel. The body is taken through .Result on the read task
                // after the post has been awaited.
                return JsonConvert.DeserializeObject<AppointmentsResultModel>((await _client.PostAsync(url, content)).Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static async Task<AppointmentsResultModel> ListUpcomingPastAppointmentsService(ListUpcomingPastAppointmentsInputModel inputData)
        {
            try
            {
                HttpClient _client = new HttpClient()
                {
                    BaseAddress = new Uri(Keys.BaseServiceUrl),
                };
                _client.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // This is the same request pipeline as InsertUpdateDeleteAppointments, aimed at
                // the list endpoint with ListUpcomingPastAppointmentsInputModel as the body.
                var url = "Appointments/ListAppointments/";
                var content = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json") as HttpContent;
                return JsonConvert.DeserializeObject<AppointmentsResultModel>((await _client.PostAsync(url, content)).Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

    }
}
