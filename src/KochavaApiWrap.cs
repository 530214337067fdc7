/*
 * Exposes the static logging calls of KochavaApi to Lua scripts. Register must run against a Lua
 * state before scripts can reach them; it installs seven callbacks under the library name
 * KochavaApi, with no fields. Each callback reads its arguments from the Lua stack by position,
 * forwards them to the matching static method, and returns how many values it pushed back to Lua.
 */
using System;
using LuaInterface;

public class KochavaApiWrap
{
	/// <summary>
	/// Cached once per process and handed to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(global::KochavaApi);

	public static void Register(IntPtr L)
	{
		LuaMethod luaMethod = new LuaMethod("LogSDKLogin", LogSDKLogin);
		LuaMethod luaMethod2 = new LuaMethod("LogGameLogin", LogGameLogin);
		LuaMethod luaMethod3 = new LuaMethod("LogCreateRole", LogCreateRole);
		LuaMethod luaMethod4 = new LuaMethod("LogTutorialComplete", LogTutorialComplete);
		LuaMethod luaMethod5 = new LuaMethod("LogPurchaseComplete", LogPurchaseComplete);
		LuaMethod luaMethod6 = new LuaMethod("New", _CreateKochavaApi);
		LuaMethod luaMethod7 = new LuaMethod("GetClassType", GetClassType);
		LuaScriptMgr.RegisterLib(L, "KochavaApi", typeof(global::KochavaApi), new LuaMethod[7]
		{
			luaMethod,
			luaMethod2,
			luaMethod3,
			luaMethod4,
			luaMethod5,
			luaMethod6,
			luaMethod7
		}, new LuaField[0], typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateKochavaApi(IntPtr L)
	{
		int result;
		// New accepts only an empty call; any argument raises a Lua error instead of constructing
		// an object.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			global::KochavaApi o = new global::KochavaApi();
			// Pushes the new instance and reports one return value to Lua.
			LuaScriptMgr.PushObject(L, o);
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: KochavaApi.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LogSDKLogin(IntPtr L)
	{
		// The argument count must be exactly zero; the call pushes nothing, so it returns 0.
		LuaScriptMgr.CheckArgsCount(L, 0);
		global::KochavaApi.LogSDKLogin();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LogGameLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		global::KochavaApi.LogGameLogin();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LogCreateRole(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		global::KochavaApi.LogCreateRole();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LogTutorialComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		global::KochavaApi.LogTutorialComplete();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LogPurchaseComplete(IntPtr L)
	{
		// Needs exactly three arguments: strings at stack slots 1 and 2 and a number at slot 3, so
		// a Lua call with ("a", "b", 4.99) forwards 4.99 as a double.
		LuaScriptMgr.CheckArgsCount(L, 3);
		string luaString = LuaScriptMgr.GetLuaString(L, 1);
		string luaString2 = LuaScriptMgr.GetLuaString(L, 2);
		double number = LuaScriptMgr.GetNumber(L, 3);
		global::KochavaApi.LogPurchaseComplete(luaString, luaString2, number);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// One value is pushed, so the callback returns 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
