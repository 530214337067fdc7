/*
 * Exposes SdkHelper's static login, token, uid and payment calls to Lua under the name SdkHelper,
 * with object as the base type and no fields. Because these calls are static, arguments start at
 * slot 1 with no object in front, and each entry first checks its exact argument count.
 */
using System;
using LuaInterface;

public class SdkHelperWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
            new LuaMethod("sdkLogin", sdkLogin),
            new LuaMethod("GetAccesToken", GetAccesToken),
            new LuaMethod("GetUid", GetUid),
            new LuaMethod("Pay", Pay),
            new LuaMethod("New", _CreateSdkHelper),
            new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]{
		};

		LuaScriptMgr.RegisterLib(L, "SdkHelper", typeof(SdkHelper), regs, fields, typeof(object));
	}

	static Type classType = typeof(SdkHelper);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSdkHelper(IntPtr L)
	{
		// Zero slots means a plain SdkHelper.New() call. Any argument raises a Lua error, and the
		// final return 0 reports no results.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SdkHelper obj = new SdkHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SdkHelper.New");
		}

		return 0;
	}
 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int sdkLogin(IntPtr L)
	{
		// A colon call such as SdkHelper:sdkLogin() puts the receiver in slot 1 and fails this
		// zero-argument check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		SdkHelper.sdkLogin();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAccesToken(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = SdkHelper.GetAccesToken();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = SdkHelper.GetUid();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		// The three strings are read from slots 1 to 3 in the order SdkHelper.Pay takes them.
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		SdkHelper.Pay(arg0, arg1, arg2);
		return 0;
	}
}
