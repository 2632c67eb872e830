// Stand-in for Plugin.SecureStorage: a key/value store kept in a file under the user's home folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Plugin.SecureStorage
{
    public class CrossSecureStorage
    {
        public static CrossSecureStorage Current { get; } = new CrossSecureStorage();

        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".securestorage.json");

        static Dictionary<string, string> Read() =>
            File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();

        /// <summary>
        /// Values are stored as plain JSON text; the plugin keeps them encrypted.
        /// </summary>
        static void Write(Dictionary<string, string> values) => File.WriteAllText(FilePath, JsonSerializer.Serialize(values));

        public string GetValue(string key, string defaultValue = null) => Read().TryGetValue(key, out var value) ? value : defaultValue;

        public bool SetValue(string key, string value)
        {
            var values = Read();
            values[key] = value;
            Write(values);
            return true;
        }

        public bool DeleteKey(string key)
        {
            var values = Read();
            var removed = values.Remove(key);
            Write(values);
            return removed;
        }
    }
}
