/*
 * Checks the tween components, the typewriter and the link texts by building GameObjects in code,
 * stepping frames, and reading transforms, colors and Lua globals at set times. StartLua resets
 * the world and starts the Lua manager, which Give and GameWorld.Lua need before any Lua call.
 * RunTo measures Time.time from the reset, so every time a test passes is absolute, not counted
 * from the previous call. Most expected values are a straight line from from to to over the
 * duration, shifted by any delay.
 */
using System;
using System.Collections.Generic;
using garnoNor.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tween components, the typewriter and the linked texts, on objects built as a prefab holds
// them, driven frame by frame (30 a second) and, for what scripts use, from Lua through the wraps.
public class TweenTests
{
    static void StartLua()
    {
        GameWorld.Reset();
        // With 30 frames a second, each frame advances a tween by 1/30 second, and the frame-count
        // and halfway assertions below rely on this.
        Application.targetFrameRate = 30;
        LuaScriptMgr.Init();
        LuaScriptMgr.Instance.Start();
    }

    // Hands a C# object to Lua as the global name.
    static void Give(string name, object value)
    {
        // The name is pasted into Lua source, so it must be a valid Lua identifier; the object
        // itself crosses through CallLuaFunction.
        GameWorld.Lua("function take(v) " + name + " = v end");
        LuaScriptMgr.Instance.CallLuaFunction("take", value);
    }

    static object LuaValue(string expression)
    {
        // Only the first value the Lua chunk returns is used.
        return GameWorld.Lua("return " + expression)[0];
    }

    // Runs frames until this many seconds have passed since the reset.
    static void RunTo(float seconds)
    {
        // The small slack stops float rounding in the summed frame times, such as 15 frames adding
        // up to just under 0.5, from costing an extra frame.
        while (Time.time < seconds - 1e-4f)
        {
            PlayerLoop.RunFrame();
        }
    }

    static T Add<T>(string name, out GameObject go) where T : Component
    {
        go = new GameObject(name);
        return go.AddComponent<T>();
    }

    [Fact]
    public void TweenValueFromLuaCallsItsFunctionOnceAtTheEnd()
    {
        StartLua();
        TweenValue tween = Add<TweenValue>("value", out GameObject go);
        List<float> values = new List<float>();
        // Every value the tween produces is also recorded on the C# side, so the run can be
        // checked frame by frame.
        tween.updateAction = v => values.Add(v);
        Give("go", go);
        GameWorld.Lua("calls = 0 TweenHelper.PlayTweenValueComponent(go, 2, 8, 0.5, function() calls = calls + 1 end)");

        RunTo(0.45f);
        Assert.Equal(0.0, LuaValue("calls"));
        RunTo(1f);
        Assert.Equal(1.0, LuaValue("calls"));
        // Sixteen values for a 0.5 second run at 30 frames a second, starting at from (2) and
        // ending exactly at to (8).
        Assert.Equal(2f, values[0]);
        Assert.Equal(8f, values[values.Count - 1]);
        Assert.Equal(16, values.Count);
    }

    [Fact]
    public void TweenRotationFromLuaTurnsTheObjectToTheEndAngle()
    {
        StartLua();
        Add<TweenRotation>("wheel", out GameObject go);
        Give("go", go);
        GameWorld.Lua("done = false TweenHelper.PlayTweenRotationComponent(go, 0, 90, 0.5, function() done = true end)");

        RunTo(0.3f);
        // At 0.3 of a 0.5 second run the factor is 0.6, so the angle is 0.6 × 90 = 54 degrees.
        Assert.Equal(54f, go.transform.localEulerAngles.z, 3);
        RunTo(0.5f);
        Assert.Equal(90f, go.transform.localEulerAngles.z, 3);
        Assert.Equal(true, LuaValue("done"));
    }

    [Fact]
    public void LuaUtilPlaysPositionAlphaAndScaleTweensOverTheirDuration()
    {
        StartLua();
        Add<TweenPosition>("mover", out GameObject go);
        go.AddComponent<Image>();
        go.AddComponent<TweenAlpha>();
        go.AddComponent<TweenScale>();
        Give("go", go);
        // The position arguments are x from and to, y from and to, then z from and to. No duration
        // is passed; the halfway point at 0.5 seconds and the end by 1 second show these calls
        // last one second.
        GameWorld.Lua("LuaUtil.PlayTweenPosition(go, 0, 10, 0, 20, 0, 0) LuaUtil.PlayTweenAlpha(go, 1, 0) LuaUtil.PlayTweenScale(go, 1, 3)");

        RunTo(0.5f);
        Assert.Equal(5f, go.transform.localPosition.x, 3);
        Assert.Equal(10f, go.transform.localPosition.y, 3);
        RunTo(1f);
        Assert.Equal(new Vector3(10f, 20f, 0f), go.transform.localPosition);
        Assert.Equal(0f, go.GetComponent<Image>().color.a);
        Assert.Equal(new Vector3(3f, 3f, 3f), go.transform.localScale);

        // X takes the fixed y first, then x from and to; Y the fixed x, then y from and to.
        GameWorld.Lua("LuaUtil.PlayTweenPositionX(go, 7, 0, 4)");
        RunTo(2f);
        Assert.Equal(new Vector3(4f, 7f, 0f), go.transform.localPosition);
        GameWorld.Lua("LuaUtil.PlayTweenPositionY(go, 3, 0, -2)");
        RunTo(3f);
        Assert.Equal(new Vector3(3f, -2f, 0f), go.transform.localPosition);
    }

    [Fact]
    public void DelayedTweenStartsLateAndEasedTweensEndExactlyAtTo()
    {
        GameWorld.Reset();
        Application.targetFrameRate = 30;
        TweenPosition late = Add<TweenPosition>("late", out GameObject go);
        late.from = new Vector3(1f, 0f, 0f);
        late.to = new Vector3(3f, 0f, 0f);
        // The delay holds x at from (1) until 0.5 seconds. The move then lasts 0.6 seconds, so at
        // 0.8 seconds the factor is 0.3 / 0.6 = 0.5, giving x = 2, and it ends at 3 by 1.1
        // seconds.
        late.delay = 0.5f;
        late.duration = 0.6f;
        late.ResetToBeginning();
        late.PlayForward();
        List<TweenAlpha> eased = new List<TweenAlpha>();
        // Every easing method is tried, and each must land on exactly 0.7 by the end, not merely
        // near it.
        foreach (Tweener.Method method in Enum.GetValues(typeof(Tweener.Method)))
        {
            // The TweenAlpha goes on the object that carries the Image, whose color alpha it
            // drives.
            TweenAlpha alpha = Add<Image>("image", out GameObject image).gameObject.AddComponent<TweenAlpha>();
            alpha.method = method;
            alpha.from = 0.1f;
            alpha.to = 0.7f;
            alpha.duration = 0.7f;
            alpha.PlayForward();
            eased.Add(alpha);
        }

        RunTo(0.5f);
        Assert.Equal(1f, go.transform.localPosition.x);
        RunTo(0.8f);
        Assert.Equal(2f, go.transform.localPosition.x, 3);
        RunTo(1.1f);
        Assert.Equal(3f, go.transform.localPosition.x);
        foreach (TweenAlpha alpha in eased)
        {
            Assert.Equal(0.7f, alpha.GetComponent<Image>().color.a);
        }
    }

    [Fact]
    public void ReversePlayGoesBackToFromAndResetRewinds()
    {
        GameWorld.Reset();
        Application.targetFrameRate = 30;
        TweenScale tween = Add<TweenScale>("scale", out GameObject go);
        int finished = 0;
        tween.onFinished.AddListener(() => finished++);
        tween.from = new Vector3(1f, 1f, 1f);
        tween.to = new Vector3(2f, 2f, 2f);
        tween.duration = 0.6f;
        tween.method = Tweener.Method.EaseInOut;
        tween.PlayForward();
        RunTo(0.3f);
        // EaseInOut passes through the midpoint at half time, so 0.3 of 0.6 seconds gives 1.5.
        Assert.Equal(1.5f, go.transform.localScale.x, 3);
        RunTo(0.6f);
        Assert.Equal(new Vector3(2f, 2f, 2f), go.transform.localScale);
        Assert.Equal(1, finished);

        // Playing backwards runs from to back to from over another 0.6 seconds, ending at 1.2
        // seconds and firing onFinished a second time.
        tween.Play(false);
        RunTo(1.2f);
        Assert.Equal(new Vector3(1f, 1f, 1f), go.transform.localScale);
        Assert.Equal(2, finished);

        // Reversed, the beginning is to; tweenFactor 0 and a forward play rewind to from.
        tween.ResetToBeginning();
        Assert.Equal(new Vector3(2f, 2f, 2f), go.transform.localScale);
        tween.tweenFactor = 0f;
        tween.Play(true);
        PlayerLoop.RunFrame();
        // One frame after the forward replay, the scale has only just left from (1).
        Assert.InRange(go.transform.localScale.x, 1f, 1.01f);
        // 1.8 is the 1.2 start plus the 0.6 second duration, and the finish fires a third time.
        RunTo(1.8f);
        Assert.Equal(3, finished);
    }

    [Fact]
    public void TweenHelperSetsTweensThatReplayTogetherAndPlaysAmount()
    {
        StartLua();
        GameObject panel = new GameObject("panel", typeof(RectTransform));
        panel.AddComponent<Image>();
        panel.AddComponent<TweenScale>();
        panel.AddComponent<TweenAlpha>();
        panel.AddComponent<TweenAnchoredPosY>();
        TweenPosition move = Add<TweenPosition>("move", out GameObject mover);
        Image bar = Add<Image>("bar", out GameObject barGo);
        barGo.AddComponent<TweenAmount>();
        Give("panel", panel);
        Give("mover", mover);
        Give("bar", barGo);
        // The Set calls take from, to, duration and delay, so the panel tweens wait 0.2 seconds
        // and end at 0.7. The mover goes from (1, 2) to (5, 6) over 0.5 seconds with no delay.
        GameWorld.Lua(@"TweenHelper.SetTweenScaleComponent(panel, 0.5, 2, 0.5, 0.2)
            TweenHelper.SetTweenAlphaComponent(panel, 0, 0.8, 0.5, 0.2)
            TweenHelper.SetTweenAnchoredPosYComponent(panel, -100, 40, 0.5, 0.2)
            TweenHelper.SetUITweenPositionComponent(mover, 1, 5, 2, 6, 0.5, 0)
            TweenHelper.ReplayTweenComponent(panel)
            TweenHelper.ReplayTweenComponent(mover)
            filled = false TweenHelper.PlayTweenAmountComponent(bar, 0, 0.6, 0.5, function() filled = true end)");

        // The replay applies from immediately, before any frame runs.
        Assert.Equal(0.5f, panel.transform.localScale.x);
        RunTo(0.2f);
        // At 0.2 seconds the delay has only just ended, so the anchored y is still at from.
        Assert.Equal(-100f, ((RectTransform)panel.transform).anchoredPosition.y);
        RunTo(0.7f);
        Assert.Equal(new Vector3(2f, 2f, 2f), panel.transform.localScale);
        Assert.Equal(0.8f, panel.GetComponent<Image>().color.a);
        Assert.Equal(40f, ((RectTransform)panel.transform).anchoredPosition.y);
        Assert.Equal(new Vector3(5f, 6f, 0f), mover.transform.localPosition);
        Assert.Equal(0.6f, bar.fillAmount);
        Assert.Equal(true, LuaValue("filled"));

        GameWorld.Lua("TweenHelper.PlayTweenScaleComponent(panel, 3, 1, 0.3)");
        // The play applies its from value of 3 at once, with no frame needed.
        Assert.Equal(3f, panel.transform.localScale.x);
        // 1.2 seconds is 0.5 seconds after the call, enough for the 0.3 second duration plus the
        // 0.2 second delay set earlier.
        RunTo(1.2f);
        Assert.Equal(1f, panel.transform.localScale.x);
    }

    [Fact]
    public void WrapsBeginTweensAndSetValuesFromLua()
    {
        StartLua();
        GameObject go = new GameObject("go");
        GameObject image = new GameObject("image");
        image.AddComponent<Image>().color = new Color(1f, 0f, 0f, 1f);
        GameObject group = new GameObject("group");
        TweenAnchoredPosY posY = new GameObject("posY").AddComponent<TweenAnchoredPosY>();
        Give("go", go);
        Give("image", image);
        Give("group", group);
        Give("posYGo", posY.gameObject);
        // Each Begin takes the object, a duration and the target; the quaternion is a 90 degree
        // turn about z. SetStartToCurrentValue copies value (30) into from, and
        // SetCurrentValueToEnd applies to (60) to the anchored y at once.
        GameWorld.Lua(@"local ns = garnoNor.UI posY = posYGo:GetComponent('TweenAnchoredPosY')
            ns.TweenPosition.Begin(go, 0.5, {x = 4, y = 0, z = 0})
            ns.TweenRotation.Begin(go, 0.5, {x = 0, y = 0, z = 0.70710678, w = 0.70710678})
            ns.TweenAlpha.Begin(image, 0.5, 0.25)
            fade = ns.TweenCanvasGroupAlpha.Begin(group, 0.5, 0)
            posY.value = 30 posY:SetStartToCurrentValue() posY.to = 60 posY:SetCurrentValueToEnd()");

        // The group had no CanvasGroup, yet it has one by the end, and the returned tween starts
        // from the current alpha of 1.
        Assert.Equal(1.0, LuaValue("fade.from"));
        Assert.Equal(30f, posY.from);
        Assert.Equal(60f, ((RectTransform)posY.transform).anchoredPosition.y);
        RunTo(0.5f);
        Assert.Equal(new Vector3(4f, 0f, 0f), go.transform.localPosition);
        Assert.Equal(90f, go.transform.localEulerAngles.z, 3);
        // Only alpha changes, so the red channels stay as set.
        Assert.Equal(new Color(1f, 0f, 0f, 0.25f), image.GetComponent<Image>().color);
        Assert.Equal(0f, group.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void TweenResetReplaysEveryChildTweenOnEnable()
    {
        GameWorld.Reset();
        Application.targetFrameRate = 30;
        GameObject root = new GameObject("root");
        // The root stays inactive while the child is wired, so TweenReset reacts when it is
        // enabled. The child keeps its default to, which ends at one.
        root.SetActive(false);
        root.AddComponent<TweenReset>();
        TweenScale pop = new GameObject("child").AddComponent<TweenScale>();
        pop.transform.SetParent(root.transform);
        pop.from = new Vector3(0f, 0f, 0f);
        pop.duration = 0.2f;

        root.SetActive(true);
        // Enabling the root replays the child at once, showing from before any frame runs.
        Assert.Equal(Vector3.zero, pop.transform.localScale);
        RunTo(0.2f);
        Assert.Equal(Vector3.one, pop.transform.localScale);
        root.SetActive(false);
        // Toggling the root off and on rewinds the child to from again.
        root.SetActive(true);
        Assert.Equal(Vector3.zero, pop.transform.localScale);
        RunTo(0.4f);
        Assert.Equal(Vector3.one, pop.transform.localScale);
    }

    [Fact]
    public void UILotterySpinsItsTweensOnClickAndRefusesASecondSpinMeanwhile()
    {
        GameWorld.Reset();
        Application.targetFrameRate = 30;
        GameObject root = new GameObject("lottery");
        // The root stays inactive so the lottery does not start until its button, slots and marker
        // are set.
        root.SetActive(false);
        UILottery lottery = root.AddComponent<UILottery>();
        TweenValue value = root.AddComponent<TweenValue>();
        lottery.button = root.AddComponent<Button>();
        TweenRotation wheel = new GameObject("imgRotateObj").AddComponent<TweenRotation>();
        wheel.transform.SetParent(root.transform);
        lottery.imgs = new Transform[8];
        for (int i = 0; i < 8; i++)
        {
            lottery.imgs[i] = new GameObject("slot" + i).transform;
            lottery.imgs[i].SetParent(wheel.transform);
        }
        lottery.selectObj = new GameObject("marker").transform;
        root.SetActive(true);

        // The first click picks a target in value.to. At 5 seconds the factor is about 0.5, so the
        // spin lasts about 10 seconds, and the click at 5 seconds leaves the target unchanged.
        lottery.button.OnPointerClick(null);
        float to = value.to;
        RunTo(5f);
        lottery.button.OnPointerClick(null);
        Assert.Equal(to, value.to);
        Assert.InRange(value.tweenFactor, 0.49f, 0.51f);
        RunTo(10.6f);
        // At the end, the marker is parented to slot to mod 8, and the wheel's rotation matches
        // its to angles. The absolute dot product is used because q and -q are the same rotation.
        Assert.Same(lottery.imgs[(int)to % 8], lottery.selectObj.parent);
        Assert.Equal(1f, Math.Abs(Quaternion.Dot(Quaternion.Euler(wheel.to), wheel.transform.localRotation)), 4);

        lottery.button.OnPointerClick(null);
        // The next spin starts from the slot index the last one reached.
        Assert.Equal((int)to % 8, value.from);
    }

    static TypewriterEffect Typewriter(string text)
    {
        StartLua();
        Text label = Add<Text>("label", out GameObject go);
        TypewriterEffect typewriter = go.AddComponent<TypewriterEffect>();
        label.text = text;
        Give("label", go);
        // The setup reveals 10 characters a second, waits an extra 0.5 seconds after a period and
        // 1 second after a new line, and counts finishes in the Lua global ended.
        GameWorld.Lua("tw = label:GetComponent('TypewriterEffect') ended = 0 tw.charsPerSecond = 10 tw.delayOnPeriod = 0.5 tw.delayOnNewLine = 1 " +
            "tw:SetOnFinishedCallback(function() ended = ended + 1 end)");
        return typewriter;
    }

    [Fact]
    public void TypewriterRevealsHelloWorldWithAPauseAfterThePeriodAndCallsBack()
    {
        TypewriterEffect typewriter = Typewriter("Hello. World");
        Text label = typewriter.GetComponent<Text>();

        // The characters appear at 0.1 second steps, so "Hel" shows by 0.35 and the period by 0.6.
        // The space follows at 0.6 + 0.5 + 0.1 = 1.2, then "World" at 1.3 through 1.7, when the
        // effect stops and calls back once.
        RunTo(0.35f);
        Assert.Equal("Hel", label.text);
        RunTo(1.15f);
        Assert.Equal("Hello.", label.text);
        Assert.Equal(true, LuaValue("tw.isActive"));
        RunTo(1.25f);
        Assert.Equal("Hello. ", label.text);
        RunTo(1.65f);
        Assert.Equal("Hello. Worl", label.text);
        Assert.Equal(0.0, LuaValue("ended"));
        RunTo(1.7f);
        Assert.Equal("Hello. World", label.text);
        Assert.Equal(false, LuaValue("tw.isActive"));
        Assert.Equal(1.0, LuaValue("ended"));
    }

    [Fact]
    public void TypewriterPausesOnNewLineRestartsOnResetAndFinishShowsAll()
    {
        TypewriterEffect typewriter = Typewriter("Hi\nyou");
        Text label = typewriter.GetComponent<Text>();
        // The new line shows at 0.3 seconds. The 1 second pause puts "y" at 0.3 + 1 + 0.1 = 1.4,
        // so it is absent at 1.35 and present at 1.45.
        RunTo(0.35f);
        Assert.Equal("Hi\n", label.text);
        RunTo(1.35f);
        Assert.Equal("Hi\n", label.text);
        RunTo(1.45f);
        Assert.Equal("Hi\ny", label.text);

        // Reset clears the label and restarts from the first character; about 0.25 seconds later,
        // "Hi" is showing.
        GameWorld.Lua("tw:Reset()");
        PlayerLoop.RunFrame();
        Assert.Equal("", label.text);
        RunTo(1.7f);
        Assert.Equal("Hi", label.text);

        label.text = "New text";
        // Reset picks up the new label text, and Finish shows it whole, stops the effect and calls
        // back. The interrupted first run never finished, so ended becomes 1.
        GameWorld.Lua("tw:Reset() tw:Finish()");
        Assert.Equal("New text", label.text);
        Assert.False(typewriter.isActive);
        Assert.Equal(1.0, LuaValue("ended"));
    }

    [Fact]
    public void HrefTextFromLuaCountsLinksShowsThemWithoutMarkupAndClickPassesTheFirst()
    {
        StartLua();
        GameObject go = new GameObject("href");
        go.AddComponent<HrefTextControl>();
        Give("hrefGo", go);
        // Links are kept in order, and GetHrefLink is zero-based, so index 1 gives the second link
        // as kind, first argument and label. A click with no event data passes the first link. The
        // shown text keeps only each label, colored, with rich text turned on.
        object[] got = GameWorld.Lua(@"href = hrefGo:GetComponent('HrefTextControl') href:SetHrefText('Go <href=warcraft:12>Xian</href> or <href=item:7>Sword</href>')
            href:SetOnClickHandle(function(kind, a, b) clicked = kind .. '|' .. a .. '|' .. b end)
            href:OnPointerClick(nil)
            local second = href:GetHrefLink(1)
            return href:GetHrefLinkNum(), second[1] .. '|' .. second[2] .. '|' .. second[3], clicked");

        Assert.Equal(2.0, got[0]);
        Assert.Equal("item|7|Sword", got[1]);
        Assert.Equal("warcraft|12|Xian", got[2]);
        Assert.Equal("Go <color=#53D454FF>Xian</color> or <color=#53D454FF>Sword</color>", go.GetComponent<Text>().text);
        Assert.True(go.GetComponent<Text>().supportRichText);
    }

    [Fact]
    public void HrefMarkupParsesLinksFirstThenCoordinates()
    {
        List<LinkData> links = new List<LinkData>();
        // Href tags are parsed first, and the link type is split off at its first colon, so
        // "scene:1:2" gives scene and "1:2". Number pairs then become pos links, including one
        // inside a link and one written with full-width brackets and comma, and each is rewritten
        // as "(x, y)" in the link color. A label that already has color markup is kept as it is.
        string shown = HrefTextTransform.Transform("<href=scene:1:2>76,131</href> near （5，6） <href=a:b><color=red>x</color></href>", links);

        Assert.Equal("<color=#53D454FF><color=#53D454FF>(76, 131)</color></color> near <color=#53D454FF>(5, 6)</color> <color=red>x</color>", shown);
        string[] expected = { "scene|1:2|76,131", "a|b|<color=red>x</color>", "pos|76|131", "pos|5|6" };
        Assert.Equal(expected, links.ConvertAll(l => l.linkType + "|" + l.linkArg1 + "|" + l.linkArg2).ToArray());
    }

    [Fact]
    public void LinkTextParsesItsTextAndClickPassesTheFirstLinksArguments()
    {
        StartLua();
        LinkText link = Add<LinkText>("link", out GameObject go);
        Give("linkGo", go);
        GameWorld.Lua("linkGo:GetComponent('LinkText'):Init(function(a, b) got = a .. '|' .. b end)");
        link.text = "Meet <href=hero:3>Li</href> at 10,20";
        // A click passes the first link's argument and label to the Lua callback, while the text
        // itself stays unchanged.
        link.OnPointerClick(null);

        Assert.Equal("3|Li", LuaValue("got"));
        Assert.Equal("Meet <href=hero:3>Li</href> at 10,20", link.text);
    }

    [Fact]
    public void DynamicTextTakesTheFontSizeOfTheLanguage()
    {
        GameWorld.Reset();
        GameObject go = new GameObject("label");
        // The object stays inactive until both sizes are set, so the size is applied when it is
        // enabled. The expected size follows whichever language is current, with 24 for Chinese
        // and 20 otherwise.
        go.SetActive(false);
        DynamicText dynamic = go.AddComponent<DynamicText>();
        dynamic.SizeOfEnglish = 20;
        dynamic.SizeOfChinese = 24;
        go.SetActive(true);

        int expected = GameLanguage.GetCurrentLanguage() == LanguageType.ELanguageChinese ? 24 : 20;
        Assert.Equal(expected, go.GetComponent<Text>().fontSize);
    }
}
