/*
 * Builds UI objects from prefab JSON or in code, hands them to Lua, drives them with player
 * commands (drag, click, down, up, exit, send) and advances frames by hand to check positions,
 * reused rows and Lua callbacks. StartLua resets the world and starts the Lua manager without a
 * scene; tests that need the game's loader or SDK object load a scene. Give passes a C# object
 * into a Lua global, Lua evaluates an expression, and Input runs a command and fails the test if
 * it cannot be carried out. ListOf builds the standard list, initialises it from Lua with a row
 * callback that records each line and its row object, and runs one frame.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using garnoNor.UI;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Scroll lists, drag and swipe handlers, long press and the keyboard panel, on objects built as a
// prefab holds them (instantiated from the stand-in's prefab text, or made in code), driven by the
// player's `drag` / `send` commands and frames (30 a second), with the scripts' side in Lua.
public class ScrollDragTests
{
    // A vertical list: a 550 high view over rows 100 high with 10 spacing, so 5 lines show.
    const string ListPrefab = """
        { "name": "List", "components": [ { "type": "RectTransform", "fields": { "sizeDelta": [400, 550] } },
            { "type": "ScrollRect", "fields": { "content": { "ref": "Viewport/Content" }, "viewport": { "ref": "Viewport" }, "horizontal": false } },
            { "type": "InfiniteScroll", "fields": { "cellSize": 100, "spacing": 10 } }, { "type": "ScrollRectHandler" } ],
          "children": [ { "name": "Viewport", "components": [ { "type": "RectTransform", "fields": { "anchorMin": [0, 0], "anchorMax": [1, 1], "sizeDelta": [0, 0] } } ],
            "children": [ { "name": "Content", "components": [ { "type": "RectTransform", "fields": { "anchorMin": [0, 1], "anchorMax": [1, 1], "pivot": [0.5, 1], "sizeDelta": [0, 110] } } ],
              "children": [ { "name": "Row", "components": [ { "type": "RectTransform", "fields": { "anchorMin": [0, 1], "anchorMax": [1, 1], "pivot": [0.5, 1], "sizeDelta": [0, 100] } }, { "type": "Text" } ] } ] } ] } ] }
        """;

    /// <summary>
    /// No scene is loaded: the world is reset and the Lua manager is started directly, so objects
    /// owned by a booted game are absent.
    /// </summary>
    static void StartLua()
    {
        GameWorld.Reset();
        Application.targetFrameRate = 30;
        LuaScriptMgr.Init();
        LuaScriptMgr.Instance.Start();
    }

    static GameObject Instantiate(string json)
    {
        GameObject go = (GameObject)Object.Instantiate(PrefabLoader.Load("prefab", Encoding.UTF8.GetBytes(json), null));
        // Dropping "(Clone)" keeps the name equal to the prefab's, which the commands use as the
        // path, for example List or Shelf/Viewport/Content/I2.
        go.name = go.name.Replace("(Clone)", "");
        return go;
    }

    static void Give(string name, object value)
    {
        // take is redefined on every call to assign to the named global. It is called from C#, so
        // the value reaches Lua as an object, not as script text.
        GameWorld.Lua("function take(v) " + name + " = v end");
        LuaScriptMgr.Instance.CallLuaFunction("take", value);
    }

    static object Lua(string expression)
    {
        return GameWorld.Lua("return " + expression)[0];
    }

    static void Input(string command)
    {
        // Execute returns false when the command cannot be carried out, which fails the test; its
        // output is discarded.
        Assert.True(Player.PlayerInput.Execute(command, TextWriter.Null));
    }

    static void RunFor(float seconds)
    {
        float end = Time.time + seconds;
        // The 1e-4 slack keeps float rounding of Time.time from adding an extra frame when time
        // lands just under end.
        while (Time.time < end - 1e-4f)
        {
            PlayerLoop.RunFrame();
        }
    }

    static float ContentY(GameObject list)
    {
        return list.GetComponent<ScrollRect>().content.anchoredPosition.y;
    }

    static GameObject ListOf(int lines)
    {
        GameObject list = Instantiate(ListPrefab);
        Give("listGo", list);
        // lines records line indices in the order the callback fills them, and rowOf maps a line
        // to the row object showing it, so later checks can see which rows were reused.
        GameWorld.Lua("list = listGo:GetComponent('InfiniteScroll') lines = {} rowOf = {} list:Init(0, " + lines + ", function(row, line) lines[#lines + 1] = line rowOf[line] = row end)");
        // One frame lets the list lay out and fill its rows.
        PlayerLoop.RunFrame();
        return list;
    }

    [Fact]
    public void DraggingTheListUpRecyclesRowsForTheNextLinesAndPullingAtTheTopCallsTheUpCallback()
    {
        StartLua();
        GameObject list = ListOf(100);
        Assert.Equal("0,1,2,3,4,5,6", Lua("table.concat(lines, ',')"));
        GameWorld.Lua("handler = listGo:GetComponent('ScrollRectHandler') ups, downs, begins, ends = 0, 0, 0, 0 handler:InitWithDarg(function() ups = ups + 1 end, function() downs = downs + 1 end)"
            + " handler.EndDragCallback = function() ends = ends + 1 end handler.BeginDragCallback = function() begins = begins + 1 end"
            + " dys = {} handler.OnDragCallback = function(d) dys[#dys + 1] = d.y end first = { rowOf[0], rowOf[1], rowOf[2] } lines = {}");

        Input("drag List 0 330 3");
        PlayerLoop.RunFrame();
        Assert.Equal(330f, ContentY(list));
        Assert.Equal("7,8,9", Lua("table.concat(lines, ',')"));
        Assert.Equal(true, Lua("rowOf[7] == first[1] and rowOf[8] == first[2] and rowOf[9] == first[3]"));
        Assert.Equal(7, list.transform.Find("Viewport/Content").childCount);
        Assert.Equal("0 0 1 1", Lua("ups .. ' ' .. downs .. ' ' .. begins .. ' ' .. ends"));
        Assert.Equal("110,110,110", Lua("table.concat(dys, ',')"));

        GameWorld.Lua("lines = {}");
        Input("drag List 0 -1000 2");
        PlayerLoop.RunFrame();
        Assert.Equal(0f, ContentY(list));
        Assert.Equal("2,1,0", Lua("table.concat(lines, ',')"));
        Assert.Equal("1 0 2 2", Lua("ups .. ' ' .. downs .. ' ' .. begins .. ' ' .. ends"));
    }

    [Fact]
    public void TheListClampsAtBothEndsAndJumpsWithTheLastLineFlushWithTheBottom()
    {
        StartLua();
        GameObject list = ListOf(100);
        GameWorld.Lua("handler = listGo:GetComponent('ScrollRectHandler') downs = 0 handler:InitWithDarg(nil, function() downs = downs + 1 end) lines = {}");

        // 20000 is far past the range, so content stops at 100 × 110 − 550 = 10450. The normalized
        // position is 0, the down callback fires once, and 99 is the last line filled.
        Input("drag List 0 20000 4");
        PlayerLoop.RunFrame();
        Assert.Equal(100 * 110f - 550, ContentY(list));
        Assert.Equal(0f, list.GetComponent<ScrollRect>().verticalNormalizedPosition);
        Assert.Equal(1.0, Lua("downs"));
        Assert.Equal(99.0, Lua("lines[#lines]"));
        // Dragging back the other way clamps at the top, 0.
        Input("drag List 0 -30000");
        PlayerLoop.RunFrame();
        Assert.Equal(0f, ContentY(list));

        GameWorld.Lua("lines = {} list:Jump(98, 100)");
        PlayerLoop.RunFrame();
        Assert.Equal("93,94,95,96,97,98,99", Lua("table.concat(lines, ',')"));
        Assert.Equal(95 * 110f, ContentY(list));
    }

    // ScrollToValue runs on the game's loader object, so the game is booted; the wheel sensitivity stays as it was.
    [Fact]
    public void ScrollToValueFromLuaMovesTheListAndLeavesItsSensitivity()
    {
        // ScrollToValue needs the loader object, which exists only after boot, hence the scene
        // load and wait instead of StartLua.
        GameWorld.Reset();
        GameWorld.LoadScene("SceneLogin");
        Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));
        GameObject list = ListOf(100);
        // After a jump to the end, ScrollToValue(1) brings the content back to y 0 within 0.2 s.
        GameWorld.Lua("list:Jump(98, 100) listGo:GetComponent('ScrollRectHandler'):ScrollToValue(1)");
        RunFor(0.2f);
        Assert.Equal(0f, ContentY(list));
        Assert.Equal(1f, list.GetComponent<ScrollRect>().scrollSensitivity);
    }

    [Fact]
    public void TheRowPoolComesFromTheViewAndCellSizeAndNeverExceedsTheLines()
    {
        StartLua();
        GameObject tall = ListOf(100);
        // 550 / 110 = 5 lines show, plus 2 spare rows.
        Assert.Equal(5 + 2, tall.transform.Find("Viewport/Content").childCount);

        // A 500 high view shows 500 / 110 ≈ 4.5 lines and still gets 5 + 2 rows, so a partial line
        // counts as a whole one. The pool exists right after Init, before any frame.
        GameObject shorter = Instantiate(ListPrefab.Replace("[400, 550]", "[400, 500]"));
        Give("listGo", shorter);
        GameWorld.Lua("list = listGo:GetComponent('InfiniteScroll') list:Init(0, 100, function() end)");
        Assert.Equal(5 + 2, shorter.transform.Find("Viewport/Content").childCount);

        // Three lines make only 3 rows. Refresh(2) then leaves 2 rows and sizes the content to 2 ×
        // 110 = 220.
        GameObject few = ListOf(3);
        Assert.Equal("0,1,2", Lua("table.concat(lines, ',')"));
        GameWorld.Lua("lines = {} list:Refresh(2)");
        PlayerLoop.RunFrame();
        Assert.Equal("0,1", Lua("table.concat(lines, ',')"));
        Assert.Equal(2, few.transform.Find("Viewport/Content").childCount);
        Assert.Equal(220f, few.transform.Find("Viewport/Content").GetComponent<RectTransform>().sizeDelta.y);
    }

    [Fact]
    public void SwipingThePagerTweensToTheNextPageAndRendersItsSlot()
    {
        StartLua();
        GameObject pager = Instantiate("""
            { "name": "Pager", "components": [ { "type": "RectTransform" }, { "type": "HInfiniteScroll" } ],
              "children": [ { "name": "Viewport", "components": [ { "type": "RectTransform" } ], "children": [ { "name": "Content",
                "components": [ { "type": "RectTransform" }, { "type": "garnoNor.UI.TweenAnchoredPosX" } ],
                "children": [ { "name": "P0", "components": [ { "type": "RectTransform" } ] }, { "name": "P1", "components": [ { "type": "RectTransform" } ] },
                  { "name": "P2", "components": [ { "type": "RectTransform" } ] } ] } ] } ] }
            """);
        Give("pagerGo", pager);
        // The load callback gets a 0-based page plus 's' for a swipe or 'j' for a jump; the render
        // callback gets the slot object now showing.
        GameWorld.Lua("loads, renders = {}, {} pager = pagerGo:GetComponent('HInfiniteScroll')"
            + " pager:Init(10, 1000, function(page, jump) loads[#loads + 1] = page .. (jump and 'j' or 's') end, function(slot) renders[#renders + 1] = slot end)");
        RectTransform content = (RectTransform)pager.transform.Find("Viewport/Content");

        // A 200 swipe left starts a tween. At 0.4 s it is about halfway, at −500, and by 0.9 s it
        // rests one step of 1000 over; slot 1 is rendered and slot 2 is moved ahead to x 2000.
        Input("drag Pager -200 0 4");
        RunFor(0.4f);
        Assert.Equal(-500f, content.anchoredPosition.x, 1);
        RunFor(0.5f);
        Assert.Equal(-1000f, content.anchoredPosition.x);
        Assert.Equal("1s", Lua("table.concat(loads, ',')"));
        Assert.Same(content.GetChild(1), Lua("renders[1]"));
        Assert.Equal(2000f, ((RectTransform)content.GetChild(2)).anchoredPosition.x);

        // Swiping right tweens back to 0 and renders slot 0.
        Input("drag Pager 200 0");
        RunFor(0.9f);
        Assert.Equal(0f, content.anchoredPosition.x);
        Assert.Same(content.GetChild(0), Lua("renders[2]"));

        // SetPageNo takes a 1-based number: 5 places index 4 at once, at −4 × 1000, and loads it
        // as a jump, '4j'.
        GameWorld.Lua("pager:SetPageNo(5)");
        Assert.Equal(-4000f, content.anchoredPosition.x);
        Assert.Equal("1s,4j", Lua("table.concat(loads, ',')"));

        // A swipe while the page still moves is not taken.
        Input("drag Pager -200 0");
        // The second swipe comes 0.2 s in, while the first still tweens, so only one page is
        // gained: −5000, not −6000.
        RunFor(0.2f);
        Input("drag Pager -200 0");
        RunFor(0.9f);
        Assert.Equal(-5000f, content.anchoredPosition.x);
    }

    [Fact]
    public void FlipsPageOncePerGestureOnlyPastTheDirectionThresholds()
    {
        StartLua();
        GameObject flip = new GameObject("Flip", typeof(RectTransform), typeof(HFlipDragHandler));
        Give("flip", flip);
        // Init takes the up callback first and the down callback second; each appends its letter.
        GameWorld.Lua("flips = '' flip:GetComponent('HFlipDragHandler'):Init(function() flips = flips .. 'u' end, function() flips = flips .. 'd' end)");

        Input("drag Flip -100 300");
        Input("drag Flip -100 320");
        Input("drag Flip 100 120");
        Input("drag Flip 300 100");
        Input("drag Flip -300 0 3");
        // Five gestures give only three flips, so some of them fall short of a threshold.
        Assert.Equal("udu", Lua("flips"));
    }

    [Fact]
    public void CircularListPlacesItemsOnItsCircleAndReportsSelectionsToLua()
    {
        StartLua();
        // Pages P0 to P4 sit at y 200, 100, 0, −100 and −200, each holding an Item whose place on
        // the circle is checked.
        string pages = string.Join(", ", Enumerable.Range(0, 5).Select(k => "{ \"name\": \"P" + k + "\", \"components\": [ { \"type\": \"RectTransform\", \"fields\": { \"anchoredPosition\": [0, "
            + (200 - 100 * k) + "] } } ], \"children\": [ { \"name\": \"Item\", \"components\": [ { \"type\": \"RectTransform\" } ] } ] }"));
        GameObject circle = Instantiate("""
            { "name": "Circle", "components": [ { "type": "RectTransform", "fields": { "localScale": [0.01, 0.01, 1] } },
                { "type": "CircularScrollList", "fields": { "radius": 300, "scale": 1.5 } } ],
              "children": [ { "name": "goSelect", "components": [ { "type": "RectTransform" } ] },
                { "name": "goTouch", "components": [ { "type": "RectTransform" }, { "type": "UnityEngine.EventSystems.EventTrigger" } ] },
                { "name": "goList", "components": [ { "type": "RectTransform" }, { "type": "GridLayoutGroup", "fields": { "cellSize": [200, 100] } } ],
                  "children": [ PAGES ] } ] }
            """.Replace("PAGES", pages));
        Transform Item(int k) => circle.transform.Find("goList/P" + k + "/Item");
        PlayerLoop.RunFrame();
        Give("circle", circle);
        // Setting index 3 also reports 3 through the value-changed callback, which becomes the
        // first entry in picked.
        GameWorld.Lua("picked = {} LuaHelper.SetCircularScrollListOnValueChanged(circle, function(i) picked[#picked + 1] = i end)"
            + " LuaHelper.SetCircularScrollListSelectedIndex(circle, 3)");
        PlayerLoop.RunFrame();
        // goList moves up 100, so P3, at −100, lands on the centre line.
        Assert.Equal(100f, ((RectTransform)circle.transform.Find("goList")).anchoredPosition.y);
        Assert.Equal(0f, Item(3).localPosition.x, 3);
        // An item 100 from the centre sits on a circle of radius 300, so its x is pulled in by 300
        // − √(300² − 100²) ≈ 17.16.
        Assert.Equal(-(300 - Mathf.Sqrt(300 * 300 - 100 * 100)), Item(2).localPosition.x, 3);
        // Only the selected item takes the configured scale of 1.5; the others stay at 1.
        Assert.Equal(1.5f, Item(3).localScale.x);
        Assert.Equal(1f, Item(2).localScale.x);

        // goSelect is hidden while dragging. After release the list settles with goList at 0,
        // centring P2, reports 2, and shows goSelect again.
        Input("drag Circle/goTouch 0 -130 2");
        Assert.False(circle.transform.Find("goSelect").gameObject.activeSelf);
        RunFor(0.3f);
        Assert.Equal(0f, ((RectTransform)circle.transform.Find("goList")).anchoredPosition.y, 3);
        Assert.Equal("3,2", Lua("table.concat(picked, ',')"));
        Assert.True(circle.transform.Find("goSelect").gameObject.activeSelf);
        Assert.Equal(1.5f, Item(2).localScale.x);

        // A selection lands on its item wherever the list stands.
        GameWorld.Lua("LuaHelper.SetCircularScrollListSelectedIndex(circle, 4) LuaHelper.SetCircularScrollListSelectedIndex(circle, 1)");
        Assert.Equal(-100f, ((RectTransform)circle.transform.Find("goList")).anchoredPosition.y);
    }

    // A horizontal shelf of ten 100 wide items in a 400 wide view; each item takes drags first.
    const string ShelfPrefab = """
        { "name": "Shelf", "components": [ { "type": "RectTransform", "fields": { "sizeDelta": [400, 100] } },
            { "type": "ScrollRect", "fields": { "content": { "ref": "Viewport/Content" }, "viewport": { "ref": "Viewport" }, "vertical": false } },
            { "type": "HorizontalDragHandler", "fields": { "ScrollRectcomp": { "ref": "" } } } ],
          "children": [ { "name": "Viewport", "components": [ { "type": "RectTransform", "fields": { "anchorMin": [0, 0], "anchorMax": [1, 1], "sizeDelta": [0, 0] } } ],
            "children": [ { "name": "Content", "components": [ { "type": "RectTransform", "fields": { "anchorMin": [0, 0.5], "anchorMax": [0, 0.5], "pivot": [0, 0.5], "sizeDelta": [1000, 100] } } ],
              "children": [ ITEMS ] } ] } ] }
        """;

    static GameObject Shelf()
    {
        // Item k sits at x 100k in a 1000 wide content, so a 400 view leaves a scroll range of
        // 600.
        string items = string.Join(", ", Enumerable.Range(0, 10).Select(k => "{ \"name\": \"I" + k + "\", \"components\": [ { \"type\": \"RectTransform\", \"fields\": { \"anchorMin\": [0, 0.5], \"anchorMax\": [0, 0.5], \"pivot\": [0, 0.5], \"anchoredPosition\": ["
            + 100 * k + ", 0] } }, { \"type\": \"DragScrollView\" }, { \"type\": \"ScrollItemAutoDetecter\" } ] }"));
        return Instantiate(ShelfPrefab.Replace("ITEMS", items));
    }

    [Fact]
    public void SideDragsScrollTheShelfThroughItsItemsAndReportItemsComingIntoView()
    {
        StartLua();
        GameObject shelf = Shelf();
        Transform content = shelf.transform.Find("Viewport/Content");
        Give("shelf", shelf);
        // at records the value the handler passes to Lua: 0 at the left end and 1 at the right
        // end.
        GameWorld.Lua("seen, at = {}, nil shelf:GetComponent('HorizontalDragHandler'):Init(function(p) at = p end)");
        foreach (int k in new[] { 0, 6 })
        {
            // Only items 0 and 6 get visibility callbacks, tagged with their index.
            Give("item", content.GetChild(k).gameObject);
            GameWorld.Lua("detecter = item:GetComponent('ScrollItemAutoDetecter') detecter.OnVisibilityChanged = function(v) seen[#seen + 1] = '" + k + "' .. tostring(v) end");
        }
        PlayerLoop.RunFrame();
        // The first frame reports item 0, already in view; item 6 starts outside the view and
        // reports nothing.
        Assert.Equal("0true", Lua("table.concat(seen, ',')"));
        Assert.Equal(0.0, Lua("at"));

        // The drag starts on item 2 yet moves the shelf. At −300 the view shows content 300 to
        // 700, so item 0 leaves, item 6 (600 to 700) enters, and at is 300 / 600 = 0.5.
        Input("drag Shelf/Viewport/Content/I2 -300 0 3");
        PlayerLoop.RunFrame();
        Assert.Equal(-300f, ((RectTransform)content).anchoredPosition.x);
        Assert.Equal("0true,0false,6true", Lua("table.concat(seen, ',')"));
        Assert.Equal(0.5, (double)Lua("at"), 4);
        // A further −900 clamps at −600, the right end, giving 1.
        Input("drag Shelf/Viewport/Content/I2 -900 0");
        PlayerLoop.RunFrame();
        Assert.Equal(1.0, Lua("at"));

        // An item destroyed while the shelf lives (its list rebuilt) reports nothing more.
        Object.Destroy(content.GetChild(0).gameObject);
        PlayerLoop.RunFrame();
        Input("drag Shelf/Viewport/Content/I2 600 0 3");
        PlayerLoop.RunFrame();
        Assert.Equal("0true,0false,6true,6false", Lua("table.concat(seen, ',')"));
    }

    // An item added in view to a shelf already showing reports it with no scroll to tell it.
    [Fact]
    public void AnItemAddedInViewReportsItWithNoScroll()
    {
        StartLua();
        Transform content = Shelf().transform.Find("Viewport/Content");
        PlayerLoop.RunFrame();
        // The copy of item 1 lands at x 100, inside the 400 view, and reports true on the next
        // frame although nothing scrolled.
        Give("item", Object.Instantiate(content.GetChild(1).gameObject, content));
        GameWorld.Lua("seen = '' item:GetComponent('ScrollItemAutoDetecter').OnVisibilityChanged = function(v) seen = seen .. tostring(v) end");
        PlayerLoop.RunFrame();
        Assert.Equal("true", Lua("seen"));
    }

    [Fact]
    public void UpwardDragsOnAnItemGoToItsLuaFunctionsInsteadOfTheScrollView()
    {
        StartLua();
        GameObject shelf = Shelf();
        RectTransform content = (RectTransform)shelf.transform.Find("Viewport/Content");
        Give("item", content.GetChild(1).gameObject);
        PlayerLoop.RunFrame();
        GameWorld.Lua("log = '' function f(tag) return function() log = log .. tag end end"
            + " item:GetComponent('DragScrollView'):Init(f('b'), f('d'), f('e'), f('c'))");

        // A mostly upward drag in 2 steps logs begin, two drags and end, and the shelf stays at 0.
        Input("drag Shelf/Viewport/Content/I1 10 50 2");
        Assert.Equal("bdde", Lua("log"));
        Assert.Equal(0f, content.anchoredPosition.x);
        // A mostly sideways drag adds nothing to the log and scrolls the shelf by −100 instead.
        Input("drag Shelf/Viewport/Content/I1 -100 -20 2");
        Assert.Equal("bdde", Lua("log"));
        Assert.Equal(-100f, content.anchoredPosition.x);
        // A click adds only c.
        Input("click Shelf/Viewport/Content/I1");
        Assert.Equal("bddec", Lua("log"));
    }

    [Fact]
    public void LongPressFiresOnceAfterItsDelayAndReleaseOrLeaveFirstReportsInstead()
    {
        StartLua();
        GameObject button = new GameObject("Button", typeof(RectTransform), typeof(LongPress));
        Give("button", button);
        // The three functions append L, U and X, and 0.5 is the delay: nothing by 0.45 s, L by
        // 0.55 s.
        GameWorld.Lua("log = '' LuaHelper.SetLongPressHanlder(button, function() log = log .. 'L' end, function() log = log .. 'U' end, function() log = log .. 'X' end, 0.5)");
        Input("down Button");
        RunFor(0.45f);
        Assert.Equal("", Lua("log"));
        RunFor(0.1f);
        Assert.Equal("L", Lua("log"));
        RunFor(0.5f);
        // Releasing after the long press has fired still appends U.
        Input("up Button");
        Assert.Equal("LU", Lua("log"));

        // A press released at 0.2 s gives U and no L. A press that exits at 0.2 s gives X, its
        // release adds nothing, and no L follows 0.6 s later: LU + U + X = LUUX.
        Input("down Button");
        RunFor(0.2f);
        Input("up Button");
        Input("down Button");
        RunFor(0.2f);
        Input("exit Button");
        Input("up Button");
        RunFor(0.6f);
        Assert.Equal("LUUX", Lua("log"));
    }

    [Fact]
    public void KeyboardMessagesToTheSdkHandlerSlideTheRegisteredPanelUpAndBack()
    {
        StartLua();
        // SceneLaunch provides the SdkHandler object that the send commands target.
        GameWorld.LoadScene("SceneLaunch");
        Assert.True(GameWorld.RunUntil(() => GameObject.Find("SdkHandler") != null));
        GameObject panel = new GameObject("Panel", typeof(RectTransform), typeof(TweenAnchoredPosY), typeof(KeyboardEventProc));
        RectTransform rect = (RectTransform)panel.transform;
        GlobalData global = Singleton<GlobalData>.Instance;
        // Scale factor 2 and black side 20 set the target: 300 / 2 − 20 = 130.
        global.scaleFactor = 2;
        global.blackSide = 20;
        try
        {
            // Height 300 and time 0.25 are sent. At 0.1 s the panel is still between its start and
            // 130, and by 0.3 s it is at 130.
            Input("send SdkHandler iOSOnKeyboardWillShow 300 0.25");
            RunFor(0.1f);
            Assert.InRange(rect.anchoredPosition.y, 1f, 129f);
            RunFor(0.2f);
            Assert.Equal(300f / 2 - 20, rect.anchoredPosition.y);
            Input("send SdkHandler iOSOnKeyboardHide");
            // Hide returns the panel to 0 at once, with no tween.
            Assert.Equal(0f, rect.anchoredPosition.y);
        }
        finally
        {
            // The finally block puts back 1 and 0, so the shared GlobalData instance does not
            // carry these values into other tests.
            global.scaleFactor = 1;
            global.blackSide = 0;
        }
    }
}
