// Stand-in for Android's android.os.Environment (Android.OS): only ExternalStorageDirectory, which
// 002_RenmeToDroidHelpers calls.
using System.IO;

namespace Android.OS
{
    public static class Environment
    {
        /// <summary>
        /// The phone's shared storage: the folder the setting DEVICE_STORAGE names, by default
        /// renmeto-device-storage in the temp folder. It is made when missing, as a phone always has it.
        /// </summary>
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                var folder = System.Environment.GetEnvironmentVariable("DEVICE_STORAGE");
                if (string.IsNullOrWhiteSpace(folder))
                    folder = Path.Combine(Path.GetTempPath(), "renmeto-device-storage");
                folder = Path.GetFullPath(folder);
                Directory.CreateDirectory(folder);
                return new Java.IO.File(folder);
            }
        }
    }
}
