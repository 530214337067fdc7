// Stands in for UnityEngine.Application as an Android player reports it; paths come from StandInSettings.
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static bool isMobilePlatform
        {
            get { return true; }
        }

        public static NetworkReachability internetReachability
        {
            get { return StandInSettings.internetReachability; }
        }

        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Low;

        /// <summary>Frames per second the player loop aims at; 30 is the Android default.</summary>
        public static int targetFrameRate { get; set; } = 30;

        public static string dataPath
        {
            get { return StandInSettings.dataPath; }
        }

        /// <summary>As on Android, a URL into the APK: jar:file://{dataPath}!/assets.</summary>
        public static string streamingAssetsPath
        {
            get { return "jar:file://" + StandInSettings.dataPath + "!/assets"; }
        }

        /// <summary>The writable data folder, created on first use as the player does.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(StandInSettings.persistentDataPath);
                return StandInSettings.persistentDataPath;
            }
        }

        public static void Quit()
        {
            StandInSettings.quitRequested = true;
        }
    }
}
