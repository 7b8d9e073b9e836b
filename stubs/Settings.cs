// Replaces the Xam.Plugins.Settings package (Refractored.Xam.Settings), which no registry here
// serves: the values are kept in one plain file in the program's own folder, as an app's private
// storage on a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using Refractored.Xam.Settings.Abstractions;

namespace Refractored.Xam.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);
        void AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Refractored.Xam.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    /// <summary>Reads the file on every get and writes it on every update, so values outlive the program.</summary>
    public class FileSettings : ISettings
    {
        private static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "settings.json");

        public T GetValueOrDefault<T>(string key, T defaultValue)
        {
            return Read().TryGetValue(key, out string text)
                ? (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture)
                : defaultValue;
        }

        public void AddOrUpdateValue<T>(string key, T value)
        {
            Dictionary<string, string> values = Read();
            values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        private static Dictionary<string, string> Read()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }
    }
}
