/*
 * Tests for world-map movement, terrain materials, particle effects, sorting, camera, layout, fog,
 * lightmap, rain and pooling components, each on objects built as the game would build them, some
 * driven through Lua. Each test first calls Start to reset the world and fix the frame rate, then
 * advances time frame by frame with PlayerLoop.RunFrame or RunTo. Prefab and FromBundle produce
 * objects the way assets are instantiated, so component Awake and OnEnable run against serialized
 * fields. Give hands a C# object to Lua as a global before a script calls into it. Tests that
 * change global render, screen or frame-rate settings restore them in a finally block so later
 * tests start from the defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using garnoNor.Environment;
using UiEffect;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using UObject = UnityEngine.Object;

// World map, effect and layout components on objects built as a prefab holds them; Lua's calls through the wraps.
public class WorldEffectsTests
{
    /// <summary>
    /// Resets the shared world and fixes 30 frames a second, so the frame counts the tests expect
    /// (such as rain falling 1 unit a frame at speed 30) come out the same on every run; Lua is
    /// started only when a test asks for it.
    /// </summary>
    static void Start(bool lua = false)
    {
        GameWorld.Reset();
        Application.targetFrameRate = 30;
        if (lua)
        {
            LuaScriptMgr.Init();
            LuaScriptMgr.Instance.Start();
        }
    }

    static void Give(string name, object value)
    {
        // Defines a Lua function that assigns its argument to the named global, then calls it from
        // C#; this is how a GameObject gets into a Lua global for the script that follows.
        GameWorld.Lua("function take(v) " + name + " = v end");
        LuaScriptMgr.Instance.CallLuaFunction("take", value);
    }

    static void RunTo(float seconds)
    {
        // The 1e-4 margin stops float drift in the accumulated time from running one extra frame
        // or stopping one frame short of the target.
        while (Time.time < seconds - 1e-4f)
        {
            PlayerLoop.RunFrame();
        }
    }

    // Awake and OnEnable see the fields the asset was built with.
    static GameObject Prefab(Func<GameObject> build, Transform parent = null)
    {
        // Instantiating from a created asset, not from the live builder result, means the copy's
        // Awake and OnEnable run on the serialized fields, optionally under a parent.
        return UObject.Instantiate(PlayerLoop.CreateAsset(build), parent);
    }

    // A copy of the prefab (JSON) of a bundle that also holds these entries, as the game loads one.
    static GameObject FromBundle(string json, params (string entry, byte[] data)[] entries)
    {
        // The JSON is written with single quotes to keep the C# strings readable; they become
        // double quotes here, and the prefab entry is stored under the name loaded below as
        // "Test".
        Dictionary<string, byte[]> all = new Dictionary<string, byte[]> { { "Assets/Test.prefab.json", System.Text.Encoding.UTF8.GetBytes(json.Replace('\'', '"')) } };
        foreach (var (entry, data) in entries)
        {
            all[entry] = data;
        }
        // A fresh GUID in the file name keeps bundles from different tests or runs from colliding
        // on disk.
        string path = GameWorld.Persistent + "/bundle" + Guid.NewGuid().ToString("N");
        AssetBundleBuilder.Write(path, all);
        AssetBundle bundle = AssetBundle.LoadFromFileAsync(path).assetBundle;
        GameObject go = (GameObject)UObject.Instantiate(bundle.LoadAssetAsync("Test").asset);
        // Unload(false) frees the bundle but keeps assets already loaded from it, so the
        // instantiated copy and its textures and materials stay usable.
        bundle.Unload(false);
        return go;
    }

    static GameObject Child(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static Mesh MeshOf(GameObject go)
    {
        return go.GetComponent<MeshFilter>().sharedMesh;
    }

    static void Near(Vector4 expected, Vector4 actual)
    {
        Vector4 d = expected - actual;
        // Compares squared distance against 1e-6, so the vectors must agree within 0.001 in
        // length; Vector3 and Vector2 arguments arrive here with their missing components set to
        // zero.
        Assert.True(d.x * d.x + d.y * d.y + d.z * d.z + d.w * d.w < 1e-6f, "expected " + expected + " got " + actual);
    }

    [Fact]
    public void SetMarchArmyFromLuaReachesDstByTheEndOfItsTime()
    {
        Start(lua: true);
        GameObject army = new GameObject("army", typeof(MarchArmy));
        Give("army", army);
        // From x 0 to 100 with a zero delay, 0.5 s steps and a 2 s total: 2 / 0.5 = 4 steps of 25,
        // the first one landing right away.
        GameWorld.Lua("CityOutHelper.SetMarchArmy(army, {x=0,y=0,z=0}, {x=100,y=0,z=0}, 0, 0.5, 2)");

        List<float> steps = new List<float>();
        while (Time.time < 3f)
        {
            PlayerLoop.RunFrame();
            float x = army.transform.localPosition.x;
            // Records each distinct position only once, so the list shows the steps taken and not
            // the frames spent waiting between them.
            if (steps.Count == 0 || steps[steps.Count - 1] != x)
            {
                steps.Add(x);
            }
            // From 2 s on, the army must already be at its destination.
            Assert.True(Time.time < 2f - 1e-4f || x == 100f);
        }
        Assert.Equal(new[] { 25f, 50f, 75f, 100f }, steps);
        // Once the march is over, no repeating invoke may be left running on the component.
        Assert.False(army.GetComponent<MarchArmy>().IsInvoking());
    }

    [Fact]
    public void MarchStepsStartAtTheFirstCallAndEndOnDst()
    {
        Start();
        MarchArmy army = new GameObject("army").AddComponent<MarchArmy>();
        // Moves to z = -40 with a 0.2 s delay, 0.3 s interval and 1 s duration; the expected
        // positions below are one step of -10 at 0.2 s and then every 0.3 s, holding at -40 once
        // reached.
        army.SetArmy(Vector3.zero, new Vector3(0f, 0f, -40f), 0.2f, 0.3f, 1f);

        // Before the 0.2 s delay has passed, the army has not moved.
        RunTo(0.15f);
        Assert.Equal(0f, army.transform.localPosition.z);
        float[] expected = { -10f, -20f, -30f, -40f, -40f };
        for (int i = 0; i < expected.Length; ++i)
        {
            RunTo(0.21f + 0.3f * i);
            Assert.Equal(expected[i], army.transform.localPosition.z, 4);
        }
    }

    [Fact]
    public void SetMarchPathFromLuaLaysThePathAndGrowsItToItsEnd()
    {
        Start(lua: true);
        GameObject go = new GameObject("path", typeof(MarchPath));
        Give("path", go);
        // The path runs from (10,20) to (310,420): dx 300, dy 400, so it is 500 long and turned
        // atan2(400, 300) = 53.13 degrees, which the next two asserts check.
        GameWorld.Lua("CityOutHelper.SetMarchPath(path, {x=10,y=20,z=0}, {x=310,y=420,z=0}, 20, 0.1, 0.25, false)");

        RectTransform rect = (RectTransform)go.transform;
        Assert.Equal(new Vector3(10f, 20f, 0f), rect.localPosition);
        Assert.Equal(53.1301f, rect.localEulerAngles.z, 3);
        // Starts with the width right after the call, one 20-wide unit, so the growth steps are
        // recorded from there.
        List<float> widths = new List<float> { rect.sizeDelta.x };
        while (Time.time < 1f)
        {
            PlayerLoop.RunFrame();
            if (widths[widths.Count - 1] != rect.sizeDelta.x)
            {
                widths.Add(rect.sizeDelta.x);
            }
        }
        // 500 long in 20-wide units: 25 units, 1 at first, then ceil(25 * 0.1 * 1.5) = 4 more a tick.
        Assert.Equal(new[] { 20f, 100f, 180f, 260f, 340f, 420f, 500f }, widths);
    }

    [Theory]
    [InlineData(30, 17, 500f)]
    [InlineData(45, 11, 495f)]
    public void PathLengthIsItsWholeUnitsUpToTheDistance(int unitWidth, int units, float width)
    {
        Start();
        MarchPath path = new GameObject("path").AddComponent<MarchPath>();
        // The target is 300 by -400 away, so the distance is 500; with 500/30 = 16.67 the case
        // expects 17 units and a width held at 500, and with 500/45 = 11.11 it expects 11 units
        // and 11 × 45 = 495.
        path.SetPath(Vector3.zero, new Vector3(300f, -400f, 0f), unitWidth, 0.5f, 0f, true);

        Assert.Equal(width, ((RectTransform)path.transform).sizeDelta.x, 3);
        // The RawImage uvRect width carries the unit count, so the texture repeats once per unit.
        Assert.Equal(units, path.GetComponent<RawImage>().uvRect.width);
    }

    [Fact]
    public void GrassAndWaterFromLuaSetTheirOwnMaterialAndMesh()
    {
        Start(lua: true);
        Mesh shared = new Mesh { vertices = new Vector3[3] };
        // The ground is loaded from a bundle so its material and grass texture array come from
        // assets; index 1 of the array holds the image file written into the bundle, index 0 is
        // left empty.
        GameObject ground = FromBundle("{'name':'ground','components':[{'type':'MeshFilter'},{'type':'MeshRenderer','fields':{'sharedMaterial':{'material':'Grass','shader':'Custom/Grass'}}},"
            + "{'type':'GrassTexture','fields':{'grassArray':[null,{'asset':'grass.png'}]}}]}", ("Assets/Tex/grass.png", File.ReadAllBytes(GameWorld.Data("photo.png"))));
        Material asset = ground.GetComponent<MeshRenderer>().sharedMaterial;
        Texture2D grass = ground.GetComponent<GrassTexture>().grassArray[1];
        // Both objects start on one shared mesh, so the asserts can show that each call works on
        // its own copy and leaves the shared mesh untouched.
        ground.GetComponent<MeshFilter>().sharedMesh = shared;
        GameObject river = new GameObject("river", typeof(MeshFilter));
        river.GetComponent<MeshFilter>().sharedMesh = shared;
        Give("ground", ground);
        Give("river", river);
        // Picks grass texture 1, a uv2 of (0.25, 0.5) and a texture scale of (4, 8) for the
        // ground, and water mask index 6 for the river.
        GameWorld.Lua("CityOutHelper.SetGrassAndMask2Shader(ground, 1, 0.25, 0.5, 4, 8) CityOutHelper.SetWaterMaskIndex(river, 6)");

        Material own = ground.GetComponent<MeshRenderer>().sharedMaterial;
        Assert.Equal((3, 1), (grass.width, grass.height));
        Assert.Same(grass, own.GetTexture("_MainTex"));
        Assert.Equal(new Vector2(4f, 8f), own.GetTextureScale("_MainTex"));
        // The material loaded from the asset still has no main texture, so the texture was set on
        // a separate material now held by the renderer.
        Assert.Null(asset.GetTexture("_MainTex"));
        Assert.All(MeshOf(ground).uv2, uv => Assert.Equal(new Vector2(0.25f, 0.5f), uv));
        Assert.All(MeshOf(river).colors, c => Assert.Equal(new Color(0.5f, 0.5f, 0f), c));
        // The shared mesh has no colours, so the river's colours went onto its own mesh.
        Assert.Empty(shared.colors);
    }

    [Fact]
    public void EffectControlFromLuaPausesAndResumesItsDelayedParticlesAndAnimators()
    {
        Start(lua: true);
        GameObject fx = new GameObject("fx", typeof(EffectControl));
        ParticleSystem sparks = Child("sparks", fx, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        Animator glow = Child("glow", fx, typeof(Animator)).GetComponent<Animator>();
        ParticleSystem burst = Child("burst", fx, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        // The burst does not start by itself; the delayed-emit component is expected to start it
        // between 0.95 s and 1.05 s.
        burst.playOnAwake = false;
        burst.gameObject.AddComponent<ParticleDelayEmit>();
        RunTo(0.95f);
        Assert.True(sparks.isPlaying);
        Assert.False(burst.isPlaying);
        RunTo(1.05f);
        Assert.True(burst.isPlaying);
        Give("fxGo", fx);

        // The component is fetched from Lua so Pause and Resume are checked through their Lua
        // wraps, not by C# calls.
        GameWorld.Lua("fx = fxGo:GetComponent('EffectControl') fx:Pause()");
        Assert.True(sparks.isPaused && burst.isPaused);
        // Pausing disables animators rather than pausing them, and Resume enables them again.
        Assert.False(glow.enabled);
        GameWorld.Lua("fx:Resume()");
        Assert.True(sparks.isPlaying);
        Assert.True(glow.enabled);
    }

    [Fact]
    public void DynamicSortingOrderPutsItsCanvasAndRenderersAboveTheNearestParentCanvas()
    {
        Start();
        GameObject outer = new GameObject("outer", typeof(Canvas));
        outer.GetComponent<Canvas>().sortingOrder = 3;
        Canvas window = Child("window", outer, typeof(Canvas)).GetComponent<Canvas>();
        window.sortingOrder = 10;
        Func<GameObject> effect = () =>
        {
            GameObject go = new GameObject("effect", typeof(Canvas));
            // The effect asks for 5 above the nearest parent canvas.
            go.AddComponent<DynamicSortingOrder>().relativeValue = 5;
            Child("mesh", go, typeof(MeshRenderer));
            Child("deep", Child("holder", go), typeof(MeshRenderer));
            return go;
        };

        GameObject placed = Prefab(effect, window.transform);
        // The window canvas is at 10, so 10 + 5 = 15 goes onto the effect's canvas and onto every
        // renderer below it, including the one two levels deep.
        Assert.Equal(15, placed.GetComponent<Canvas>().sortingOrder);
        Assert.All(placed.GetComponentsInChildren<Renderer>(), r => Assert.Equal(15, r.sortingOrder));
        GameObject loose = Prefab(effect);
        // With no parent canvas the effect and its renderers stay at order 0.
        Assert.Equal(0, loose.GetComponent<Canvas>().sortingOrder);
        Assert.All(loose.GetComponentsInChildren<Renderer>(), r => Assert.Equal(0, r.sortingOrder));
        window.sortingOrder = 20;
        // Toggling the object off and on makes the component read the window's new order again: 20
        // + 5 = 25.
        placed.SetActive(false);
        placed.SetActive(true);
        Assert.All(placed.GetComponentsInChildren<Renderer>(), r => Assert.Equal(25, r.sortingOrder));
    }

    [Fact]
    public void CameraPlaneViewFindsTheGroundCornersAndZeroWhereRaysMiss()
    {
        Start();
        Camera cam = new GameObject("cam", typeof(Camera)).GetComponent<Camera>();
        cam.aspect = 16f / 9f;
        cam.transform.position = new Vector3(0f, 10f, 0f);
        cam.transform.rotation = Quaternion.Euler(90f, 0f, 0f);

        Vector3[] corners = CameraPlaneView.GetCameraPlaneIntersection(cam, Vector3.up, Vector3.zero);
        // The camera is 10 above the ground looking straight down with the default 60 degree
        // vertical field of view, so the view reaches h = 10 × tan 30° ≈ 5.77 toward the top and
        // bottom and w = h × 16/9 to each side.
        float h = 10f * (float)Math.Tan(Math.PI / 6), w = h * 16f / 9f;
        // Corner 0 is the lower-left hit and corner 3 the upper-right.
        Near(new Vector3(-w, 0f, -h), corners[0]);
        Near(new Vector3(w, 0f, h), corners[3]);
        cam.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
        // Looking straight up, no ray meets the ground, so every corner comes back as zero.
        Assert.All(CameraPlaneView.GetCameraPlaneIntersection(cam, Vector3.up, Vector3.zero), c => Assert.Equal(Vector3.zero, c));
        // A ray running parallel to the plane also yields zero.
        Assert.Equal(Vector3.zero, CameraPlaneView.GetIntersection(new Plane(Vector3.up, Vector3.zero), new Ray(Vector3.up, Vector3.forward)));
    }

    [Fact]
    public void BillboardFacesTheCameraEveryFrameOrOnce()
    {
        Start();
        // The camera comes from a bundle tagged MainCamera, which gives the billboards a main
        // camera to face.
        Transform cam = FromBundle("{'name':'Main Camera','tag':'MainCamera','components':[{'type':'Camera'},{'type':'garnoNor.Environment.FogAreaDepth'},"
            + "{'type':'CameraColorEffect','fields':{'_material':{'material':'ColorFx'}}}]}").transform;
        cam.position = new Vector3(0f, 10f, -10f);
        BillBoard flag = new GameObject("flag").AddComponent<BillBoard>();
        flag.transform.position = new Vector3(5f, 0f, 0f);
        BillBoard sign = new GameObject("sign").AddComponent<BillBoard>();
        // A one-time billboard turns toward the camera on its first frame and then keeps that
        // rotation.
        sign.playStype = Style.OneTimeOnly;
        sign.transform.position = new Vector3(-5f, 0f, 0f);

        PlayerLoop.RunFrame();
        Near((cam.position - flag.transform.position).normalized, flag.transform.rotation * Vector3.forward);
        Quaternion signRotation = sign.transform.rotation;
        Assert.Equal(Quaternion.LookRotation(cam.position - sign.transform.position), signRotation);
        cam.position = new Vector3(10f, 10f, 10f);
        PlayerLoop.RunFrame();
        Near((cam.position - flag.transform.position).normalized, flag.transform.rotation * Vector3.forward);
        // After the camera moves, the flag has turned again but the sign has not.
        Assert.Equal(signRotation, sign.transform.rotation);
        // The fog depth component on the camera switches it to render a depth texture.
        Assert.Equal(DepthTextureMode.Depth, cam.GetComponent<Camera>().depthTextureMode);
        Assert.Contains("image effect: ColorFx", Player.PlayerInput.Dump());
    }

    // Canvas scale and black band (CanvasControl), root size (RectTransformControl), camera rect (CameraControl).
    [Theory]
    [InlineData(1280, 800, 1.1111f, 0f, 1152f, 720f, 0f, 0f, 1f, 1f)]
    [InlineData(1440, 1080, 1.25f, 72f, 1152f, 864f, 0f, 0.0833f, 1f, 0.8333f)]
    [InlineData(2400, 1080, 1.5f, 0f, 1600f, 720f, 0.1f, 0f, 0.8f, 1f)]
    public void LayoutFollowsTheScreenAspect(int width, int height, float scale, float band, float rootWidth, float rootHeight,
        float camX, float camY, float camWidth, float camHeight)
    {
        Start();
        // Screen size and the shared GlobalData values are global, so they are saved here and put
        // back in finally for later tests.
        int oldWidth = StandInSettings.screenWidth, oldHeight = StandInSettings.screenHeight;
        GlobalData data = Singleton<GlobalData>.Instance;
        StandInSettings.screenWidth = width;
        StandInSettings.screenHeight = height;
        data.blackSide = 0f;
        try
        {
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler),
                typeof(CanvasControl), typeof(RectTransformControl));
            Camera cam = new GameObject("cam", typeof(Camera), typeof(CameraControl)).GetComponent<Camera>();
            PlayerLoop.RunFrame();

            // The cases fit a scale of min(width/1152, height/720): 1440×1080 gives min(1.25, 1.5)
            // = 1.25, leaving a root of 1152 × 864 and a band of (864 - 720)/2 = 72, which the
            // camera sees as y = 72 × 1.25/1080 = 0.0833 and height 0.8333.
            Assert.Equal(scale, canvas.GetComponent<CanvasScaler>().scaleFactor, 4);
            Assert.Equal(scale, data.scaleFactor, 4);
            Assert.Equal(band, data.blackSide, 3);
            Near(new Vector2(rootWidth, rootHeight), ((RectTransform)canvas.transform).sizeDelta);
            // At 2400×1080 the scale is 1.5, so the camera rect is 1280 × 1.5 = 1920 pixels wide:
            // width 1920/2400 = 0.8 and x = 0.1 on each side.
            Near(new Vector4(camX, camY, camWidth, camHeight), new Vector4(cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height));
        }
        finally
        {
            StandInSettings.screenWidth = oldWidth;
            StandInSettings.screenHeight = oldHeight;
            data.scaleFactor = 1f;
            data.blackSide = 0f;
        }
    }

    [Fact]
    public void DumpShowsTheFrameRateFpsDebugDraws()
    {
        Start();
        GameObject fps = new GameObject("fps", typeof(FPS_DEBUG));
        // Running just past one second gives the counter a full second of frames to measure.
        RunTo(1.1f);

        string dump = Player.PlayerInput.Dump();
        Match label = Regex.Match(dump, @"label at \(10, 10\): (\S+)");
        Assert.True(label.Success, dump);
        // At the fixed 30 frames a second the drawn rate should read 30 within two decimal places.
        Assert.Equal(30f, float.Parse(label.Groups[1].Value), 2);
        UObject.Destroy(fps);
        PlayerLoop.RunFrame();
        // Two frames after destroying the component, no label is drawn any more.
        PlayerLoop.RunFrame();
        Assert.DoesNotContain("label at", Player.PlayerInput.Dump());
    }

    [Fact]
    public void FogAndWaterWriteTheirShaderValuesWhileTheCameraRenders()
    {
        Start();
        // Linear fog settings feed the fog shader values; they are global render settings, so
        // finally sets them back to the values used elsewhere.
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = 10f;
        RenderSettings.fogEndDistance = 50f;
        RenderSettings.fogDensity = 0.5f;
        try
        {
            // The scene has a main camera at height 5, a fog object whose end point is the child
            // "end" 30 ahead, and a water object whose far mesh has a material with wave speed and
            // scale.
            GameObject world = FromBundle("{'name':'world','children':[{'name':'cam','tag':'MainCamera','components':[{'type':'Transform','fields':{'localPosition':[0,5,0]}},{'type':'Camera'}]},"
                + "{'name':'end','components':[{'type':'Transform','fields':{'localPosition':[0,5,30]}}]},"
                + "{'name':'fog','components':[{'type':'MeshRenderer','fields':{'sharedMaterial':{'material':'Fog'}}},{'type':'garnoNor.Environment.FogArea','fields':{'height':10,'startDistance':5,'endPoint':{'ref':'end'}}},"
                + "{'type':'garnoNor.Environment.FogSetting','fields':{'height':10,'startDistance':5}}]},"
                + "{'name':'water','components':[{'type':'garnoNor.Environment.WaterFarAway'}],'children':[{'name':'sea','children':[{'name':'far','components':[{'type':'MeshRenderer','fields':"
                + "{'sharedMaterial':{'material':'Water','properties':{'WaveSpeed':[1,2,0,0],'_WaveScale':1}}}}]}]}]}]}");
            Material fogMaterial = world.transform.Find("fog").GetComponent<MeshRenderer>().sharedMaterial;
            Material waterMaterial = world.transform.Find("water/sea/far").GetComponent<MeshRenderer>().sharedMaterial;
            // Two seconds of frames let the camera render, which is when the fog and water
            // components write their values.
            RunTo(2f);

            Vector4 height = new Vector4(10f, -5f, 1f, 1f);
            Assert.Equal(height, fogMaterial.GetVector("_HeightParams"));
            Assert.Equal(-25f, fogMaterial.GetVector("_DistanceParams").x);
            Near(new Vector4(0.6005612f, 0.7213475f, -0.025f, 1.25f), fogMaterial.GetVector("_SceneFogParams"));
            Assert.Equal(new Vector4(1f, 0f, 0f, 0f), fogMaterial.GetVector("_SceneFogMode"));
            // The fog values also go to global shader properties, not only to the fog material.
            Assert.Equal(-5f, Shader.GetGlobalFloat(Shader.PropertyToID("garnoNor_fogStartDistance")));
            Assert.Equal(height, Shader.GetGlobalVector(Shader.PropertyToID("garnoNor_fogHeightParams")));
            Near(new Vector4(0.003f, 0.006f, 0f, 0f), waterMaterial.GetVector("_WaveOffset"));
        }
        finally
        {
            RenderSettings.fogMode = FogMode.ExponentialSquared;
            RenderSettings.fogStartDistance = 0f;
            RenderSettings.fogEndDistance = 300f;
            RenderSettings.fogDensity = 0.01f;
        }
    }

    [Fact]
    public void LightmapInfosReapplyTheSavedLightmapsToTheirCopies()
    {
        Start();
        Vector4 scaleOffset = new Vector4(0.5f, 0.5f, 0.25f, 0f);
        Func<Type, Func<GameObject>> house = info => () =>
        {
            // The lightmap component is built from the type passed in, so the same house serves
            // both lightmap info types.
            GameObject go = new GameObject("house", info);
            MeshRenderer wall = Child("wall", go, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
            wall.lightmapIndex = 2;
            wall.lightmapScaleOffset = scaleOffset;
            // The index 2 and scale-offset are saved, then the renderer is reset, so any lightmap
            // on a copy must come from the saved info.
            info.GetMethod("SaveInfo").Invoke(go.GetComponent(info), null);
            wall.lightmapIndex = -1;
            wall.lightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);
            return go;
        };

        Renderer wall1 = Prefab(house(typeof(CustomLightmapInfo))).transform.Find("wall").GetComponent<Renderer>();
        // With CustomLightmapInfo, the saved lightmap is back as soon as the copy is instantiated.
        Assert.Equal(2, wall1.lightmapIndex);
        Assert.Equal(scaleOffset, wall1.lightmapScaleOffset);
        Renderer wall2 = Prefab(house(typeof(LightmapInfo))).transform.Find("wall").GetComponent<Renderer>();
        // With LightmapInfo, the copy keeps -1 until the first frame has run.
        Assert.Equal(-1, wall2.lightmapIndex);
        PlayerLoop.RunFrame();
        Assert.Equal(2, wall2.lightmapIndex);
        Assert.Equal(scaleOffset, wall2.lightmapScaleOffset);
    }

    [Fact]
    public void UiEffectListPoolHandsOutReleasedListsCleared()
    {
        // No Start call is needed: the pool uses no world state.
        List<Rect> list = UiEffectListPool<Rect>.Get();
        list.Add(Rect.zero);
        UiEffectListPool<Rect>.Release(list);

        List<Rect> again = UiEffectListPool<Rect>.Get();
        Assert.Same(list, again);
        // Release clears the list, and the next Get hands back that same instance.
        Assert.Empty(again);
        // With the pool empty again, a further Get creates a new list.
        Assert.NotSame(again, UiEffectListPool<Rect>.Get());
    }

    // The sway turns (toY - fromY) / duration degrees a second whatever the target frame rate, here Unity's default -1.
    [Fact]
    public void CityTreesSwayAtTheirRangeOverDurationPerSecond()
    {
        Start();
        Application.targetFrameRate = -1;
        try
        {
            // The tree sways 30 - 0 = 30 degrees over 2 s, 15 degrees a second, with no delay.
            Transform leaf = FromBundle("{'name':'tree','components':[{'type':'CityInTreeAnimation','fields':{'fromY':0,'toY':30,'duration':2,'delay':0}}],"
                + "'children':[{'name':'leaf'}]}").transform.Find("leaf");
            RunTo(0.1f);
            float from = leaf.localEulerAngles.y;
            RunTo(0.6f);
            // Half a second between readings at 15 degrees a second is 7.5 degrees.
            Assert.Equal(from + 7.5f, leaf.localEulerAngles.y, 1);
        }
        finally
        {
            Application.targetFrameRate = 30;
        }
    }

    [Fact]
    public void PathModifyWalksItsPointsAndTurnsItsSheet()
    {
        Start();
        GameObject walker = new GameObject("walker", typeof(MeshFilter), typeof(MeshRenderer));
        walker.GetComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[4] };
        PathModify path = walker.AddComponent<PathModify>();
        path.delay = 0f;
        // Two points one unit apart along x, with no delay before the walk starts.
        path.points = new[] { new pointInfo { pos = Vector3.zero }, new pointInfo { pos = new Vector3(1f, 0f, 0f) } };
        // The fourth vertex's uv2 shows which sheet frame the walker is using.
        Func<Vector2> sheet = () => MeshOf(walker).uv2[3];

        PlayerLoop.RunFrame();
        // On the first frame the walker has the (0, 7) sheet and has not moved yet.
        Assert.Equal(new Vector2(0f, 7f), sheet());
        Assert.Equal(0f, walker.transform.localPosition.x);
        Assert.True(GameWorld.RunUntil(() => sheet() == new Vector2(16f, 23f)));
        // 1/45 a step, 45 steps a unit and one more before the turn.
        Assert.Equal(46f / 45f, walker.transform.localPosition.x, 4);
        PlayerLoop.RunFrame();
        // One frame after the turn, the walker is back on the end point at x = 1.
        Assert.Equal(1f, walker.transform.localPosition.x, 4);
    }

    [Fact]
    public void RainAndSplashesShowTheirManagersMeshAndRainFallsAndWraps()
    {
        Start();
        RainManager rain = new GameObject("rain").AddComponent<RainManager>();
        rain.numberOfParticles = 10;
        rain.areaHeight = 10f;
        rain.fallingSpeed = 30f;
        GameObject near = Child("near", rain.gameObject, typeof(MeshFilter), typeof(Rain));
        GameObject far = Child("far", rain.gameObject, typeof(MeshFilter), typeof(Rain));
        far.transform.localPosition = new Vector3(0f, 10f, 0f);
        RainSplashManager splashes = new GameObject("splashes").AddComponent<RainSplashManager>();
        GameObject splash = Child("splash", splashes.gameObject, typeof(MeshFilter), typeof(RainSplash));
        splash.transform.localRotation = Quaternion.Euler(0f, 45f, 0f);

        PlayerLoop.RunFrame();
        // Both rain children are expected to show the manager's one pre-built mesh, not copies of
        // it.
        Mesh drops = rain.GetPreGennedMesh();
        Assert.Same(drops, MeshOf(near));
        Assert.Same(drops, MeshOf(far));
        // Ten drops at six indices each, two triangles a drop, make 60.
        Assert.Equal(60, drops.triangles.Length);
        Assert.All(drops.vertices, v => Assert.InRange(v.y, 0f, 10f + rain.dropLength));
        Assert.Same(splashes.GetPreGennedMesh(), MeshOf(splash));
        // Each splash has its rotation reset to identity.
        Assert.Equal(Quaternion.identity, splash.transform.localRotation);
        // 1 a frame; lifted by 20 once more than 10 (areaHeight) below 0 (minYPosition).
        Assert.Equal(-1f, near.transform.position.y, 3);
        RunTo(11f / 30f);
        // After 11 frames the near drop reaches -11, more than 10 below 0, so it is lifted to 9;
        // the far one falls from 10 to -1 and is not lifted.
        Assert.Equal(9f, near.transform.position.y, 3);
        Assert.Equal(-1f, far.transform.position.y, 3);
    }
}
