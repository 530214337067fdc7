/*
 * Writes asset bundles, list files and small generated PNG and WAV files into the patch folder,
 * boots the login scene, then calls the Lua helpers and checks sprites, sizes, audio sources and
 * the sprite and sound caches. Boot builds a manifest naming two bundles: atlas_common, holding
 * a.png, b.png, the common SpriteAsset prefab and an animated Walker, and ui_panel, holding a
 * panel of images, a sprite renderer and an audio source. After boot the streaming assets folder
 * is moved under the persistent folder, so WriteStreaming can add files that rank below patched
 * ones. LoadPanel and Take carry objects between C# and Lua.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Sprites and sounds as Lua reaches them through LuaHelper, UnityWrap, GameSound and GameCacheHelper:
// atlas "common" (a.png 32x16, b.png 20x10) in bundle atlas_common, single pngs from pnglist.txt, and
// WAV clips under sounds/.
public class SpriteSoundTests
{
    static byte[] Bytes(string text)
    {
        return Encoding.UTF8.GetBytes(text);
    }

    // The signature and an IHDR chunk (8-bit RGBA; the CRC left zero): all a reader needs for the size.
    static byte[] Png(int width, int height)
    {
        byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 0, 0, 0, 0, 0, 8, 6, 0, 0, 0, 0, 0, 0, 0 };
        // Width and height fill the zeros at offsets 16 and 20, big-endian as PNG stores them.
        BinaryPrimitives.WriteInt32BigEndian(png.AsSpan(16), width);
        BinaryPrimitives.WriteInt32BigEndian(png.AsSpan(20), height);
        return png;
    }

    // 16-bit PCM silence, mono at 8 kHz.
    static byte[] Wav(float seconds)
    {
        // Two bytes per sample: 1 s gives 8000 samples and 16000 bytes.
        int data = (int)(seconds * 8000) * 2;
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        // The RIFF size 36 + data counts everything after the first 8 bytes. The 16 byte fmt chunk
        // gives format 1, 1 channel, 8000 Hz, 16000 bytes a second, 2 byte blocks and 16 bits, and
        // the data chunk then holds zero samples.
        w.Write("RIFF"u8); w.Write(36 + data); w.Write("WAVEfmt "u8); w.Write(16); w.Write((short)1); w.Write((short)1);
        w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16); w.Write("data"u8); w.Write(data); w.Write(new byte[data]);
        return stream.ToArray();
    }

    /// <summary>
    /// Builds one JSON node with the given components and no children.
    /// </summary>
    static string Node(string name, string components)
    {
        return @"{ ""name"": """ + name + @""", ""components"": [ " + components + " ] }";
    }

    /// <summary>
    /// Components of a UI image node, spliced into Node calls.
    /// </summary>
    const string UiImage = @"{ ""type"": ""RectTransform"" }, { ""type"": ""Image"" }";

    // Patched bundles and lists, the game booted in SceneLogin, and the sprites of earlier tests collected.
    static void Boot(string pngList = "c.png /ui/c.png\nb.png /ui/b.png\n")
    {
        GameWorld.Reset();
        string bundles = GameWorld.Patches + "/AssetBundle/";
        AssetBundleBuilder.Write(bundles + "AssetBundle", new Dictionary<string, byte[]> {
            { "AssetBundleManifest.json", Bytes(@"{ ""bundles"": { ""atlas_common"": [], ""ui_panel"": [] } }") } });
        // Walker's idle animation shows a; walk shows a, b, a, changing every 0.05 s.
        string walker = @"{ ""name"": ""Walker"", ""components"": [ { ""type"": ""SpriteRenderer"" }, { ""type"": ""SequenceAnimator"", ""fields"": { ""chgSpriteInterval"": 0.05,
            ""animations"": [ { ""name"": ""idle"", ""sprites"": [ { ""asset"": ""a"" } ] }, { ""name"": ""walk"", ""sprites"": [ { ""asset"": ""a"" }, { ""asset"": ""b"" }, { ""asset"": ""a"" } ] } ] } } ] }";
        AssetBundleBuilder.Write(bundles + "atlas_common", new Dictionary<string, byte[]> {
            { "Assets/Atlas/a.png", Png(32, 16) }, { "Assets/Atlas/b.png", Png(20, 10) },
            { "Assets/Atlas/common.prefab.json", Bytes(Node("common", @"{ ""type"": ""garnoNor.UI.SpriteAsset"", ""fields"": { ""sprites"": [ { ""asset"": ""a"" }, { ""asset"": ""b.png"" } ] } }")) },
            { "Assets/Atlas/Walker.prefab.json", Bytes(walker) } });
        string panel = @"{ ""name"": ""Panel"", ""components"": [ { ""type"": ""RectTransform"" } ], ""children"": [ "
            + Node("A", UiImage) + ", " + Node("B", UiImage) + ", " + Node("C", UiImage) + ", "
            + Node("Anim", UiImage + @", { ""type"": ""SpriteAnimation"" }") + ", "
            + Node("Logo", UiImage + @", { ""type"": ""DynamicImage"", ""fields"": { ""ImageName"": ""b"" } }") + ", "
            + Node("Hero", @"{ ""type"": ""SpriteRenderer"" }, { ""type"": ""BoxCollider"" }") + ", "
            + Node("Audio", @"{ ""type"": ""AudioSource"", ""fields"": { ""clip"": { ""asset"": ""beep.wav"" } } }") + " ] }";
        AssetBundleBuilder.Write(bundles + "ui_panel", new Dictionary<string, byte[]> { { "Assets/UI/Panel.prefab.json", Bytes(panel) }, { "Assets/UI/beep.wav", Wav(1) } });
        // assetlist maps prefabs to bundles, atlaslist puts a.png and b.png in atlas common, and
        // pnglist maps single png names to patch paths.
        GameWorld.WritePatch("assetlist.txt", Bytes("atlas_common Assets/Atlas/common.prefab\natlas_common Assets/Atlas/Walker.prefab\nui_panel Assets/UI/Panel.prefab\n"));
        GameWorld.WritePatch("atlaslist.txt", Bytes("common a.png\ncommon b.png\n"));
        GameWorld.WritePatch("pnglist.txt", Bytes(pngList));
        GameWorld.WritePatch("ui/c.png", Png(24, 12));
        GameWorld.WritePatch("ui/b.png", Png(50, 50));
        GameWorld.LoadScene("SceneLogin");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));
        // Collecting here lets weakly held sprites from earlier tests go before this test inspects
        // the caches.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        StandInSettings.streamingAssetsFolder = GameWorld.Persistent + "/streaming";
    }

    static void WriteStreaming(string path, byte[] data)
    {
        string full = StandInSettings.streamingAssetsFolder + "/" + path;
        Directory.CreateDirectory(Path.GetDirectoryName(full));
        File.WriteAllBytes(full, data);
    }

    static GameObject LoadPanel(string name = "Panel")
    {
        // panel is cleared first, so the wait sees this load's object and not an earlier one.
        GameWorld.Lua("panel = nil LuaHelper.LoadPrefab('" + name + "', function(go) panel = go end)");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return panel")[0] != null));
        return (GameObject)GameWorld.Lua("return panel")[0];
    }

    static GameObject Child(GameObject panel, string name)
    {
        return panel.transform.Find(name).gameObject;
    }

    static Sprite SpriteOf(GameObject go)
    {
        return go.GetComponent<Image>().sprite;
    }

    static void Take(params GameObject[] objects)
    {
        GameWorld.Lua("function take(...) objs = {...} end");
        // A GameObject[] converts to the params object[] itself, so each object becomes its own
        // Lua argument and objs[1] is the first.
        LuaScriptMgr.Instance.CallLuaFunction("take", objects);
    }

    [Fact]
    public void SetImageComponentFromLuaShowsAtlasAndSinglePngsOnAPrefab()
    {
        Boot();
        GameObject panel = LoadPanel();
        Take(Child(panel, "A"), Child(panel, "B"), Child(panel, "C"));
        // a.png and b.png come from atlas common and c.png from its single file. Resize factors
        // scale the sprite size: b is 20 × 10 × 2 = 40 × 20 and c is 24 × 12 × 0.5 = 12 × 6. The
        // last call names a png that no list holds.
        GameWorld.Lua("LuaHelper.SetImageComponent(objs[1], 'a.png', false) LuaHelper.SetImageComponentAndResize(objs[2], 'b.png', 2, false) "
            + "LuaHelper.SetImageComponentAndResize(objs[3], 'c.png', 0.5, false) LuaHelper.SetImageComponent(objs[1], 'nowhere.png', false)");
        // Sprite names drop the extension, and objs[1] still shows a after the failed nowhere.png.
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return UnityWrap.GetSpriteName(objs[1]) .. UnityWrap.GetSpriteName(objs[2]) .. UnityWrap.GetSpriteName(objs[3])")[0] as string == "abc"));

        Assert.Equal(new Rect(0, 0, 32, 16), SpriteOf(Child(panel, "A")).rect);
        Assert.Equal(new Vector2(40, 20), ((RectTransform)Child(panel, "B").transform).sizeDelta);
        Assert.Equal(new Vector2(12, 6), ((RectTransform)Child(panel, "C").transform).sizeDelta);
        // Logo's DynamicImage names b in the prefab and shows it with no Lua call.
        Assert.Equal("b", SpriteOf(Child(panel, "Logo")).name);
        Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("Cannot find png nowhere.png")));
    }

    [Fact]
    public void PlaySoundEffectFromLuaPlaysOnSourceTwoUntilStopped()
    {
        Boot();
        GameWorld.WritePatch("sounds/click.wav", Wav(1));
        // Source ids count from 1, so id 2 plays on gameSoundEffects[1].
        AudioSource source = AsyncLoader.gameSoundEffects[1];
        GameWorld.Lua("GameSound.PlaySoundEffect('click.wav', 2, true) GameSound.PlaySoundEffect('click.wav', 9, false)");
        Assert.True(GameWorld.RunUntil(() => source.isPlaying));
        Assert.Equal("click.wav", source.clip.name);
        // The clip matches the WAV header: 1 s, 1 channel, 8000 Hz.
        Assert.Equal((1f, 1, 8000), (source.clip.length, source.clip.channels, source.clip.frequency));
        Assert.True(source.loop);
        Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("Invalid audio source id: 9")));

        GameWorld.Lua("GameSound.StopSoundEffect(2)");
        Assert.False(source.isPlaying);
        Assert.False(AsyncLoader.gameSoundEffects[0].isPlaying);
        // A prefab's source with its clip from the bundle plays, and is left alone while it plays.
        AudioSource prefabSource = Child(LoadPanel(), "Audio").GetComponent<AudioSource>();
        Take(prefabSource.gameObject);
        GameWorld.Lua("LuaUtil.PlayAudioSourceIfCan(objs[1])");
        // The second call comes at 0.6 s while the 1 s clip is playing and does not restart it, so
        // the source has stopped by 1.05 s.
        Assert.True(prefabSource.isPlaying);
        Assert.Equal(("beep", 1f), (prefabSource.clip.name, prefabSource.clip.length));
        float started = Time.time;
        GameWorld.RunUntil(() => Time.time > started + 0.6f);
        GameWorld.Lua("LuaUtil.PlayAudioSourceIfCan(objs[1])");
        GameWorld.RunUntil(() => Time.time > started + 1.05f);
        Assert.False(prefabSource.isPlaying);
    }

    [Fact]
    public void AtlasMembershipWinsOverASingleFileAndLoadAtlasHandsOverTheAtlas()
    {
        Boot();
        GameObject panel = LoadPanel();
        // b.png is both an atlas sprite (20 × 10) and a listed single png (50 × 50); the 20 × 10
        // rect shows the atlas is used.
        LuaHelper.SetImageComponent(Child(panel, "B"), "b.png");
        Assert.True(GameWorld.RunUntil(() => SpriteOf(Child(panel, "B")) != null));
        Assert.Equal(new Vector2(20, 10), SpriteOf(Child(panel, "B")).rect.size);

        GameWorld.Lua("atlas = nil LuaHelper.LoadAtlas('common', function(go) atlas = go end)");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Lua("return atlas")[0] != null));
        GameObject atlas = (GameObject)GameWorld.Lua("return atlas")[0];
        Assert.Equal("common", atlas.name);
        // The shown sprite is the same object as the atlas's second entry.
        Assert.Same(SpriteOf(Child(panel, "B")), atlas.GetComponent<garnoNor.UI.SpriteAsset>().sprites[1]);
    }

    [Fact]
    public void PatchedPngsComeBeforeStreamingAssetsAndOneLoadServesEveryRequest()
    {
        // c.png exists in the patch (24 × 12) and in streaming assets (48 × 48), d.png only in
        // streaming assets, and e.png nowhere.
        Boot("c.png /ui/c.png\nd.png /ui/d.png\ne.png /ui/e.png\n");
        WriteStreaming("ui/c.png", Png(48, 48));
        WriteStreaming("ui/d.png", Png(30, 40));
        GameObject panel = LoadPanel();
        LuaHelper.SetImageComponent(Child(panel, "A"), "c.png");
        LuaHelper.SetImageComponent(Child(panel, "B"), "c.png");
        LuaHelper.SetImageComponent(Child(panel, "C"), "d.png");
        LuaHelper.SetSpriteRendererComponent(Child(panel, "Hero"), "d.png", 2, 1, 3);
        Assert.True(GameWorld.RunUntil(() => Child(panel, "Hero").GetComponent<SpriteRenderer>().sprite != null));

        Assert.Equal(new Vector2(24, 12), SpriteOf(Child(panel, "A")).rect.size);
        // Both requests for c.png get the same sprite object, as do the image and the renderer
        // that ask for d.png.
        Assert.Same(SpriteOf(Child(panel, "A")), SpriteOf(Child(panel, "B")));
        Assert.Same(SpriteOf(Child(panel, "C")), Child(panel, "Hero").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new Vector2(30, 40), SpriteOf(Child(panel, "C")).rect.size);
        Assert.Equal(new Vector3(0.6f, 0.4f, 3f), Child(panel, "Hero").GetComponent<BoxCollider>().size);
        // A listed png whose file is missing gives its callers no sprite, and none is cached.
        LuaHelper.SetImageComponent(Child(panel, "A"), "e.png");
        // e.png is listed but has no file: the request logs, A keeps c.png, and nothing is cached
        // under e.png.
        Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("Sprite is null for png e.png"), 5));
        Assert.Equal(new Vector2(24, 12), SpriteOf(Child(panel, "A")).rect.size);
        Assert.Null(CachedSpriteMgr.Find("e.png"));
    }

    // Single pngs and unlisted atlases are held weakly: once nothing shows them they can go.
    [Fact]
    public void WeaklyCachedSpritesGoOnceNothingShowsThem()
    {
        Boot();
        GameObject panel = LoadPanel();
        LuaHelper.SetImageComponent(Child(panel, "A"), "a.png");
        LuaHelper.SetImageComponent(Child(panel, "C"), "c.png");
        Assert.True(GameWorld.RunUntil(() => CachedSpriteMgr.Find("a.png") != null && CachedSpriteMgr.Find("c.png") != null));
        // The atlas bundle leaves the bundle cache within 10 s while its sprite stays cached.
        Assert.True(GameWorld.RunUntil(() => CachedBundleMgr.Find("atlas_common") == null, 10));

        // Drop clears both images; after a collection the c.png sprite is gone and neither name is
        // cached.
        WeakReference shown = Drop(panel);
        GC.Collect();
        GC.WaitForPendingFinalizers();
        Assert.False(shown.IsAlive);
        Assert.Null(CachedSpriteMgr.Find("a.png"));
        Assert.Null(CachedSpriteMgr.Find("c.png"));
    }

    // Apart, so that no local of the test keeps the sprites alive.
    [MethodImpl(MethodImplOptions.NoInlining)]
    static WeakReference Drop(GameObject panel)
    {
        // The cache hands out the same sprite object the image shows.
        Assert.Same(SpriteOf(Child(panel, "C")), CachedSpriteMgr.Find("c.png"));
        WeakReference shown = new WeakReference(SpriteOf(Child(panel, "C")));
        Child(panel, "A").GetComponent<Image>().sprite = null;
        Child(panel, "C").GetComponent<Image>().sprite = null;
        return shown;
    }

    // Atlases the app or scene config lists are held strongly until a scene drops them.
    [Fact]
    public void ListedAtlasesStayUntilTheSceneCacheDropsThem()
    {
        Boot();
        GameObject panel = LoadPanel();
        // An empty app cache and a scene cache naming common make the atlas held strongly.
        GameWorld.Lua("GameCacheHelper.SetAppSpriteCache({}) GameCacheHelper.ResetSpriteSceneCache({'common'})");
        LuaHelper.SetImageComponent(Child(panel, "A"), "a.png");
        Assert.True(GameWorld.RunUntil(() => SpriteOf(Child(panel, "A")) != null));
        Assert.NotNull(CachedSpriteMgr.FindAtlas("common"));
        // b.png is cached although only a.png was requested, because the whole atlas is held.
        Sprite b = CachedSpriteMgr.Find("b.png");
        Assert.Equal("b", b.name);

        GameWorld.Lua("GameCacheHelper.ResetSpriteSceneCache({})");
        Assert.Null(CachedSpriteMgr.Find("b.png"));
        // b == null uses Unity's equality, which is true for a destroyed object whose reference is
        // still held; the scene reset destroyed it along with the sprite A showed.
        Assert.True(b == null);
        Assert.Null(CachedSpriteMgr.FindAtlas("common"));
        Assert.True(SpriteOf(Child(panel, "A")) == null);

        // Listed in the app cache, the atlas survives a scene reset, and only ClearCachedSprites
        // removes it; B then loads it again.
        GameWorld.Lua("GameCacheHelper.SetAppSpriteCache({'common'}) GameCacheHelper.ResetSpriteSceneCache({})");
        LuaHelper.SetImageComponent(Child(panel, "A"), "a.png");
        Assert.True(GameWorld.RunUntil(() => SpriteOf(Child(panel, "A")) != null));
        GameWorld.Lua("GameCacheHelper.ResetSpriteSceneCache({})");
        Assert.Same(SpriteOf(Child(panel, "A")), CachedSpriteMgr.Find("a.png"));
        GameWorld.Lua("UnityWrap.ClearCachedSprites()");
        Assert.Null(CachedSpriteMgr.Find("a.png"));
        LuaHelper.SetImageComponent(Child(panel, "B"), "b.png");
        Assert.True(GameWorld.RunUntil(() => SpriteOf(Child(panel, "B")) != null, 5));
    }

    [Fact]
    public void SoundCacheConfigsDecideWhichClipsStay()
    {
        Boot();
        foreach (string name in new[] { "bgm", "click", "other" })
        {
            GameWorld.WritePatch("sounds/" + name + ".wav", Wav(0.5f));
        }
        WriteStreaming("sounds/far.wav", Wav(2));
        // bgm is in the app cache and click in the scene cache; other is in neither.
        GameWorld.Lua("GameCacheHelper.SetAppSoundCache({'bgm.wav'}) GameCacheHelper.ResetSceneSoundCache({'click.wav'})");
        // Each clip plays on source i, so other.wav plays on source 3, which is
        // gameSoundEffects[2].
        GameWorld.Lua("for i, name in ipairs({'bgm.wav', 'click.wav', 'other.wav'}) do GameSound.PlaySoundEffect(name, i, false) end");
        Assert.True(GameWorld.RunUntil(() => AsyncLoader.gameSoundEffects[2].isPlaying));
        // The cache is checked only after source 3 has played its 0.5 s clip and stopped.
        Assert.True(GameWorld.RunUntil(() => !AsyncLoader.gameSoundEffects[2].isPlaying, 5));
        Assert.NotNull(CachedSoundMgr.Find("bgm.wav"));
        Assert.NotNull(CachedSoundMgr.Find("click.wav"));
        Assert.Null(CachedSoundMgr.Find("other.wav"));

        // Emptying the scene cache drops click. PreloadSoundEffects loads far.wav from streaming
        // assets, and its 2 s length confirms which file was read.
        GameWorld.Lua("GameCacheHelper.ResetSceneSoundCache({}) GameSound.PreloadSoundEffects({'far.wav'})");
        Assert.True(GameWorld.RunUntil(() => CachedSoundMgr.Find("far.wav") != null));
        Assert.Equal(2f, CachedSoundMgr.Find("far.wav").length);
        Assert.Null(CachedSoundMgr.Find("click.wav"));
        Assert.NotNull(CachedSoundMgr.Find("bgm.wav"));

        // ClearSoundEffects removes even the app-cached bgm.
        GameWorld.Lua("GameSound.ClearSoundEffects()");
        Assert.Null(CachedSoundMgr.Find("bgm.wav"));
    }

    [Fact]
    public void SpriteAndSequenceAnimationsShowTheirFrames()
    {
        // Only f1.png (10 × 10) and f2.png (30 × 30) are listed as single pngs.
        Boot("f1.png /ui/f1.png\nf2.png /ui/f2.png\n");
        GameWorld.WritePatch("ui/f1.png", Png(10, 10));
        GameWorld.WritePatch("ui/f2.png", Png(30, 30));
        GameObject panel = LoadPanel();
        // An animation the prefab holds waits for Play.
        GameWorld.RunUntil(() => false, 0.2);
        lock (GameWorld.Logs) { Assert.DoesNotContain(GameWorld.Logs, log => log.Contains("SpriteAnimation")); }
        Take(Child(panel, "A"));
        // The pattern f{0}.png yields f1.png, shown at 1.5 times its 10 × 10 size, 15 × 15; the
        // component is disabled when checked.
        GameWorld.Lua("LuaHelper.PlaySpriteAnimation(objs[1], 'f{0}.png', 2, 1, 2, false, 0, 1.5, 0.1)");
        Assert.True(GameWorld.RunUntil(() => SpriteOf(Child(panel, "A")) != null));
        GameWorld.RunUntil(() => false, 0.2);
        Assert.Equal("f1", SpriteOf(Child(panel, "A")).name);
        Assert.Equal(new Vector2(15, 15), ((RectTransform)Child(panel, "A").transform).sizeDelta);
        Assert.False(Child(panel, "A").GetComponent<SpriteAnimation>().enabled);

        GameObject walker = LoadPanel("Walker");
        Take(walker);
        // walk is set and then chained to idle. Sampling every step for 0.5 s sees b, walk's
        // middle frame, and ends on a with idle as the current animation.
        GameWorld.Lua("LuaHelper.SetSequenceAnimation(objs[1], 'walk', false) LuaHelper.SetAnimationTrans(objs[1], 'walk', 'idle')");
        List<string> shown = new List<string>();
        GameWorld.RunUntil(() => { shown.Add(walker.GetComponent<SpriteRenderer>().sprite?.name); return false; }, 0.5);
        Assert.Contains("b", shown);
        Assert.Equal("a", shown[shown.Count - 1]);
        Assert.Equal("idle", walker.GetComponent<SequenceAnimator>()._curSaName);
    }
}
