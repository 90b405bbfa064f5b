using RenmeTo.Helpers;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RenmeTo.APIServices.Agent
{
    /// <summary>
    /// Loads the room types a tour video can be recorded for. Returns null when any exception is
    /// thrown.
    /// </summary>
    public class SelectRoomTypesServices
    {
        public SelectRoomTypesServices()
        {
        }

        /// <summary>
        /// Download Room Types
        /// </summary>
        /// <returns>Return Data</returns>
        public async Task<RoomTypesResultModel> DownloadRoomTypeAsync()
        {
            try
            {
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var url = "Tours/ListRoomTypes/";
                var content = new StringContent("", Encoding.UTF8, "application/json");
                var result = await client.PostAsync(url, content);
                var returnData = JsonConvert.DeserializeObject<RoomTypesResultModel>(result.Content.ReadAsStringAsync().Result);
                return returnData;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
