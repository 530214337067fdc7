/*
 * Tests the native bridges from the Lua side. StartLua gives a fresh Lua state; StartSdk also adds
 * a GameObject named SdkHandler, the name that send commands address, and a LoginPanel table that
 * counts logins. Outgoing calls show up as log lines such as currentActivity.Name(args) or through
 * Player.IosInternal.LastCall, and answers come back through Send as 'send object method argument'
 * commands.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The device, sign-in, payment and analytics bridges as Lua calls them, on the device and SDK
// stand-ins; the SDKs' answers arrive as `send` messages, as UnitySendMessage delivers them.
public class BridgeTests
{
    static void StartLua()
    {
        GameWorld.Reset();
        LuaScriptMgr.Init();
        LuaScriptMgr.Instance.Start();
    }

    static void Send(string command)
    {
        // Execute reports whether the player accepted the command; its console output is
        // discarded.
        Assert.True(Player.PlayerInput.Execute("send " + command, TextWriter.Null));
    }

    [Fact]
    public void DeviceAnswersFromTheSettingsAndScreen()
    {
        StartLua();
        object[] got = GameWorld.Lua("return Device.GetImei(), Device.GetDeviceScreenPixel(), Device.GetIP(), Device.GetNetworkType()");
        // Expected: the IMEI and IP from StandInSettings, the screen size as width*height, and
        // WIFI as network type.
        Assert.Equal(new object[] { StandInSettings.device["getImei"], Screen.width + "*" + Screen.height, StandInSettings.ipAddress, "WIFI" }, got);
    }

    [Fact]
    public void DeviceQueryMissingOrNullIsEmpty()
    {
        StartLua();
        // StandInSettings is static and shared with later tests, so the original dictionary goes
        // back in finally even when the assertion fails.
        Dictionary<string, string> saved = StandInSettings.device;
        StandInSettings.device = new Dictionary<string, string> { { "getImei", null } };
        try
        {
            // A key holding null (getImei) and a key absent from the dictionary (for GetSerial)
            // both come back as an empty string.
            Assert.Equal(new object[] { "", "" }, GameWorld.Lua("return Device.GetImei(), Device.GetSerial()"));
        }
        finally
        {
            StandInSettings.device = saved;
        }
    }

    static void StartSdk()
    {
        StartLua();
        new GameObject("SdkHandler", typeof(SdkHandler), typeof(androidEventHandle));
        GameWorld.Lua("LoginPanel = { logins = 0, OnSdkLoginSuccess = function() LoginPanel.logins = LoginPanel.logins + 1; LoginPanel.uid = SdkHelper.GetUid() end }");
    }

    [Fact]
    public void SdkLoginAnswerStoresUidAndTokenAndPayIsOnlyRequested()
    {
        StartSdk();
        GameWorld.Lua("SdkHelper.sdkLogin()");
        Assert.True(GameWorld.Logged("currentActivity.HeroSDKLogin()"));
        Send("SdkHandler onLoginSuccess {\"data\":{\"uid\":\"u42\",\"token\":\"t42\"}}");
        // Lua numbers come back as double, hence 1.0 for the single login; both uid reads and the
        // token show the answer's values.
        Assert.Equal(new object[] { 1.0, "u42", "u42", "t42" }, GameWorld.Lua("return LoginPanel.logins, LoginPanel.uid, SdkHelper.GetUid(), SdkHelper.GetAccesToken()"));

        // Only lines logged after this count are compared: the pay request logs exactly one line,
        // and 0.2 s of frames add nothing more.
        int before = GameWorld.Logs.Count;
        GameWorld.Lua("SdkHelper.Pay('g7', 'r9', '{\"price\":4.99}')");
        GameWorld.RunUntil(() => false, 0.2);
        Assert.Equal(new[] { "currentActivity.HeroSDKPay(g7, r9, {\"price\":4.99})" }, GameWorld.Logs.Skip(before));
    }

    [Fact]
    public void LoginAnswerWithoutTokenNeverReachesLua()
    {
        StartSdk();
        Send("SdkHandler onLoginSuccess {\"data\":{\"uid\":\"u1\",\"token\":\"t1\"}}");
        // The second answer has a uid but no token: a KeyNotFoundException is logged and Lua keeps
        // the first uid and token with one login counted.
        Send("SdkHandler onLoginSuccess {\"data\":{\"uid\":\"u2\"}}");
        Assert.Equal(new object[] { 1.0, "u1", "t1" }, GameWorld.Lua("return LoginPanel.logins, LoginPanel.uid, SdkHelper.GetAccesToken()"));
        Assert.Contains(GameWorld.Logs, line => line.Contains("KeyNotFoundException"));
    }

    [Fact]
    public void FacebookAndKochavaEventsReachTheActivityInOrder()
    {
        StartLua();
        GameWorld.Lua("FacebookLog.LogCompletePurchase('u1', 'g2', 4.99) KochavaApi.LogPurchaseComplete('g2', 'r3', 0.99) KochavaApi.LogCreateRole()");
        Assert.True(GameWorld.Logged("currentActivity.facebookLogPurchase(u1, g2, 4.99)"));
        Assert.True(GameWorld.Logged("currentActivity.kochavaLogPurchase(g2, r3, 0.99)"));
        Assert.True(GameWorld.Logged("currentActivity.kochavaLogCreateRole()"));
    }

    [Fact]
    public void SdkHandlerMessagesReachLua()
    {
        StartLua();
        new GameObject("SdkHandler", typeof(SdkHandler));
        // Three messages yield four entries in calls; the expected string fixes the order in which
        // the Lua functions ran.
        GameWorld.Lua("calls = '' LoginPanel = { callSdkLogin = function() calls = calls .. 'login ' end, SwitchAccount = function() calls = calls .. 'switch ' end } ReportMgr = { Exit = function() calls = calls .. 'exit ' end }");
        Send("SdkHandler CallLuaLogin");
        Send("SdkHandler SwitchAccount t2");
        Send("SdkHandler ReportExit t2");
        Assert.Equal("login switch exit exit ", GameWorld.Lua("return calls")[0]);
        // Handling these messages also logs a kochavaLogSDKLogin call on the activity.
        Assert.True(GameWorld.Logged("currentActivity.kochavaLogSDKLogin()"));
    }

    [Fact]
    public void IosHelperReachesTheNativeStandInAndIosEventsReachLua()
    {
        StartLua();
        StandInSettings.iosWXInstalled = true;
        Player.IosInternal.Use();
        GameWorld.Lua("iosHelper.LoginTourist()");
        Assert.Equal("_zw_ios_tourist_login()", Player.IosInternal.LastCall());
        GameWorld.Lua("iosHelper.PayWX('600', 'g1', 'Gold', '', 'http://pay')");
        // LastCall gives the most recent native call with its arguments joined by ', '; the empty
        // argument leaves nothing between two commas.
        Assert.Equal("_zw_ios_pay_wx(600, g1, Gold, , http://pay)", Player.IosInternal.LastCall());
        Assert.Equal(true, GameWorld.Lua("return iosHelper.IsWXInstalled()")[0]);
        StandInSettings.iosWXInstalled = false;
        Player.IosInternal.Use();
        Assert.Equal(false, GameWorld.Lua("return iosHelper.IsWXInstalled()")[0]);

        // iOSEventHandle receives iOSOnLoginFail and hands the error text to
        // LoginPanel.OnSdkLoginFail.
        new GameObject("iOSEventHandle", typeof(iOSEventHandle));
        GameWorld.Lua("LoginPanel = { OnSdkLoginFail = function(e) LoginPanel.error = e end }");
        Send("iOSEventHandle iOSOnLoginFail E42");
        Assert.Equal("E42", GameWorld.Lua("return LoginPanel.error")[0]);
    }
}
