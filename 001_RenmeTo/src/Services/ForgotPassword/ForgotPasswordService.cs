/*
 * Sends forgot-password and update-password requests to a remote service as JSON POSTs and turns
 * the JSON replies into result models. Both static methods follow the same path: build a new
 * HttpClient on Keys.BaseServiceUrl, serialize the input, post it to a relative route, then
 * deserialize the reply body. They share no state, and the constructor does nothing.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using RenmeTo.Models.ForgotPassword;
using RenmeTo.Helpers;

namespace RenmeTo.Services.ForgotPassword
{
    public class ForgotPasswordService
    {
        #region Constructor

        public ForgotPasswordService()
        {

        }
        #endregion

        #region Methods

        public async static Task<ForgotPasswordResultmodel> ForgotPasswordservice(ForgotPasswordModel inputData)
        {
            try
            {
                HttpClient client = new HttpClient
                {
                    BaseAddress = new Uri(Keys.BaseServiceUrl)
                };
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // This relative route is resolved against BaseAddress by standard URI rules, so
                // the base URL's last segment is kept only if the base ends with a slash.
                string controller = "Users/ForgotPassword/";
                var postdata = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var result = await client.PostAsync(controller, postdata);
                // The body is deserialized whatever the HTTP status code.
                var Result = JsonConvert.DeserializeObject<ForgotPasswordResultmodel>(result.Content.ReadAsStringAsync().Result);
                return Result;
            }
            catch (Exception)
            {
                // Any failure, whether from the URL, the network or the JSON, comes back as null,
                // so callers must check for null before reading the result.
                return null;
            }
        }

        public async static Task<UpdatePasswordResultModel> UpdatePasswordService(UpdatePasswordInputModel inputData)
        {
            try
            {
                HttpClient client = new HttpClient
                {
                    BaseAddress = new Uri(Keys.BaseServiceUrl)
                };
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Same request flow as ForgotPasswordservice; only this route and the result type
                // differ.
                string controller = "Users/UpdatePassword/";
                var postdata = new StringContent(JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                var result = await client.PostAsync(controller, postdata);
                var Result = JsonConvert.DeserializeObject<UpdatePasswordResultModel>(result.Content.ReadAsStringAsync().Result);
                return Result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
