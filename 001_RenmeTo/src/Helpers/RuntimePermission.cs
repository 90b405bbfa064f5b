/*
 * Gets the state of one permission from the permissions plugin, and prompts the user only when it
 * is not already granted.
 */
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Threading.Tasks;

namespace RenmeTo.Helpers
{
    public class RuntimePermission
    {
        public static async Task<PermissionStatus> RuntimePermissionStatus(Permission permission)
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);

                // Any status other than Granted, including Denied, triggers a request, and the
                // prompt's result for that same permission is returned.
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { permission });
                    return results[permission];
                }
                else
                {
                    return status;
                }
            }
            catch (Exception)
            {
                // Any exception from the check or the request is reported as Unknown rather than
                // thrown, so callers must handle Unknown.
                return PermissionStatus.Unknown;
            }
        }
    }
}
