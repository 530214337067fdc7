// Stands in for the Android device and installed APK that Unity's player reads its paths, screen and
// device facts from: the player program fills these fields (from a settings file via Load), tests set
// them directly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class StandInSettings
    {
        /// <summary>Nominal APK path, as Application.dataPath reports it; no file is read there.</summary>
        public static string dataPath = "/data/app/base.apk";
        /// <summary>Real folder that jar:file://{dataPath}!/assets URLs and paths read.</summary>
        public static string streamingAssetsFolder = Path.GetFullPath("StreamingAssets");
        /// <summary>Real folder that Resources.Load reads.</summary>
        public static string resourcesFolder = Path.GetFullPath("Resources");
        public static string persistentDataPath = Path.GetFullPath("PersistentData");
        /// <summary>PlayerPrefs JSON file; null means {persistentDataPath}/playerprefs.json.</summary>
        public static string playerPrefsFile;
        public static int screenWidth = 1280;
        public static int screenHeight = 720;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string deviceUniqueIdentifier = "0123456789abcdef0123456789abcdef";
        public static string operatingSystem = "Android OS 8.1.0 / API-27";
        /// <summary>
        /// The Android activity's answers to JavaInterface's device queries, by Java method name; a query
        /// missing here throws as a Java exception would, a null answer is a Java null.
        /// </summary>
        public static Dictionary<string, string> device = new Dictionary<string, string>
        {
            { "getImei", "358240051111110" },
            { "getMacAddress", "02:00:00:00:00:00" },
            { "getDeviceType", "Pixel 2" },
            { "getOperator", "T-Mobile" },
            { "getBrand", "google" },
            { "getSerial", "FA79N1A00001" },
        };
        /// <summary>Network.player.ipAddress.</summary>
        public static string ipAddress = "127.0.0.1";
        /// <summary>What the iOS native stand-in (stubs/iOSNative) answers to _zw_ios_wx_installed.</summary>
        public static bool iosWXInstalled;
        /// <summary>
        /// The project's layer names by number (0..31), as LayerMask.NameToLayer reads them; Unity's
        /// built-in ones by default, the rest unnamed ("").
        /// </summary>
        public static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>Set by Application.Quit; the player program ends its loop when it sees it.</summary>
        public static volatile bool quitRequested;

        static readonly string[] pathFields = { "streamingAssetsFolder", "resourcesFolder", "persistentDataPath", "playerPrefsFile" };

        /// <summary>
        /// Sets the fields named in a JSON object file, e.g. {"resourcesFolder": "Resources", "screenWidth": 1920};
        /// folder and file paths relative to the JSON file's folder become absolute.
        /// </summary>
        public static void Load(string jsonFile)
        {
            string baseFolder = Path.GetDirectoryName(Path.GetFullPath(jsonFile));
            using JsonDocument document = JsonDocument.Parse(File.ReadAllText(jsonFile));
            foreach (JsonProperty property in document.RootElement.EnumerateObject())
            {
                FieldInfo field = typeof(StandInSettings).GetField(property.Name, BindingFlags.Public | BindingFlags.Static);
                if (field == null)
                {
                    Debug.LogWarning("StandInSettings: unknown setting " + property.Name + " in " + jsonFile);
                    continue;
                }
                object value = field.FieldType.IsEnum
                    ? Enum.Parse(field.FieldType, property.Value.ToString())
                    : property.Value.Deserialize(field.FieldType);
                if (value is string path && Array.IndexOf(pathFields, field.Name) >= 0)
                {
                    value = Path.GetFullPath(path, baseFolder);
                }
                field.SetValue(null, value);
            }
        }

        internal static string PlayerPrefsPath()
        {
            return playerPrefsFile ?? Path.Combine(persistentDataPath, "playerprefs.json");
        }

        /// <summary>
        /// Turns a jar:file://{dataPath}!/assets/... URL or path into a file in streamingAssetsFolder and a
        /// file:// URL into its path; anything else is returned as it is.
        /// </summary>
        public static string MapPath(string urlOrPath)
        {
            string jar = Application.streamingAssetsPath;
            if (urlOrPath.StartsWith(jar, StringComparison.Ordinal)
                && (urlOrPath.Length == jar.Length || urlOrPath[jar.Length] == '/'))
            {
                return Path.Combine(streamingAssetsFolder, urlOrPath.Substring(jar.Length).TrimStart('/'));
            }
            if (urlOrPath.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                return urlOrPath.Substring("file://".Length);
            }
            return urlOrPath;
        }
    }
}
