/*
 * Turns each backend user endpoint into a one-line static method that passes a relative path and a
 * request model to the shared PostAsync helper, which does all the HTTP work. Each call builds its
 * own HttpClient on Keys.BaseServiceUrl, adds the stored AccessToken header, posts the model as
 * JSON and reads the body into the requested result type. The only state the calls share is the
 * token in Settings, which is read fresh on each call.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Agent;
using RenmeTo.Models.Agent.CheckInModel;
using RenmeTo.Models.AgentsInYourArea;
using RenmeTo.Models.Common;
using RenmeTo.Models.Login;
using RenmeTo.Models.Registration;
using RenmeTo.Models.Users;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RenmeTo.Services.Users
{
    /// <summary>
    /// The backend's user calls: sign-in, accounts, connections between users, leads, locations,
    /// settings, invitations and check-in. Like the other services, each call returns null when it
    /// fails, so callers check for null before using the result.
    /// </summary>
    public class UserServices
    {
        /// <summary>
        /// Login and auto-login post the same model type and get the same reply type; they differ
        /// only in their path and in whether Password is filled.
        /// </summary>
        public static Task<LoginResultModel> LoginService(LoginInputModel inputData) => PostAsync<LoginResultModel>("Users/Login/", inputData);

        public static Task<LoginResultModel> AutoLoginService(LoginInputModel inputData) => PostAsync<LoginResultModel>("Users/AutoLogin/", inputData);

        public static Task<RegistrationResultModel> RegistrationService(RegistrationInputModel inputData) => PostAsync<RegistrationResultModel>("Users/Registration/", inputData);

        public static Task<RegistrationResultModel> UpdateUserProfileService(RegistrationInputModel inputData) => PostAsync<RegistrationResultModel>("Users/UpdateUserProfile/", inputData);

        public static Task<LenderConnectionResultModel> GetAgentLendersByIdService(LenderConnectionInputModel inputData) => PostAsync<LenderConnectionResultModel>("Users/GetAgentLendersById/", inputData);

        /// <summary>
        /// The request's Mode takes ConnectToEnum values, so this one path both connects (1) and
        /// disconnects (2).
        /// </summary>
        public static Task<LenderConnectionResultModel> ConnectToAgentLendersService(ConnectLenderInputModel inputData) => PostAsync<LenderConnectionResultModel>("Users/ConnectToAgentLenders/", inputData);

        public static Task<GetConnectedLendersResultModel> ListConnectedAgentLendersService(GetConnectedLendersInputModel inputData) => PostAsync<GetConnectedLendersResultModel>("Users/ListConnectedAgentLenders/", inputData);

        public static Task<MyLeadsResultModel> GetListOfUsersOfAgentLenderService(MyLeadsInputModel inputData) => PostAsync<MyLeadsResultModel>("Users/GetListOfUsersOfAgentLender/", inputData);

        public static Task<GetNearbyAgentsorLendersResultModel> GetNearbyAgentsorLendersService(AgentsInYourAreaInputModel inputData) => PostAsync<GetNearbyAgentsorLendersResultModel>("Users/GetNearbyAgentsorLenders/", inputData);

        public static Task<UpdateUserCurrentLocationResultModel> UpdateUserCurrentLocationService(UpdateUserCurrentLocationInputModel inputData) => PostAsync<UpdateUserCurrentLocationResultModel>("Users/UpdateUserCurrentLocation/", inputData);

        public static Task<UserSettingsResultModel> UserSettingsService(UserSettingsModel inputData) => PostAsync<UserSettingsResultModel>("Users/UserSettings/", inputData);

        public static Task<CommonResponseModel> InviteAgentLendersService(InviteAgentLendersInputModel inputData) => PostAsync<CommonResponseModel>("Users/InviteAgentLenders/", inputData);

        public static Task<InviteAgentResultModel> InviteAgentService(InviteAgentInputModel inputData) => PostAsync<InviteAgentResultModel>("Users/InviteAgent/", inputData);

        public static Task<InviteUsersResultModel> InviteUsersService(InviteUserInputModel inputData) => PostAsync<InviteUsersResultModel>("Users/InviteUsers/", inputData);

        /// <summary>
        /// Passes null, which PostAsync turns into an empty body rather than the JSON text "null".
        /// </summary>
        public static Task<GetScheduleTypeResultModel> GetScheduleTypeDataService() => PostAsync<GetScheduleTypeResultModel>("Users/GetScheduleTypeData/", null);

        public static Task<GetScheduleCheckInResultModel> GetScheduleCheckInService(GetScheduleCheckInDetail inputData) => PostAsync<GetScheduleCheckInResultModel>("Users/GetScheduleCheckIn/", inputData);

        public static Task<CheckInResultModel> InsertUserScheduleCheckInService(SelectedScheduleCheckInModel inputData) => PostAsync<CheckInResultModel>("Users/InsertUserScheduleCheckIn/", inputData);

        public static Task<DeleteCheckInResultModel> DeleteUserScheduleCheckInService(DeleteCheckInModel inputData) => PostAsync<DeleteCheckInResultModel>("Users/DeleteUserScheduleCheckIn/", inputData);

        public static Task<AddressCheckInResultModel> AddressCheckInService(AddressCheckInModel inputData) => PostAsync<AddressCheckInResultModel>("Users/AddressCheckIn/", inputData);

        public static Task<AddressResultModel> AddressService(AddressDataModel inputData) => PostAsync<AddressResultModel>("Users/Address/", inputData);

        /// <summary>
        /// Posts the model as JSON with the signed-in user's token and reads the answer's
        /// envelope; any failure gives null.
        /// </summary>
        static async Task<TResult> PostAsync<TResult>(string url, object inputData) where TResult : class
        {
            // The try also covers reading and parsing the body, so a reply that is not valid JSON
            // for TResult also ends as null.
            try
            {
                var client = new HttpClient();
                client.BaseAddress = new Uri(Keys.BaseServiceUrl);
                // The token is read at call time, so calls made after login carry the new token
                // without any reset here.
                client.DefaultRequestHeaders.Add("AccessToken", Settings.AccessToken);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The body is always labelled application/json, even when it is empty.
                var content = new StringContent(inputData == null ? string.Empty : JsonConvert.SerializeObject(inputData), Encoding.UTF8, "application/json");
                // The status code is not checked, so an error reply's body is still parsed; fields
                // it lacks keep their defaults, such as Result false.
                var result = await client.PostAsync(url, content);
                // Newtonsoft matches JSON names to properties without regard to case, so "result"
                // fills Result.
                return JsonConvert.DeserializeObject<TResult>(await result.Content.ReadAsStringAsync());
            }
            catch (Exception)
            {
                // The exception is dropped, so a failed call gives callers only null and no detail
                // about what went wrong.
                return null;
            }
        }
    }
}
