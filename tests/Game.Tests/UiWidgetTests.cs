/*
 * Runs the game's Lua bindings for UI widgets against one prefab, Panel, built as JSON by N, and
 * checks both what Lua reads back and the state of the Unity components. Start either boots the
 * game from a patched asset bundle and has Lua load the prefab, or instantiates it beside a bare
 * Lua runtime. Either way it publishes the panel and each direct child as Lua globals through a
 * Lua take function, so later chunks can name widgets such as btnOk directly. Tests then run Lua
 * chunks, drive player input commands, advance frames with RunSeconds and read components back
 * through Get. Most tests end with Failing, which calls the bindings with nil or a bare object
 * under pcall and lists the calls that raise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

// Widgets of a prefab (Panel) driven from Lua by UnityWrap, TransformHelper, LuaUtil and LuaHelper.
public class UiWidgetTests
{
    /// <summary>
    /// Start turns only the root's direct children into Lua globals, so grid's a, b, c and the
    /// circle's nodes are reached only by paths such as grid/c. The root has two fields parts for
    /// its two components: sizeDelta goes to RectTransform and materials to MaterialContainer.
    /// </summary>
    static readonly string Panel = N("Panel", "RectTransform MaterialContainer", "'sizeDelta':[800,600] | 'materials':[{'material':'Grey','shader':'UI/Grey'},{'material':'Glow'}]",
        N("btnOk", "Image Button"), N("tglSound", "Toggle"),
        N("sldVolume", "Slider", "'maxValue':10,'value':2"), N("inpName", "InputField"), N("txtTitle", "Text"), N("txtTimer", "CountDownTimer"),
        N("imgBar", "Image UnityEngine.EventSystems.EventTrigger MaterialContainer", "'materials':[{'material':'Grey'},{'material':'Glow'}]"),
        N("flag", "SpriteRenderer MaterialContainer", "'materials':[{'material':'Grey'},{'material':'Glow'}]"),
        N("tinted", "MeshRenderer MaterialColor", "'sharedMaterial':{'material':'Tint','properties':{'_Color':[1,1,1,1]}} | 'colors':[[1,0,0,1],[0,0,1,1]],'renders':[{'ref':'tinted'}]"),
        N("box", "RectTransform"), N("layout", "LayoutElement CanvasGroup"),
        N("effect", "UIEffectControl", "'WindowLayer2Show':1"), N("follower", "FollowTarget", "'offset':[0,10,0]"), N("invoker", "UpdateInvoker"),
        N("mask", "DynamicMask"), N("polygon", "UnityEngine.UI.Extensions.PolygonDraw"), N("blur", "RawImage garnoNor.Fx.UIBoxBlur", "'texture':{'asset':'photo.png'} | 'radius':1"),
        N("press", "LongPress"), N("pointer", "CustomPointerHandler"), N("joystick", "ETCJoystick"), N("anim", "Animator", "'defaultState':'Idle','parameters':[{'name':'Jump','type':'Trigger'}]"),
        N("grid", "GridLayoutGroup", "'cellSize':[100,50],'spacing':[10,10],'constraint':'FixedColumnCount','constraintCount':2",
            N("a", "RectTransform"), N("b", "RectTransform"), N("c", "RectTransform")),
        N("circle", "CircularScrollList", "", N("goSelect"), N("goTouch", "UnityEngine.EventSystems.EventTrigger"),
            N("goList", "GridLayoutGroup", "", new[] { "i0", "i1", "i2" }.Select(i => N(i, "", "", N("icon"))).ToArray())));

    // A prefab node: its name, its components' types, fields (JSON) of the last ones (" | " between
    // components), its children.
    static string N(string name, string types = "", string fields = "", params string[] children)
    {
        string[] t = types.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // An empty fields string gives no parts. A non-empty one is split on the exact separator "
        // | ", so a bare | inside the JSON does not split it.
        string[] f = fields == "" ? new string[0] : fields.Split(" | ");
        // Fields line up from the end of the type list. With imgBar's three types and one fields
        // part, only index 2 meets i >= 3 - 1, and it gets f[2 - 3 + 1] = f[0], so
        // MaterialContainer alone carries the materials.
        return "{'name':'" + name + "','components':[" + string.Join(",", t.Select((type, i) => "{'type':'" + type + "'" +
            (i >= t.Length - f.Length ? ",'fields':{" + f[i - t.Length + f.Length] + "}" : "") + "}")) + "],'children':[" + string.Join(",", children) + "]}";
    }

    // The main camera, a prefab of the panel's bundle.
    const string MainCamera = "{'name':'MainCamera','tag':'MainCamera','components':[{'type':'Transform','fields':{'localPosition':[0,0,-10]}},"
        + "{'type':'Camera','fields':{'orthographic':true,'aspect':2}}]}";

    /// <summary>
    /// Root of the loaded or instantiated prefab, set by Start and read by Get. It is static, so
    /// each test's Start replaces it.
    /// </summary>
    static GameObject panel;

    static byte[] Bytes(string json)
    {
        // Lets the JSON above be written with single quotes. Every apostrophe becomes a double
        // quote, so text inside the fields cannot hold one.
        return Encoding.UTF8.GetBytes(json.Replace('\'', '"'));
    }

    // Panel loaded by Lua from a patched bundle in the booted game, or made beside a bare Lua.
    static void Start(bool game = false)
    {
        GameWorld.Reset();
        if (game)
        {
            // The manifest bundle names ui_panel. That bundle holds both prefabs and the photo
            // that blur's texture refers to, and assetlist.txt maps each prefab asset to it. All
            // of this is written before SceneLogin is loaded.
            string bundles = GameWorld.Patches + "/AssetBundle/";
            AssetBundleBuilder.Write(bundles + "AssetBundle", new Dictionary<string, byte[]> { { "AssetBundleManifest.json", Bytes("{'bundles':{'ui_panel':[]}}") } });
            AssetBundleBuilder.Write(bundles + "ui_panel", new Dictionary<string, byte[]> { { "Assets/UI/Panel.prefab.json", Bytes(Panel) },
                { "Assets/UI/MainCamera.prefab.json", Bytes(MainCamera) }, { "Assets/UI/photo.png", File.ReadAllBytes(GameWorld.Data("photo.png")) } });
            GameWorld.WritePatch("assetlist.txt", Bytes("ui_panel Assets/UI/Panel.prefab\nui_panel Assets/UI/MainCamera.prefab\n"));
            GameWorld.LoadScene("SceneLogin");
            Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));
            // LoadPrefab hands the object to a callback that sets the Lua global panel, so the
            // test polls until Lua returns a non-null value and only then casts it.
            GameWorld.Lua("LuaHelper.LoadPrefab('Panel', function(go) panel = go end)");
            Assert.True(GameWorld.RunUntil(() => Lua("panel") != null));
            panel = (GameObject)Lua("panel");
        }
        else
        {
            LuaScriptMgr.Init();
            LuaScriptMgr.Instance.Start();
            // Unity names an instantiated copy Panel(Clone), so the name is set back because input
            // commands address widgets as Panel/....
            panel = (GameObject)UnityEngine.Object.Instantiate(PrefabLoader.Load("Panel", Bytes(Panel), null));
            panel.name = "Panel";
        }
        Application.targetFrameRate = 30;
        // take must exist before Give, which calls it by name for every global.
        GameWorld.Lua("function take(name, value) _G[name] = value end");
        Give("panel", panel);
        // Only direct children are visited, so nested nodes such as grid/a get no global.
        foreach (Transform child in panel.transform)
        {
            Give(child.name, child.gameObject);
        }
    }

    // Lua globals by name: name, value, ...
    static void Give(params object[] pairs)
    {
        // Names and values alternate. With an odd count the last name has no value, and pairs[i +
        // 1] throws.
        for (int i = 0; i < pairs.Length; i += 2)
        {
            LuaScriptMgr.Instance.CallLuaFunction("take", pairs[i], pairs[i + 1]);
        }
    }

    static object Lua(string expression)
    {
        // Prefixes return, so expression must be a single Lua expression; only its first result is
        // kept.
        return GameWorld.Lua("return " + expression)[0];
    }

    static double Num(string expression)
    {
        return Convert.ToDouble(Lua(expression));
    }

    static T Get<T>(string path)
    {
        // The path is relative to the panel root, e.g. grid/c. A missing path makes Find return
        // null and this call throw.
        return panel.transform.Find(path).GetComponent<T>();
    }

    static void Input(params string[] commands)
    {
        // Every command must report success, so a wrong widget path fails the test at once.
        Assert.All(commands, command => Assert.True(Player.PlayerInput.Execute(command, TextWriter.Null)));
    }

    static void RunSeconds(float seconds)
    {
        float end = Time.time + seconds;
        // The 1e-4 slack keeps float rounding in Time.time from costing an extra frame. Frames run
        // whole, so the loop can pass the target by up to one frame.
        while (Time.time < end - 1e-4f)
        {
            PlayerLoop.RunFrame();
        }
    }

    // lib's functions of an object (named, or all but except) that fail given nil or bare.
    static string Failing(Type lib, string bare, string names = null, string except = "")
    {
        List<string> calls = new List<string>();
        foreach (MethodInfo method in lib.GetMethods())
        {
            ParameterInfo[] parameters = method.GetParameters();
            // Only methods whose first parameter is a GameObject qualify. With names null, the
            // name test compares the method's name with itself and so admits every such method. An
            // empty except splits to a single empty string, which matches no method.
            if (parameters.Length > 0 && parameters[0].ParameterType == typeof(GameObject) && (names ?? method.Name).Split().Contains(method.Name) && !except.Split().Contains(method.Name))
            {
                // Each method yields two calls, first with nil and then with the bare object.
                // Other arguments get a dummy by type: 'x' for strings, true for bools, 1 for
                // numbers and by-ref parameters, an empty table for Color and arrays, and nil
                // otherwise. A method (GameObject, float, string) thus gives lib.M(nil, 1, 'x')
                // and lib.M(bare, 1, 'x').
                calls.AddRange(new[] { "nil", bare }.Select(first => lib.Name + "." + method.Name + "(" + string.Join(", ", parameters.Select(p => p.Position == 0 ? first
                    : p.ParameterType == typeof(string) ? "'x'" : p.ParameterType == typeof(bool) ? "true" : p.ParameterType.IsPrimitive || p.ParameterType.IsByRef ? "1"
                    : p.ParameterType == typeof(Color) || p.ParameterType.IsArray ? "{}" : "nil")) + ")"));
            }
        }
        // Each call gets its own closure and runs under pcall, so one failure does not stop the
        // rest. The chunk returns the 1-based positions of the calls that raised.
        object[] failed = GameWorld.Lua("local failed = {} for i, f in ipairs({ function() " + string.Join(" end, function() ", calls) +
            " end }) do if not pcall(f) then failed[#failed + 1] = i end end return table.unpack(failed)");
        // Lua positions start at 1, hence the -1. An empty string means no call raised, and
        // overloads sharing a name each add their own pair of calls.
        return string.Join(" ", failed.Select(i => calls[Convert.ToInt32(i) - 1]));
    }

    [Fact]
    public void UnityWrapSetsWidgetsAndThePlayersInputCallsLua()
    {
        Start(true);
        Animator animator = Get<Animator>("anim");
        // The trigger is set before the chunk, so it is the chunk's ResetAllTrigger that leaves
        // Jump false below.
        animator.SetTrigger("Jump");
        GameWorld.Lua(@"got = {} local function log(s) got[#got + 1] = s end local U = UnityWrap
            U.SetTextContent(txtTitle, 'Hello', 30) U.SetCanvasOrder(imgBar, 5, true) U.SetImageFillAmount(imgBar, 0.25) U.SetImageFillOrigin(imgBar, 2)
            U.SetImageColor(imgBar, 1, 0, 0, 0.5) U.SetSliderMinValue(sldVolume, 1) U.SetSliderMaxValue(sldVolume, 8) U.SetSliderValue(sldVolume, 3)
            U.SetInputFieldText(inpName, 'Ann') U.SetButtonClickHandle(btnOk, function() log('click') end)
            U.SetToggleValuechanged(tglSound, function(on) log('toggle ' .. tostring(on)) end) U.SetSliderOnValueChanged(sldVolume, function(v) log('slider ' .. v) end)
            U.SetInputFieldOnValChgCB(inpName, function(t) log('change ' .. t) end) U.SetInputFieldOnEditCB(inpName, function(t) log('end ' .. t) end)
            U.ChangeMaterials(panel, 0) U.ChangeMaterial(imgBar, 1) U.ChangeMaterial(imgBar, 2) U.ChangeSpriteMaterial(flag, 1) U.ChangeMaterialColor(tinted, 1) U.ResetAllTrigger(anim) U.SetGameObjectLayer(grid, 'Water')
            U.ForceRebuildLayoutImmediate(grid.transform) U.ForceRebuildLayoutImmediate(nil) U.FadeColor(btnOk, { r = 1, g = 0, b = 0 }, { r = 0, g = 0, b = 1 }, 1) U.FadeAlpha(imgBar, 1, 0, 2)");
        // Typing Bo fires the change handler once per character (B, then Bo) and the end-of-edit
        // handler once with the whole text.
        Input("click Panel/btnOk", "set Panel/tglSound true", "set Panel/sldVolume 7", "type Panel/inpName Bo");

        Assert.Equal("click|toggle true|slider 7|change B|change Bo|end Bo", Lua("table.concat(got, '|')"));
        // The slider value 7 comes from the input command and lies inside the 1..8 range set by
        // Lua. The animator is in its default state, Idle.
        Assert.Equal(new object[] { "Hello", 1.0, 8.0, 7.0, "Bo", true, false }, GameWorld.Lua("local U = UnityWrap return U.GetTextContent(txtTitle), U.GetSliderMinValue(sldVolume), " +
            "U.GetSliderMaxValue(sldVolume), U.GetSliderValue(sldVolume), U.GetInputFieldText(inpName), U.IsAnimatorInStateInfo(anim, 'Idle'), U.IsAnimatorInStateInfo(anim, 'Run')"));
        StringWriter screen = new StringWriter();
        Player.PlayerInput.Execute("dump", screen);
        // Lines are checked by substring, so their order in the dump does not matter.
        Assert.All(new[] { "txtTitle: Hello", "tglSound [on]", "sldVolume = 7", "inpName [Bo]", "btnOk (material Grey)", "imgBar (material Glow)", "flag (material Glow)" },
            line => Assert.Contains(line, screen.ToString()));
        Image bar = Get<Image>("imgBar");
        Assert.Equal((0.25f, 2, new Color(1, 0, 0, 0.5f), 30), (bar.fillAmount, bar.fillOrigin, bar.color, Get<Text>("txtTitle").fontSize));
        Assert.Equal((true, 5, true), (Get<Canvas>("imgBar").overrideSorting, Get<Canvas>("imgBar").sortingOrder, Get<GraphicRaycaster>("imgBar") != null));
        // After ChangeMaterial(imgBar, 1) the call with 2 wins, leaving imgBar on the Glow
        // material the panel's container also holds. ChangeMaterialColor(tinted, 1) leaves _Color
        // blue, the second entry of colors.
        Assert.Equal((panel.GetComponent<MaterialContainer>().materials[1], new Color(0, 0, 1), false),
            (bar.material, Get<MeshRenderer>("tinted").sharedMaterial.GetColor("_Color"), animator.GetBool("Jump")));
        // Layer Water, Unity's built-in layer 4, set on grid also reaches its child c, while the
        // panel root stays on layer 0.
        Assert.Equal((4, 4, 0), (Get<Transform>("grid/c").gameObject.layer, Get<Transform>("grid").gameObject.layer, panel.layer));
        // Cells are 100x50 with 10 spacing and two columns, and positions are cell centres. a is
        // (50, -25), b is 100 + 10 + 50 = 160 across, and c starts the second row at -(50 + 10 +
        // 25) = -85.
        Assert.Equal(new[] { new Vector2(50, -25), new Vector2(160, -25), new Vector2(50, -85) },
            new[] { "a", "b", "c" }.Select(n => Get<RectTransform>("grid/" + n).anchoredPosition));
        Assert.Equal(new object[] { 0.0, 1.0, 2.0, 2.0 }, GameWorld.Lua("local C = UnityEngine.UI.GridLayoutGroup.Constraint return C.Flexible, C.FixedColumnCount, C.FixedRowCount, C.IntToEnum(2)"));
        // Fades move the CanvasRenderer's colour over their duration.
        RunSeconds(0.5f);
        Color faded = Get<CanvasRenderer>("btnOk").GetColor();
        // Half of the 1 s red-to-blue fade puts r and b near 0.5. The 2 s alpha fade from 1 to 0
        // has gone about a quarter of the way, rounding to 0.7.
        Assert.Equal((0.5, 0.5, 0.7), (Math.Round(faded.r, 1), Math.Round(faded.b, 1), Math.Round(bar.canvasRenderer.GetAlpha(), 1)));
        RunSeconds(1.6f);
        // By now both fades are done and alpha is 0. btnOk's Image.color is still white, so the
        // fade changed only its CanvasRenderer's colour.
        Assert.Equal((0f, Color.white), (bar.canvasRenderer.GetAlpha(), Get<Image>("btnOk").color));

        // SetCanvasOrder and SetGameObjectLayer need an object (no check).
        Assert.Equal("", Failing(typeof(UnityWrap), "box", except: "SetCanvasOrder SetGameObjectLayer"));
    }

    [Fact]
    public void FillAndSliderValuesAreClamped()
    {
        Start();
        // Fill 1.5 clamps to 1, and slider 12 clamps to the prefab's maxValue of 10.
        GameWorld.Lua("UnityWrap.SetImageFillAmount(imgBar, 1.5) UnityWrap.SetSliderValue(sldVolume, 12)");
        Assert.Equal((1f, 10.0), (Get<Image>("imgBar").fillAmount, Num("UnityWrap.GetSliderValue(sldVolume)")));
        // Lowering the max to 4, below the current 10, pulls the value down to 4 and fires the
        // newly set handler with it. Fill -0.2 clamps to 0.
        GameWorld.Lua("UnityWrap.SetImageFillAmount(imgBar, -0.2) UnityWrap.SetSliderOnValueChanged(sldVolume, function(v) moved = v end) UnityWrap.SetSliderMaxValue(sldVolume, 4)");
        Assert.Equal((0f, 4.0, 4.0), (Get<Image>("imgBar").fillAmount, Num("UnityWrap.GetSliderValue(sldVolume)"), Num("moved")));
    }

    [Fact]
    public void HandlersReplaceButEndOfEditAndTriggerHandlersStack()
    {
        Start();
        // Each handler is registered twice, tagged 1 and 2. Trigger type 4 is
        // EventTriggerType.PointerClick, which the click command on imgBar fires.
        GameWorld.Lua(@"got = {} local function f(tag) return function() got[#got + 1] = tag end end local U = UnityWrap
            for _, n in ipairs({ '1', '2' }) do
                U.SetButtonClickHandle(btnOk, f('click' .. n)) U.SetToggleValuechanged(tglSound, f('toggle' .. n)) U.SetSliderOnValueChanged(sldVolume, f('slider' .. n))
                U.SetInputFieldOnValChgCB(inpName, f('change' .. n)) U.SetInputFieldOnEditCB(inpName, f('end' .. n)) U.SetEventTrigger(imgBar, 4, f('trigger' .. n))
            end
            U.SetButtonClickHandle(btnOk, nil)");
        Input("click Panel/btnOk", "set Panel/tglSound true", "set Panel/sldVolume 5", "type Panel/inpName x", "click Panel/imgBar");
        // Click, toggle, slider and value-change keep only the second handler, while end-of-edit
        // and trigger keep both, in order. Passing nil as the click handler leaves click2 in
        // place.
        Assert.Equal("click2|toggle2|slider2|change2|end1|end2|trigger1|trigger2", Lua("table.concat(got, '|')"));

        // Remove and Clear drop the handlers, so neither the slider move nor the click logs
        // anything.
        GameWorld.Lua("got = {} UnityWrap.RemoveSliderOnValueChanged(sldVolume) UnityWrap.ClearEventTrigger(imgBar)");
        Input("set Panel/sldVolume 6", "click Panel/imgBar");
        Assert.Equal(0.0, Num("#got"));
    }

    [Fact]
    public void TransformHelperAndLuaUtilPlaceSizeTurnAndScale()
    {
        Start(true);
        GameObject hero = new GameObject("hero");
        GameObject arm = new GameObject("arm");
        arm.transform.SetParent(hero.transform);
        // Loading MainCamera provides Camera.main, which GetUIPosFromWorldPosition uses below. The
        // load finishes in a callback, hence the polling.
        GameWorld.Lua("LuaHelper.LoadPrefab('MainCamera', function(go) end)");
        Assert.True(GameWorld.RunUntil(() => Camera.main != null));
        Give("hero", hero, "arm", arm);
        // The zeros passed to the getters fill their by-reference parameters, whose values come
        // back as extra return values.
        object[] r = GameWorld.Lua(@"local T, cam, canvas = TransformHelper, UnityEngine.Camera.main, panel.transform
            T.SetRectTransfromSize(box, 120.7, 80) T.SetRectTransformWidth(box, 150) T.SetRectTransformHeight(layout, 60) T.SetRectTransfromPos(box, 10.9, -5)
            T.SetAnchoredPosition(layout, 12.5, 7) T.SetAnchoredPosition3D(mask, 1, 2, 3) T.SetGameObjectPos(hero, 1, 2, 3) T.SetGameObjectLocalPos(arm, 0, 1, 0)
            local x, y, z = T.GetGameObjectPos(arm, 0, 0, 0) local lx, ly, lz = T.GetGameObjectLocalPos(arm, 0, 0, 0)
            T.SetGameObjectRotation(hero, 1, 0, 0) T.SetGameObjectRotation(hero, 0, 0, 0) local _, ry = T.GetGameObjectLocalAngles(hero, 0, 0, 0)
            T.SetGameObjectRotationByEuler(arm, 0, 0, -90) local ex, ey, ez = T.GetGameObjectLocalAngles(arm, 0, 0, 0)
            T.SetGameObjectLocalScale(hero, 2, 2, 2) T.HideGameObject(box) T.ShowGameObject(layout)
            local ux, uy = LuaUtil.GetUIPosFromWorldPos(canvas, 5, 2.5, 0, 0, 0) local vx, vy = LuaUtil.GetUIPosFromWorldPosition(cam, canvas, -10, 0, 0, 0, 0)
            local mx, my = LuaUtil.GetUIPosFromWorldPosition(nil, canvas, 1, 1, 1, 0, 0) local t = { x, y, z, lx, ly, lz, ry, ex, ey, ez, ux, uy, vx, vy, mx, my }
            for i, v in ipairs(t) do t[i] = string.format('%g', math.floor(v * 1000 + 0.5) / 1000) end return table.concat(t, ' ')");
        // arm's world position is hero (1, 2, 3) plus local (0, 1, 0) = (1, 3, 3), and Euler z -90
        // reads back as 270. The camera has an orthographic half-height of 5 and aspect 2, so its
        // view spans 20x10. World (5, 2.5) is then viewport (0.75, 0.75), and offset from the
        // centre across the 800x600 panel that gives (200, 150). x -10 gives -400, and a nil
        // camera gives 0, 0.
        Assert.Equal("1 3 3 0 1 0 90 0 0 270 200 150 -400 0 0 0", r[0]);
        RectTransform box = Get<RectTransform>("box"), layout = Get<RectTransform>("layout");
        // SetRectTransfromPos drops 10.9 to 10. HideGameObject zeroes box's scale and
        // ShowGameObject sets layout's to one; layout's width stays 100.
        Assert.Equal((new Vector2(150, 80), new Vector2(10, -5), Vector3.zero, new Vector2(100, 60), new Vector2(12.5f, 7), Vector3.one, new Vector3(1, 2, 3), new Vector3(2, 2, 2)),
            (box.sizeDelta, box.anchoredPosition, box.localScale, layout.sizeDelta, layout.anchoredPosition, layout.localScale, Get<RectTransform>("mask").anchoredPosition3D, hero.transform.localScale));

        // Every TransformHelper function taking a GameObject must survive both nil and a bare
        // object.
        Assert.Equal("", Failing(typeof(TransformHelper), "hero"));
    }

    [Fact]
    public void LuaHelperDrivesComponentsAndPressesCallBack()
    {
        Start(true);
        GameObject hero = new GameObject("hero");
        // cam is a plain object named camera, bound below as the joystick's camera transform.
        Give("hero", hero, "cam", new GameObject("camera"));
        RunSeconds(0.1f);
        GameWorld.Lua(@"got = {} local function log(s) return function(i) got[#got + 1] = s .. (i or '') end end ticks = 0 local L = LuaHelper
            L.SetLayoutElementHeight(layout, 40) L.SetLayoutElementWidth(layout, 120) L.SetCanvasGroupAlpha(layout, 0.5) L.SetTopWindowLayer(2)
            L.FollowTarget(follower, hero) L.SetUpdateInvokerCallbackFunction(invoker, function() ticks = ticks + 1 end)
            L.SetDynamicMask(mask, 10, 20, 30, 40) L.SetDynamicMask(mask, 0, 0, 0, 5) L.SetPolygonDraw(polygon, { 0.5, 0.5, 0.5 }) L.BoxBlur(blur)
            L.SetLongPressHanlder(press, log('long'), log('up'), nil, 0.5) L.SetCustomPointHandler(pointer, log('down'), log('release'))
            L.SetCircularScrollListOnValueChanged(circle, log('item')) L.SetCircularScrollListSelectedIndex(circle, 2)
            L.SetEzTouchCharacter(joystick, hero) L.SetEzTouchCameraTarget(joystick, hero) L.BindEzTouchCamera(joystick, cam)
            L.SetCurrentLanguage(1) language = L.GetCurrentLanguage()");
        GameObject effect = Get<Transform>("effect").gameObject;
        // The GameWorld.Lua call runs before activeSelf is read. The empty chunk reads the state
        // under top layer 2 (hidden), top layer 1 matches WindowLayer2Show 1 (shown), and changing
        // the effect's own layer to 3 hides it again.
        Assert.Equal(new[] { false, true, false }, new[] { "", "LuaHelper.SetTopWindowLayer(1)", "LuaHelper.SetWindowLayer2Show(effect, 3)" }.Select(chunk => GameWorld.Lua(chunk) != null && effect.activeSelf));
        hero.transform.position = new Vector3(1, 2, 3);
        // press is held 0.6 s, past the 0.5 s given to SetLongPressHanlder, so long fires before
        // up, with the pointer's down and release in between.
        Input("down Panel/press", "down Panel/pointer", "up Panel/pointer");
        RunSeconds(0.6f);
        Input("up Panel/press");

        // item2 comes from SetCircularScrollListSelectedIndex(circle, 2), which runs after the
        // handler is set and before any input.
        Assert.Equal("item2|down|release|long|up", Lua("table.concat(got, '|')"));
        Assert.Equal(1.0, Num("language"));
        Assert.Equal((40f, 120f, 0.5f), (Get<LayoutElement>("layout").preferredHeight, Get<LayoutElement>("layout").preferredWidth, Get<CanvasGroup>("layout").alpha));
        // follower sits at hero's position plus its offset (0, 10, 0). hero was moved to (1, 2, 3)
        // after FollowTarget, and the follower is at (1, 12, 3), so it keeps following.
        Assert.True(Vector3.Distance(new Vector3(1, 12, 3), Get<Transform>("follower").position) < 1e-3f);
        // The second SetDynamicMask call leaves the first call's centre and size in place.
        Assert.Equal((new Vector2(10, 20), new Vector2(30, 40), 4), (Get<DynamicMask>("mask").center, Get<DynamicMask>("mask").size, Get<PolygonDraw>("polygon").verticesNum));
        Assert.Equal(new[] { 0.667, 0.333, 0 }, ((Texture2D)Get<RawImage>("blur").texture).GetPixels().Select(c => Math.Round(c.r, 3)));
        ETCJoystick joystick = Get<ETCJoystick>("joystick");
        Assert.Equal((hero.transform, hero.transform, "camera"), (joystick.axisX.directTransform, joystick.cameraLookAt, joystick.cameraTransform.name));
        GameWorld.Lua("LuaHelper.SetComponentStatus(invoker, 'UpdateInvoker', false)");
        // ticks > 0 shows the invoker called back earlier. An unchanged count after 0.2 s of
        // frames shows the disabled component no longer does.
        double ticks = Num("ticks");
        RunSeconds(0.2f);
        Assert.True(ticks > 0 && Num("ticks") == ticks && !Get<UpdateInvoker>("invoker").enabled);

        // The EasyTouch setters need their objects, as their comment says.
        Assert.Equal("", Failing(typeof(LuaHelper), "hero", @"SetLayoutElementHeight SetLayoutElementWidth SetCanvasGroupAlpha SetWindowLayer2Show SetCountDownTimer
            FollowTarget SetUpdateInvokerCallbackFunction SetComponentStatus SetDynamicMask SetPolygonDraw BoxBlur SetLongPressHanlder SetCustomPointHandler
            SetCircularScrollListSelectedIndex SetCircularScrollListOnValueChanged"));
    }

    [Fact]
    public void CountdownShowsHoursAsAskedAndCountsToItsCallback()
    {
        Start();
        Text text = Get<Text>("txtTimer");
        // The clock half a second short of a whole one: a time n whole seconds ahead shows n.
        GameTime.currentDeltaSeconds = Math.Ceiling(GameTime.CurrentLocalSeconds()) - GameTime.CurrentLocalSeconds() - 0.5;
        GameWorld.Lua("now = math.ceil(GameTime.CurrentSecondsSinceEpoch()) done = 0 updates = 0");
        // 3725 s is 1 h 2 min 5 s, shown with hours. 65 s drops the hours unless the second
        // argument is true. A format string puts the time at {0}, and '' shows it bare.
        foreach (var (args, shown) in new[] { ("now + 3725, false, nil, nil", "01:02:05"), ("now + 65, false, nil, ''", "01:05"),
            ("now + 65, true, nil, nil", "00:01:05"), ("now + 65, false, nil, 'Ends in {0}'", "Ends in 01:05") })
        {
            GameWorld.Lua("LuaHelper.SetCountDownTimer(txtTimer, " + args + ", nil)");
            Assert.Equal(shown, text.text);
        }
        // A target already 5 s past calls back once within the two seconds. The text keeps the
        // previous call's Ends in 01:05.
        GameWorld.Lua("LuaHelper.SetCountDownTimer(txtTimer, now - 5, true, function() done = done + 1 end, '', nil)");
        RunSeconds(2f);
        Assert.Equal((1.0, "Ends in 01:05"), (Num("done"), text.text));

        GameWorld.Lua("LuaHelper.SetCountDownTimer(txtTimer, now + 10, true, function() done = done + 1 end, '', function() updates = updates + 1 end)");
        List<string> texts = new List<string> { text.text };
        // Each pass moves the game clock one second on through currentDeltaSeconds and runs a
        // second of frames, so the text counts from 10 to 0. The loop stops once the callback
        // raises done to 2, with 15 entries as a cap.
        while (Num("done") == 1 && texts.Count < 15)
        {
            GameTime.currentDeltaSeconds += 1;
            RunSeconds(1f);
            texts.Add(text.text);
        }
        Assert.Equal(Enumerable.Range(0, 11).Select(i => "00:00:" + (10 - i).ToString("D2")), texts.GetRange(0, 11));
        // updates must have run at least once for each of the 11 seconds shown.
        Assert.True(Num("done") == 2 && Num("updates") >= 11);
    }
}
