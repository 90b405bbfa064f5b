// Stand-in for the Plugin.Settings library (not served by any registry here): only the members this
// app calls. The phone's settings store is a JSON file in the folder named by DEVICE_DATA
// (default: a folder under the temp directory), so values last across restarts.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);
        bool AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static ISettings current;
        public static ISettings Current => current ?? (current = new FileSettings());

        /// <summary>Forgets the loaded store, so the next use reads the file named by DEVICE_DATA again.</summary>
        public static void Reset() => current = null;
    }

    sealed class FileSettings : ISettings
    {
        readonly string path;
        readonly Dictionary<string, string> values;

        public FileSettings()
        {
            var folder = Environment.GetEnvironmentVariable("DEVICE_DATA") ?? Path.Combine(Path.GetTempPath(), "renmeto-device");
            Directory.CreateDirectory(folder);
            path = Path.Combine(folder, "settings.json");
            values = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public T GetValueOrDefault<T>(string key, T defaultValue)
        {
            lock (values)
                return values.TryGetValue(key, out var text) ? JsonConvert.DeserializeObject<T>(text) : defaultValue;
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            lock (values)
            {
                values[key] = JsonConvert.SerializeObject(value);
                File.WriteAllText(path, JsonConvert.SerializeObject(values));
            }
            return true;
        }
    }
}
