/*
 * Exposes GameCacheHelper's static cache operations to Lua as a library named "GameCacheHelper",
 * registered with MonoBehaviour as its base type. Each cache entry is a callback that requires
 * exactly one argument, reads it as a LuaTable from stack index 1 and passes it to the matching
 * static method, pushing nothing back. Scripts cannot create instances, because New always raises
 * an error. An __eq metamethod lets Lua compare two wrapped values using UnityEngine.Object
 * equality rather than plain reference identity.
 */
using System;
using LuaInterface;
using UnityEngine;

public class GameCacheHelperWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetAppBundleCache", SetAppBundleCache),
			new LuaMethod("ResetSceneBundleCache", ResetSceneBundleCache),
			new LuaMethod("ResetSceneAssetCache", ResetSceneAssetCache),
			new LuaMethod("SetAppSpriteCache", SetAppSpriteCache),
			new LuaMethod("ResetSpriteSceneCache", ResetSpriteSceneCache),
			new LuaMethod("SetAppSoundCache", SetAppSoundCache),
			new LuaMethod("ResetSceneSoundCache", ResetSceneSoundCache),
			new LuaMethod("New", _CreateGameCacheHelper),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// The fields array is empty, so the table registers only the methods listed in regs.
		LuaScriptMgr.RegisterLib(L, "GameCacheHelper", typeof(GameCacheHelper), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGameCacheHelper(IntPtr L)
	{
		// New raises a Lua error unconditionally, so Lua scripts have no way to construct this
		// type.
		LuaDLL.luaL_error(L, "GameCacheHelper class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAppBundleCache(IntPtr L)
	{
		// The argument count is checked before the table is read, so calling it with zero or two
		// arguments fails without reaching GameCacheHelper.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		GameCacheHelper.SetAppBundleCache(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetSceneBundleCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		GameCacheHelper.ResetSceneBundleCache(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetSceneAssetCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		GameCacheHelper.ResetSceneAssetCache(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAppSpriteCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		GameCacheHelper.SetAppSpriteCache(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetSpriteSceneCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		GameCacheHelper.ResetSpriteSceneCache(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAppSoundCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		GameCacheHelper.SetAppSoundCache(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetSceneSoundCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		GameCacheHelper.ResetSceneSoundCache(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null, so two such
		// values compare as equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == operator is used here, so a destroyed object also compares equal
		// to null.
		bool o = obj1 == obj2;
		// The comparison result is pushed as a Lua boolean, and the callback returns 1 for that
		// single value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static Type classType = typeof(GameCacheHelper);
}
