/*
 * Exercises asset loading end to end through Lua in a booted game. Boot resets GameWorld, writes
 * four bundles, a manifest of their dependencies and an asset list into the new patches folder,
 * then loads SceneLogin and waits for the GameApp.Start log line. Each test then runs Lua chunks
 * and pumps frames with GameWorld.RunUntil until a callback has fired or a bundle record is gone.
 * Results are read from Lua globals, from the instantiated objects and from CachedBundleMgr.
 * GameWorld and the game's caches are static, so every test starts with Boot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Bundles, prefabs, scenes and caches as Lua reaches them through LuaHelper, GameCacheHelper and
// UnityWrap: a window prefab in bundle ui_window, which depends on bundle common.
public class AssetTests
{
    /// <summary>
    /// The window prefab as JSON: a 400x300 root with three children. The Icon sprite names the
    /// asset icon, which only bundle common supplies, and the ScrollRect content is a path
    /// reference that should resolve to the inactive List/Content child; the first test checks each
    /// of these after instantiation.
    /// </summary>
    const string Window = @"{ ""name"": ""Window"", ""components"": [ { ""type"": ""RectTransform"", ""fields"": { ""sizeDelta"": [400, 300] } } ],
        ""children"": [
            { ""name"": ""Title"", ""components"": [ { ""type"": ""RectTransform"" }, { ""type"": ""Text"", ""fields"": { ""text"": ""Hello"" } } ] },
            { ""name"": ""Icon"", ""components"": [ { ""type"": ""RectTransform"" }, { ""type"": ""Image"", ""fields"": { ""sprite"": { ""asset"": ""icon"" } } } ] },
            { ""name"": ""List"", ""components"": [ { ""type"": ""RectTransform"" }, { ""type"": ""ScrollRect"", ""fields"": { ""content"": { ""ref"": ""List/Content"" } } } ],
              ""children"": [ { ""name"": ""Content"", ""active"": false, ""components"": [ { ""type"": ""RectTransform"" } ] } ] } ] }";

    static byte[] Bytes(string text)
    {
        return Encoding.UTF8.GetBytes(text);
    }

    // Patched bundles, asset list and manifest, then the game booted in SceneLogin.
    static void Boot()
    {
        // Reset must come first: it points Persistent, and so Patches, at a new empty folder that
        // the writes below fill.
        GameWorld.Reset();
        string bundles = GameWorld.Patches + "/AssetBundle/";
        // In the manifest, ui_window needs common, and ui_broken needs missing, a bundle that is
        // never written.
        AssetBundleBuilder.Write(bundles + "AssetBundle", new Dictionary<string, byte[]> {
            { "AssetBundleManifest.json", Bytes(@"{ ""bundles"": { ""ui_window"": [""common""], ""common"": [], ""ui_broken"": [""missing""] } }") } });
        AssetBundleBuilder.Write(bundles + "ui_window", new Dictionary<string, byte[]> { { "Assets/UI/Window.prefab.json", Bytes(Window) },
            { "Assets/UI/Fenêtre.prefab.json", Bytes(@"{ ""name"": ""Fenêtre"" }") } });
        AssetBundleBuilder.Write(bundles + "ui_broken", new Dictionary<string, byte[]> { { "Assets/UI/Broken.prefab.json", Bytes(@"{ ""name"": ""Broken"" }") } });
        AssetBundleBuilder.Write(bundles + "common", new Dictionary<string, byte[]> { { "Assets/Common/Notes.txt", Bytes("notes") },
            { "Assets/Common/icon.png", File.ReadAllBytes(GameWorld.Data("photo.png")) } });
        // One 'bundle path' pair per line; Lua asks for assets by bare name (Window, Broken,
        // Fenêtre), and a name absent here, such as Nowhere, is unlisted.
        GameWorld.WritePatch("assetlist.txt", Bytes("ui_window Assets/UI/Window.prefab\ncommon Assets/Common/Notes.txt\nui_broken Assets/UI/Broken.prefab\nui_window Assets/UI/Fenêtre.prefab\n"));
        GameWorld.LoadScene("SceneLogin");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));
        // Replaces GameScene with a recorder: each OnEvent call appends 'scene:name', which the
        // scene-change test reads.
        GameWorld.Lua("GameScene = { events = {} } function GameScene.OnEvent(scene, name) GameScene.events[#GameScene.events + 1] = scene .. ':' .. name end");
    }

    static GameObject LoadWindow()
    {
        // win is cleared first so the wait below stops on this load's callback, not on a window
        // left by an earlier call.
        GameWorld.Lua("win = nil LuaHelper.LoadPrefab('Window', function(go) win = go end)");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return win")[0] != null));
        return (GameObject)GameWorld.Lua("return win")[0];
    }

    static bool Loaded(string bundle)
    {
        return CachedBundleMgr.Find(bundle) != null;
    }

    [Fact]
    public void LoadPrefabFromLuaInstantiatesTheWindowWithItsChildrenAndComponents()
    {
        Boot();
        GameObject win = LoadWindow();
        Assert.Equal("Window", win.name);
        Assert.Equal("Hello", win.transform.Find("Title").GetComponent<Text>().text);
        Assert.Equal("icon", win.transform.Find("Icon").GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector2(400, 300), ((RectTransform)win.transform).sizeDelta);
        Transform content = win.transform.Find("List/Content");
        Assert.False(content.gameObject.activeSelf);
        Assert.Same(content, win.transform.Find("List").GetComponent<ScrollRect>().content);

        GameObject parent = new GameObject("Root");
        GameWorld.Lua("function take(go) parentGo = go end");
        // Lua has no handle to a C# object made here, so it is passed as an argument to a Lua
        // function that stores it in a global.
        LuaScriptMgr.Instance.CallLuaFunction("take", parent);
        GameWorld.Lua("win = nil LuaHelper.LoadPrefab('Window', parentGo, function(go) win = go end)");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return win")[0] != null));
        Assert.Same(parent.transform, ((GameObject)GameWorld.Lua("return win")[0]).transform.parent);
    }

    [Fact]
    public void DependenciesLoadFirstAndEverythingUnloadsAfterTheDelay()
    {
        Boot();
        LoadWindow();
        // After one load, common lists ui_window among its referrers, and a second load reuses the
        // same CachedBundle instead of making a new one.
        Assert.Contains("ui_window", CachedBundleMgr.Find("common").refBundles);
        CachedBundle first = CachedBundleMgr.Find("ui_window");
        LoadWindow();
        Assert.Same(first, CachedBundleMgr.Find("ui_window"));

        DateTime loaded = DateTime.Now;
        // No loads follow, so ui_window must unload on its own within 10 s, yet not before 1.5 s
        // have passed; common is checked right after, so it is gone no later than ui_window.
        Assert.True(GameWorld.RunUntil(() => !Loaded("ui_window"), 10));
        Assert.True((DateTime.Now - loaded).TotalSeconds > 1.5);
        Assert.False(Loaded("common"));
    }

    // A bundle whose dependency is missing still loads, and later loads go on; asset names need not be ASCII.
    [Fact]
    public void AMissingDependencyStopsNoLoadAndNamesMayBeNonAscii()
    {
        Boot();
        // ui_broken's dependency is missing, yet its prefab arrives within 5 s, and a Window load
        // after it still completes.
        GameWorld.Lua("broken = nil LuaHelper.LoadPrefab('Broken', function(go) broken = go end)");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return broken")[0] != null, 5));
        Assert.Equal("Window", LoadWindow().name);
        GameWorld.Lua("accented = nil LuaHelper.LoadPrefab('Fenêtre', function(go) accented = go end)");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return accented")[0] != null, 5));
        Assert.Equal("Fenêtre", ((GameObject)GameWorld.Lua("return accented")[0]).name);
    }

    [Fact]
    public void CacheConfigsKeepBundlesAndServeCachedAssetsWithoutALoad()
    {
        Boot();
        // With common in the app bundle cache and Window in the scene asset cache, common survives
        // the unload of ui_window.
        GameWorld.Lua("GameCacheHelper.SetAppBundleCache({'common'}) GameCacheHelper.ResetSceneAssetCache({'Window'})");
        LoadWindow();
        Assert.True(GameWorld.RunUntil(() => !Loaded("ui_window"), 10));
        Assert.True(Loaded("common"));

        GameWorld.Lua("win = nil LuaHelper.LoadPrefab('Window', function(go) win = go end)");
        // No frame runs between the call and this check: the cached asset reaches the callback
        // during the LoadPrefab call itself, without loading ui_window again.
        Assert.NotNull(GameWorld.Lua("return win")[0]);
        Assert.False(Loaded("ui_window"));
    }

    [Fact]
    public void UnlistedNamesAndRequestsFromBeforeASceneChangeCallNothingBack()
    {
        Boot();
        GameWorld.Lua("called = false LuaHelper.LoadPrefab('Nowhere', function(go) called = true end)");
        // The Window request is made in the same chunk as the scene change, before any frame runs;
        // changed is set by the LoadScene callback once SceneMap is current.
        GameWorld.Lua("LuaHelper.LoadPrefab('Window', function(go) called = true end) LuaHelper.LoadScene('SceneMap', function() changed = UnityWrap.GetCurSceneName() end)");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return changed")[0] != null));
        // A condition that never holds makes RunUntil just run frames for 0.5 s, giving any late
        // callback time to fire.
        GameWorld.RunUntil(() => false, 0.5);

        Assert.Equal("SceneMap", GameWorld.Lua("return changed")[0]);
        // The first recorded event is SceneLogin leaving; called stays false, so neither the
        // unlisted name nor the earlier Window request called back.
        Assert.Equal("SceneLogin:OnLeave", GameWorld.Lua("return GameScene.events[1]")[0]);
        Assert.Equal(false, GameWorld.Lua("return called")[0]);
    }

    [Fact]
    public void SceneMoviePlaysTheCgThenLoadsSceneLogin()
    {
        Boot();
        GameWorld.Lua("LuaHelper.LoadScene('SceneMovie', function() end)");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("Handheld.PlayFullScreenMovie(movie/cg.mp4, CancelOnInput)")));
        Assert.Equal("SceneMovie", UnityWrap.GetCurSceneName());
        // Cleared under the same lock the log handler takes, so the next wait matches a new
        // GameApp.Start and not the one Boot logged.
        lock (GameWorld.Logs) { GameWorld.Logs.Clear(); }
        Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));
        Assert.Equal("SceneLogin", UnityWrap.GetCurSceneName());
    }

    [Fact]
    public void CallAsyncNextFramesCountsFramesUntilASceneChange()
    {
        Boot();
        // One call per frame, numbered from 0: three frames give 0, 1 and 2 of the 100 asked for;
        // after the scene change no further call arrives.
        GameWorld.Lua("calls = {} UnityWrap.CallAsyncNextFrames(function(i) calls[#calls + 1] = i end, 100)");
        for (int i = 0; i < 3; ++i)
        {
            PlayerLoop.RunFrame();
        }
        Assert.Equal("0,1,2", GameWorld.Lua("return table.concat(calls, ',')")[0]);
        GameWorld.Lua("LuaHelper.LoadScene('SceneMap', function() end)");
        GameWorld.RunUntil(() => false, 0.2);
        Assert.Equal(3, Convert.ToInt32(GameWorld.Lua("return #calls")[0]));
    }

    [Fact]
    public void LuaFilesLoadFromLuaOneByOneAndInBatches()
    {
        Boot();
        GameWorld.WritePatch("Lua/A.lua", Bytes("loaded = (loaded or '') .. 'A'"));
        GameWorld.WritePatch("Lua/B.lua", Bytes("loaded = (loaded or '') .. 'B'"));
        // LoadLuaFile runs the file before returning, so ExecuteLuaCode in the same chunk already
        // sees loaded as 'A'.
        GameWorld.Lua("LuaHelper.LoadLuaFile('Lua/A.lua') LuaHelper.ExecuteLuaCode(\"loaded = loaded .. 'code'\")");
        Assert.Equal("Acode", GameWorld.Lua("return loaded")[0]);

        // done is still nil right after the call, so the batch finishes only over later frames;
        // files run in list order, the repeated A included, giving 'ABA'.
        GameWorld.Lua("loaded = '' LuaHelper.BatchLoadLuaAsync({'GameTime'}, 1, {'Lua/A.lua', 'Lua/B.lua', 'Lua/A.lua'}, 1, function() done = loaded end)");
        Assert.Null(GameWorld.Lua("return done")[0]);
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return done")[0] != null));
        Assert.Equal("ABA", GameWorld.Lua("return done")[0]);

        GameObject template = new GameObject("Item");
        GameObject list = new GameObject("List");
        GameWorld.Lua("function take(a, b) item, parent = a, b end");
        LuaScriptMgr.Instance.CallLuaFunction("take", template, list);
        // Two clones of item under parent, named 'row' plus an index starting at 3.
        GameWorld.Lua("LuaHelper.BatchCloneGameObject(item, parent, 2, 'row', 3)");
        Assert.Equal(new[] { "row3", "row4" }, new[] { list.transform.GetChild(0).name, list.transform.GetChild(1).name });
    }
}
