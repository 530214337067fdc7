/*
 * Holds the per-process harness every test class shares. Reset returns the player loop, GameTime,
 * the game's static caches and its loaders to a start state and points persistent data at a new
 * temporary folder; tests then write patch files under Patches, load scenes and pump frames with
 * RunUntil, reading results back through Logs, Text and Lua. Logs collects every Debug message
 * from a handler hooked once in the static constructor. Installed and VersionServer build on
 * Persistent, so they must follow Reset.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

// A fresh player for each test: the shipped content, an empty persistent data folder, and frames
// run until a condition holds.
static class GameWorld
{
    /// <summary>
    /// Walks up from the test binaries until a folder holding Assets/Resources is found; with none,
    /// GetDirectoryName reaches null at the root and Path.Combine throws, failing the type
    /// initializer.
    /// </summary>
    public static readonly string Root = FindRoot();
    public static string Persistent;
    public static string Patches { get { return Persistent + "/patches"; } }
    public static readonly List<string> Logs = new List<string>();

    static GameWorld()
    {
        // Hooked once per process; Reset empties the list instead of hooking again.
        UnityEngine.Debug.onLog += (level, message) => { lock (Logs) { Logs.Add(message); } };
    }

    static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "Assets", "Resources")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }

    public static void Reset()
    {
        PlayerLoop.Reset();
        GameTime.currentDeltaSeconds = 0;
        GameTime.timezoneDeltaHours = 0;
        // The game's bundle and asset caches live as long as the process: start each test empty.
        CachedBundleMgr.SetAppCache(new string[0]);
        CachedBundleMgr.Clear();
        CachedAssetMgr.SetAppCache(new string[0]);
        CachedAssetMgr.ResetSceneCache(new string[0]);
        CachedSpriteMgr.SetAppCache(new string[0]);
        CachedSpriteMgr.ResetSceneCache(new string[0]);
        CachedSpriteMgr.Clear();
        CachedSoundMgr.SetAppCache(new string[0]);
        CachedSoundMgr.Clear();
        // A test may end mid-load, its coroutines stopped: the loaders start idle, as in a new process.
        const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Static;
        // These private statics are reached by reflection, so the names must match the fields
        // exactly: GetField returns null for any other name and the call on it then throws.
        typeof(AssetBundleLoader).GetField("isLoading", hidden).SetValue(null, false);
        typeof(SingleSpriteLoader).GetField("isLoading", hidden).SetValue(null, false);
        ((System.Collections.IDictionary)typeof(LoadBundleReqMgr).GetField("loadingBundles", hidden).GetValue(null)).Clear();
        ((LinkedList<string>)typeof(LoadBundleReqMgr).GetField("loadingQueue", hidden).GetValue(null)).Clear();
        // A new GUID per Reset (format N, 32 hex digits) keeps each test's persistent data apart.
        Persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Persistent);
        StandInSettings.persistentDataPath = Persistent;
        StandInSettings.playerPrefsFile = null;
        StandInSettings.resourcesFolder = Path.Combine(Root, "Assets", "Resources");
        StandInSettings.streamingAssetsFolder = Path.Combine(Root, "Assets", "StreamingAssets");
        lock (Logs) { Logs.Clear(); }
    }

    // An installed game (not a first run) whose settings point at a version server on this port.
    public static void Installed(int versionServerPort)
    {
        File.WriteAllText(Persistent + "/installedPatchVersion", "1");
        WritePatch("AssetBundle/AssetBundle", File.ReadAllBytes(StandInSettings.streamingAssetsFolder + "/AssetBundle/AssetBundle"));
        WritePatch("Lua/System/SystemSetting.lua", System.Text.Encoding.UTF8.GetBytes(
            "SYS_VERSIONSVR_ADDR = \"127.0.0.1:" + versionServerPort + "\"\n" +
            "SYS_VERSIONSVR_FMT = \"http://{0}/patchlist?version={1}&platform={2}&imei={3}\"\n" +
            "SYS_ACTIVATION_FMT = \"http://{0}/activation\"\n"));
    }

    public static void WritePatch(string path, byte[] data)
    {
        string full = Patches + "/" + path;
        // Creates any missing folders on the way; an existing file is overwritten.
        Directory.CreateDirectory(Path.GetDirectoryName(full));
        File.WriteAllBytes(full, data);
    }

    public static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port; the listener is stopped so the caller
        // can bind it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // The version server stand-in, serving the patch files of a new folder.
    public static string ServerFolder { get { return Persistent + "/server"; } }

    public static string Data(string name)
    {
        return Path.Combine(AppContext.BaseDirectory, "data", name);
    }

    /// <summary>
    /// Each (version, size) pair becomes patch_&lt;version&gt;.7z of that many zero bytes, e.g. (3,
    /// 100) gives patch_3.7z of 100 bytes. The global:: prefix is needed because this method's own
    /// name, VersionServer, hides the namespace inside this class.
    /// </summary>
    public static HttpListener VersionServer(int port, int minVersion = 0, params (int version, int size)[] patches)
    {
        string dir = ServerFolder;
        Directory.CreateDirectory(dir);
        foreach (var patch in patches)
        {
            File.WriteAllBytes(dir + "/patch_" + patch.version + ".7z", new byte[patch.size]);
        }
        return global::VersionServer.Program.Serve(port, dir, minVersion);
    }

    public static void LoadScene(string name)
    {
        Player.PlayerScenes.Register();
        SceneManager.LoadScene(name);
    }

    /// <summary>
    /// A frame runs before every check, so at least one frame runs even when the condition already
    /// holds; the limit is wall-clock seconds, and a condition that is never true turns this into a
    /// timed run of frames that returns false.
    /// </summary>
    public static bool RunUntil(Func<bool> condition, double seconds = 20)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            PlayerLoop.RunFrame();
            if (condition())
            {
                return true;
            }
            Thread.Sleep(1);
        }
        return false;
    }

    public static bool Logged(string message)
    {
        // Matches a whole message exactly, not part of one.
        lock (Logs) { return Logs.Contains(message); }
    }

    public static string Text(string path)
    {
        GameObject go = GameObject.Find(path);
        // null when no object has that path; a found object is expected to carry a Text.
        return go == null ? null : go.GetComponent<UnityEngine.UI.Text>().text;
    }

    public static object[] Lua(string chunk)
    {
        return LuaScriptMgr.Instance.DoString(chunk);
    }
}
