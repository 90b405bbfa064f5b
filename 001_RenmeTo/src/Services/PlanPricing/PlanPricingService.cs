/*
 * Fetches plan pricing by posting the serialized PlanPricingModel to
 * PlanPricing/PlanpricingData_v1 under Keys.BaseServiceUrl and parsing the reply as a
 * PlanPricingResultModel. Unlike the notification calls, it sends only a JSON Accept header and no
 * AccessToken.
 */
using RenmeTo.Helpers;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RenmeTo.Services.PlanPricing
{
    /// <summary>
    /// Class PlanPricingService.
    /// </summary>
    public class PlanPricingService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlanPricingService"/> class.
        /// </summary>
        public PlanPricingService()
        {
        }

        /// <summary>
        /// Planprices the service.
        /// </summary>
        /// <param name="inputData">The input data.</param>
        /// <returns>Task.</returns>
        public static async Task<PlanPricingResultModel> PlanpriceService(PlanPricingModel inputData)
        {
            try
            {
                HttpClient client = new HttpClient
                {
                    BaseAddress = new Uri(Keys.BaseServiceUrl),
                };
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // A relative path with no leading slash is appended to the BaseAddress path, and
                // it lands under that path only if Keys.BaseServiceUrl ends with a slash.
                string url = "PlanPricing/PlanpricingData_v1";

                // Convert it to JSON
                var json = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");

                var responsePostAsync = await client.PostAsync(url, json);

                var jsonString = responsePostAsync.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<PlanPricingResultModel>(jsonString.Result);
            }
            catch (Exception e)
            {
                // Any failure, from a network error to a body that cannot be parsed, yields null
                // rather than an exception.
                return null;
            }
        }
    }
}
