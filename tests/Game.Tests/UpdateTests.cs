/*
 * Drives SceneLaunch through its update paths against a local version server. It checks the scene
 * reached, the boot log, the files left under the patch folder and the recorded
 * installedPatchVersion. Reset gives a fresh English player, Streaming supplies shipped 7z parts,
 * PointResourcesAt aims the settings at the server's port, and Dialog and Click read and answer
 * the launcher's dialog. The failure tests corrupt an input, wait for the error dialog, restore
 * the input and click OK to retry.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// SceneLaunch's update path: first-install parts, old patch cleanup, patch download and the
// update check Lua asks for.
public class UpdateTests
{
    // A fresh player whose stored language is English, as the launcher's strings below are.
    static void Reset()
    {
        GameWorld.Reset();
        GameLanguage.SetCurrentLanguage((int)LanguageType.ELanguageEnglish);
    }

    static bool Dialog(string text)
    {
        // Compares the whole content text exactly.
        return GameWorld.Text("Canvas/goDialog/txtContent") == text;
    }

    static void Click()
    {
        // The result of Execute is ignored, so a click with no dialog present does not fail here.
        Player.PlayerInput.Execute("click Canvas/goDialog/btnOk", TextWriter.Null);
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    // Streaming assets holding the given 7z parts, listed in compress_file_config.txt.
    static string Streaming(params string[] parts)
    {
        string dir = GameWorld.Persistent + "-streaming";
        Directory.CreateDirectory(dir);
        // The config holds only the part count. Parts are renamed assets1.7z, assets2.7z, ... in
        // the order given, whatever their source names.
        File.WriteAllText(dir + "/compress_file_config.txt", parts.Length + "\n");
        for (int i = 0; i < parts.Length; ++i)
        {
            File.Copy(GameWorld.Data(parts[i]), dir + "/assets" + (i + 1) + ".7z", true);
        }
        // The folder path is returned so a test can overwrite a part afterwards.
        StandInSettings.streamingAssetsFolder = dir;
        return dir;
    }

    [Fact]
    public void NewerPatchesDownloadDecompressAndTheLastOneBoots()
    {
        Reset();
        int port = GameWorld.FreePort();
        using (GameWorld.VersionServer(port))
        {
            File.Copy(GameWorld.Data("patch_2.7z"), GameWorld.ServerFolder + "/patch_2.7z");
            File.Copy(GameWorld.Data("patch_3.7z"), GameWorld.ServerFolder + "/patch_3.7z");
            GameWorld.Installed(port);
            GameWorld.LoadScene("SceneLaunch");
            // The dialog offers the update before anything downloads, and OK starts it.
            Assert.True(GameWorld.RunUntil(() => Dialog("New update is available.\n Download it now? (total size is <color=green>0K</color>)")));
            Click();
            Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));
        }

        Assert.Equal("SceneLogin", Scene());
        // Patches 2 and 3 are both newer than the install. The boot log and version 3 show the
        // last one applied is the one that boots.
        Assert.True(GameWorld.Logged("Booter.lua from patch 3 loaded"));
        Assert.Equal("3", File.ReadAllText(GameWorld.Persistent + "/installedPatchVersion"));
        Assert.True(File.Exists(GameWorld.Patches + "/Lua/Patch3.lua"));
    }

    [Fact]
    public void PatchOfAnotherSizeThanListedShowsDownloadFailedAndOkRetries()
    {
        Reset();
        int port = GameWorld.FreePort();
        using (GameWorld.VersionServer(port))
        {
            string patch = GameWorld.ServerFolder + "/patch_2.7z";
            File.Copy(GameWorld.Data("patch_2.7z"), patch);
            GameWorld.Installed(port);
            GameWorld.LoadScene("SceneLaunch");
            Assert.True(GameWorld.RunUntil(() => GameObject.Find("Canvas/goDialog") != null));
            byte[] good = File.ReadAllBytes(patch);
            // Junk is appended only after the dialog, which already shows the total size, so the
            // downloaded file no longer matches its listed size.
            File.AppendAllText(patch, "junk");
            Click();
            Assert.True(GameWorld.RunUntil(() => Dialog("Failed to download (1/1). Please check your network setting and retry!")));

            // With the file restored, OK retries the download, which now succeeds and records
            // version 2.
            File.WriteAllBytes(patch, good);
            Click();
            Assert.True(GameWorld.RunUntil(() => Scene() == "SceneLogin"));
        }
        Assert.Equal("2", File.ReadAllText(GameWorld.Persistent + "/installedPatchVersion"));
    }

    [Fact]
    public void FirstInstallDecompressesEveryPartAndRecordsThePackageVersion()
    {
        Reset();
        Streaming("assets1.7z", "assets2.7z");
        // A file placed in the patch folder before first install; it is gone afterwards.
        GameWorld.WritePatch("old/stale.txt", new byte[] { 1 });
        int port = GameWorld.FreePort();
        using (GameWorld.VersionServer(port))
        {
            // A first install takes the version server address from these copied resources.
            PointResourcesAt(port);
            GameWorld.LoadScene("SceneLaunch");
            Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));
        }

        Assert.False(File.Exists(GameWorld.Patches + "/old/stale.txt"));
        Assert.True(File.Exists(GameWorld.Patches + "/AssetBundle/AssetBundle"));
        Assert.True(File.Exists(GameWorld.Patches + "/Lua/Part2.lua"));
        Assert.True(GameWorld.Logged("Booter.lua from assets1 loaded"));
        // Version 1 is recorded after the shipped parts are unpacked, and assets1's Booter.lua is
        // the one loaded.
        Assert.Equal("1", File.ReadAllText(GameWorld.Persistent + "/installedPatchVersion"));
    }

    // A first install reads the shipped settings: a copy of the Resources whose settings point at
    // this port.
    static void PointResourcesAt(int port)
    {
        string resources = GameWorld.Persistent + "-resources";
        CopyDirectory(StandInSettings.resourcesFolder, resources);
        File.WriteAllText(resources + "/Lua/System/SystemSetting.lua.bytes",
            "SYS_VERSIONSVR_ADDR = \"127.0.0.1:" + port + "\"\n" +
            "SYS_VERSIONSVR_FMT = \"http://{0}/patchlist?version={1}&platform={2}&imei={3}\"\n" +
            "SYS_ACTIVATION_FMT = \"http://{0}/activation\"\n");
        StandInSettings.resourcesFolder = resources;
    }

    static void CopyDirectory(string from, string to)
    {
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            // The target keeps each file's path relative to from, which works because GetFiles
            // returns paths that begin with from.
            string target = to + file.Substring(from.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }

    [Fact]
    public void FailedPartShowsDecompressFailedAndOkRetries()
    {
        Reset();
        string streaming = Streaming("assets1.7z", "assets2.7z");
        // Three bytes replace part 2, so unpacking it fails.
        File.WriteAllBytes(streaming + "/assets2.7z", new byte[] { 1, 2, 3 });
        int port = GameWorld.FreePort();
        PointResourcesAt(port);
        GameWorld.LoadScene("SceneLaunch");
        // No server listens yet, so this dialog appears before any contact with the version
        // server.
        Assert.True(GameWorld.RunUntil(() => Dialog("Failed to decompress . Retry now?")));

        // The good part is restored and the server started before OK, so the retry can reach
        // SceneLogin.
        File.Copy(GameWorld.Data("assets2.7z"), streaming + "/assets2.7z", true);
        using (GameWorld.VersionServer(port))
        {
            Click();
            Assert.True(GameWorld.RunUntil(() => Scene() == "SceneLogin"));
        }
        Assert.True(File.Exists(GameWorld.Patches + "/Lua/Part2.lua"));
    }

    [Fact]
    public void UpdateCheckAnswersWhetherTheServerListsANewerPatch()
    {
        Reset();
        int port = GameWorld.FreePort();
        using (GameWorld.VersionServer(port))
        {
            GameWorld.Installed(port);
            GameWorld.LoadScene("SceneLaunch");
            Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));

            // The server lists the patch files its folder holds when asked: none at first, then
            // patch 2, which is newer than the install.
            Assert.Equal(false, Check());
            File.Copy(GameWorld.Data("patch_2.7z"), GameWorld.ServerFolder + "/patch_2.7z");
            Assert.Equal(true, Check());
        }
    }

    static object Check()
    {
        // hasUpdate is cleared first so the wait sees this call's answer and not the previous one.
        GameWorld.Lua("hasUpdate = nil NetworkdHelper.CheckIfHasUpdate(function(has) hasUpdate = has end)");
        // The answer arrives through a later callback, so the test polls until it is non-null.
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return hasUpdate")[0] != null));
        return GameWorld.Lua("return hasUpdate")[0];
    }
}
