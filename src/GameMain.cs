/*
 * Boots and drives the game. On Start, SetUp prepares the coroutine host, starts the Lua runtime
 * (or restarts it), loads the asset mapping and Booter.lua, and then requests the bundle manifest.
 * Only the manifest callback runs GameApp.Start and sets canUpdate, which enables the per-frame
 * network and Lua update. Update pumps bundle and sprite loading every frame, and UpdatePerSecond
 * feeds the deferred unloader. The static fields outlive any single instance of this component, so
 * a second SetUp restarts Lua instead of repeating the one-time setup.
 */
using System;
using UnityEngine;
using LuaInterface;

public class GameMain : MonoBehaviour
{
    static LuaFunction updateFunc = null;
    static LuaFunction onApplicationPause = null;
    static LuaFunction onApplicationQuit = null;

	/// <summary>
	/// Init game and manager.
	/// </summary>
	void SetUp()
	{
        // Must run before any LoadAsset, because the loaders start their coroutines on this host.
        AsyncLoader.Init();
        DynamicImage.SetOnStartHandle(true);

        if (!inited)
        {
            Singleton<Bugly>.Instance.Init();

            // Never sleep.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            LuaScriptMgr.Init();
            LuaScriptMgr.Instance.Start();
            GameLanguage.Init();
            inited = true;
        }
        else 
        {
            LuaScriptMgr.Instance.Destroy();
            LuaScriptMgr.Init();
            LuaScriptMgr.Instance.Start();
        }

        // Keeps the Lua update from running after a restart until GameApp.Start has run again.
        canUpdate = false;

        Application.targetFrameRate = 45;
        AssetBundleLoader.SetAssetLoadPriority(1);
        // The mapping must be filled before the manifest request, which looks up
        // "assetbundlemanifest" here.
        Asset2BundleMappingMgr.Init();

        GameSprite.Init();

        ResourceMgr.LoadLuaFile("Lua/Booter.lua");
        updateFunc = LuaScriptMgr.Instance.GetLuaFunction("GameApp.Update");
        onApplicationPause = LuaScriptMgr.Instance.GetLuaFunction("GameApp.OnApplicationPause");

        OnAssetLoaded function = delegate(UnityEngine.Object asset) {
            LuaScriptMgr.Instance.CallLuaFunction("GameApp.Start");
            canUpdate = true;
        };
        // Lua starts only after the manifest loads, so bundle dependency lookups return real data
        // from the start.
        AssetBundleDepency.LoadAssetBundleManifestAsync(function);
    }

    static bool inited = false;
    static bool canUpdate = false;
    
	void Start()
	{
		SetUp();

        // First call after 2 seconds, then one call every second.
        InvokeRepeating("UpdatePerSecond", 2f, 1f);
    }

    void CallLuaUpdateFunc()
    {
        int oldTop = updateFunc.BeginPCall();
        IntPtr luaState = updateFunc.GetLuaState();
        // Pushes the single argument, the current seconds since the epoch, which matches the
        // argument count of 1 passed to PCall.
        LuaScriptMgr.Push(luaState, GameTime.CurrentSecondsSinceEpoch());
        updateFunc.PCall(oldTop, 1);
        updateFunc.EndPCall(oldTop);
    }

    void Update()
    {
        if (canUpdate)
        {
            NetConnMgr.OnUpdate();
            CallLuaUpdateFunc();
        }
        // Runs every frame, whether or not canUpdate is set.
        LuaScriptMgr.Instance.Update();

        AssetBundleLoader.StartLoadBundle();
        SingleSpriteLoader.StartLoadSprite();
    }

    void UpdatePerSecond()
    {
        AssetBundleUnloader.StartUnload();
    }

    void OnApplicationQuit()
    {
		onApplicationQuit = LuaScriptMgr.Instance.GetLuaFunction("GameApp.OnApplicationQuit");
		onApplicationQuit.Call();

        NetConnMgr.StartLogout();
        DynamicImage.SetOnStartHandle(false);
        LuaScriptMgr.Instance.Destroy();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // The handler is called only if SetUp obtained one.
        if (onApplicationPause != null)
        {
            onApplicationPause.Call(pauseStatus);
        }
    }
}
