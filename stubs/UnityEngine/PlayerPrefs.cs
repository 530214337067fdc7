// Stands in for UnityEngine.PlayerPrefs: int and string values kept in a JSON object file
// (StandInSettings.playerPrefsFile), read on first use and written on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        static readonly object gate = new object();
        static Dictionary<string, object> values;
        static string loadedFrom;

        public static int GetInt(string key, int defaultValue)
        {
            return Get(key) is int value ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key) is string value ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static bool HasKey(string key)
        {
            return Get(key) != null;
        }

        public static void DeleteKey(string key)
        {
            Set(key, null);
        }

        public static void Save()
        {
            lock (gate)
            {
                Load();
                Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
                File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values));
            }
        }

        static object Get(string key)
        {
            lock (gate)
            {
                Load();
                return values.TryGetValue(key, out object value) ? value : null;
            }
        }

        static void Set(string key, object value)
        {
            lock (gate)
            {
                Load();
                if (value == null)
                {
                    values.Remove(key);
                }
                else
                {
                    values[key] = value;
                }
                // Writes the whole file on every change, unlike Unity, which writes preferences to
                // disk only on Save or when the application quits.
                Save();
            }
        }

        // (Re)reads the file whenever StandInSettings points at a different one.
        static void Load()
        {
            string file = StandInSettings.PlayerPrefsPath();
            if (file == loadedFrom)
            {
                return;
            }
            values = new Dictionary<string, object>();
            loadedFrom = file;
            if (!File.Exists(file))
            {
                return;
            }
            using JsonDocument document = JsonDocument.Parse(File.ReadAllText(file));
            foreach (JsonProperty property in document.RootElement.EnumerateObject())
            {
                JsonElement value = property.Value;
                if (value.ValueKind == JsonValueKind.String)
                {
                    values[property.Name] = value.GetString();
                }
                else if (value.ValueKind == JsonValueKind.Number && value.TryGetInt32(out int number))
                {
                    values[property.Name] = number;
                }
            }
        }
    }
}
