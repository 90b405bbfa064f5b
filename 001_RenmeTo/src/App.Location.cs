/*
 * Keeps shared app state current: a static flag for network reachability, static UI and session
 * flags, and the user's current location. SetCurrentLocation calls GetCurrentLocation, which
 * checks location permission, may ask for it, and reads the GPS. GetCurrentLocation returns the
 * default (0,0) position whenever it gets no fix, including when it catches an exception.
 * SetCurrentLocation treats zero coordinates as "no fix" and only then skips the server update.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using RenmeTo.Models.Users;
using RenmeTo.Services.Users;

using Plugin.Connectivity;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

using PushNotification.Plugin;

using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace RenmeTo
{
    public partial class App : Application
    {
        #region Connectivity
        /// <summary>
        /// Keeps IsNetworkRechable current after startup and tells the user when the connection
        /// is lost.
        /// </summary>
        static void WatchConnectivity()
        {
            // Each call adds one more handler, so every alert would show once per call made.
            CrossConnectivity.Current.ConnectivityChanged +=async (sender, args) => 
            {   
                // The flag is set before the alert is awaited, so other code sees the offline
                // state while the alert is still open.
                IsNetworkRechable = args.IsConnected;
                if (!IsNetworkRechable)
                {
                    // The alert shows only when the connection drops; getting the connection back
                    // only updates the flag.
                    await App.Current.MainPage.DisplayAlert(Keys.NoInternetConnectionTitle,
                                      "Your internet connection is lost please check your internet connection.",
                                      Keys.OkCapsText);

                }
            };
        }

        #endregion

        #region Properties

        /// <summary>
        /// These are static, so their values are shared by every page for the life of the process.
        /// </summary>
        public static bool IsAllowBack { get; set; } = true;
        public static string ScreenTitle { get; set; } = string.Empty;
        public static string CurrentMenuTitle { get; set; } = string.Empty;
        public static bool IsFromInAppPurchasePopup { get; set; } = false;
        public static bool IsFromSignup { get; set; } = false;
        public static bool IsAllowLandscapeMode { get; set; } = false;
        public static bool IsLoggingOut { get; set; } = false;
        public static int VideoMaxTime { get; set; } = 7;
        public static bool IsBackFromVideoView { get; set; } = false;
        public static bool IsAllowAutoLogin { get; set; } = false;
        #endregion
        #region Get Current Location
        /// <summary>
        /// Returns true only when the server response reports Result; every other path returns
        /// false, including swallowed exceptions.
        /// </summary>
        public static async Task<bool> SetCurrentLocation()
        {
            try
            {
                // Skips the lookup when no user is stored and for user type "3".
                if (!string.IsNullOrEmpty(Settings.UserId) && Settings.UserTypeId != "3")
                {
                    var currentPosition = await GetCurrentLocation();
                    // The test uses &&, so a real fix with latitude or longitude exactly 0 is also
                    // skipped, for example (0.0, 30.5).
                    if (currentPosition.Latitude != 0 && currentPosition.Longitude != 0)
                    {
                        // The invariant culture keeps '.' as the decimal separator, so 12.5 is
                        // sent as "12.5" even on a device whose culture writes "12,5".
                        var inputModel = new UpdateUserCurrentLocationInputModel
                        {
                            UserID = Settings.UserId,
                            CurrentLatitude = currentPosition.Latitude.ToString(CultureInfo.InvariantCulture),
                            CurrentLongitude = currentPosition.Longitude.ToString(CultureInfo.InvariantCulture)
                        };
                        var response = await UserServices.UpdateUserCurrentLocationService(inputModel);
                        if (response != null && response.Result)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        public static async Task<Xamarin.Forms.Maps.Position> GetCurrentLocation()
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);
                if (status != PermissionStatus.Granted)
                {
                    // The explanation alert appears before the system request only when the
                    // platform says a rationale should be shown.
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Location))
                    {
                        await Current.MainPage.DisplayAlert("ALERT","LOCATION IS REQUIRED", Keys.OkCapsText);
                    }

                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Location);
                    // Status now holds the answer to the request, not the earlier check.
                    status = results[Permission.Location];

                    if (status == PermissionStatus.Denied)
                    {

                        // After opening settings the method goes on with status still not Granted,
                        // so this call returns (0,0) even if the user grants access there.
                        CrossPermissions.Current.OpenAppSettings();

                    }
                }

                if (status == PermissionStatus.Granted)
                {
                    var locator = Plugin.Geolocator.CrossGeolocator.Current;
                    // The plugin reads DesiredAccuracy in meters.
                    locator.DesiredAccuracy = 50;
                    if (locator.IsGeolocationEnabled)
                    {
                        // The read waits up to six seconds; any exception it throws is handled by
                        // the outer catch, which returns (0,0).
                        var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(6));

                        return position == null ? default(Xamarin.Forms.Maps.Position) : new Xamarin.Forms.Maps.Position(position.Latitude, position.Longitude);
                    }

                    else if(Device.RuntimePlatform == Device.Android)
                    {
                        try
                        {
                            // Only on Android does the user get a prompt to turn location services
                            // on; choosing the no button falls through to (0,0).
                            if (await App.Current.MainPage.DisplayAlert("APP NEDD TO ACCESS YOUR LOCATION",
                                "PLEASE ACTIVATE LOCATION SERVICE.", "SETTINGS", Keys.NoCapsText))
                            {
                                // The platform service must report success and geolocation must
                                // now read as enabled before a second read is tried.
                                if (await DependencyService.Get<IApp>().SetGPSService() && locator.IsGeolocationEnabled)
                                {
                                    var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(6));

                                    return position == null ? default(Xamarin.Forms.Maps.Position) : new Xamarin.Forms.Maps.Position(position.Latitude, position.Longitude);
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }


                    }
                    locator = null;
                    // Reached when location is off on other platforms, the user declines, or the
                    // Android branch throws or fails.
                    return default(Xamarin.Forms.Maps.Position);
                }


                // Reached when permission is still not granted after the request.
                return default(Xamarin.Forms.Maps.Position);
            }
            catch (Exception)
            {
                return default(Xamarin.Forms.Maps.Position);
            }
        }
        #endregion
    }
}
