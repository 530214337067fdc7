/*
 * Exposes the static FacebookLog calls to Lua as a library table named "FacebookLog". Each entry
 * is a callback that checks the Lua argument count, reads arguments from the Lua stack, calls the
 * matching C# method and returns the number of values it pushed. Register must run on a Lua state
 * before scripts can use the table.
 */
using System;
using LuaInterface;
using UnityEngine;

public class FacebookLogWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LogCompleteLogin", LogCompleteLogin),
			new LuaMethod("LogCompleteRegistration", LogCompleteRegistration),
			new LuaMethod("LogCompleteTutorial", LogCompleteTutorial),
			new LuaMethod("LogCompletePurchase", LogCompletePurchase),
			new LuaMethod("New", _CreateFacebookLog),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FacebookLog", typeof(FacebookLog), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFacebookLog(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts only an empty argument list; any argument at all raises a Lua error instead
		// of creating an object.
		if (count == 0)
		{
			FacebookLog obj = new FacebookLog();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FacebookLog.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogCompleteLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		FacebookLog.LogCompleteLogin();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogCompleteRegistration(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		FacebookLog.LogCompleteRegistration();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogCompleteTutorial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		FacebookLog.LogCompleteTutorial();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogCompletePurchase(IntPtr L)
	{
		// Exactly three stack values are required, read in order as string, string, number; for
		// example FacebookLog.LogCompletePurchase("a", "b", 4.99) gives arg2 = 4.99.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.Double arg2 = LuaScriptMgr.GetNumber(L, 3);
		FacebookLog.LogCompletePurchase(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Returned to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(FacebookLog);
}
