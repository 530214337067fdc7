/*
 * Exposes HInfiniteScroll to Lua as a MonoBehaviour with two methods, Init and SetPageNo; each
 * reads the object from slot 1, converts the remaining slots and calls the method of the same
 * name, returning no values to Lua.
 */
using System;
using LuaInterface;

public class HInfiniteScrollWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("SetPageNo", SetPageNo),
		};
		LuaScriptMgr.RegisterLib(L, "HInfiniteScroll", typeof(HInfiniteScroll), regs, new LuaField[0], typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		HInfiniteScroll obj = (HInfiniteScroll)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HInfiniteScroll");
		// The cast drops any fraction of the Lua number, so 2.9 becomes 2 and -2.9 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 5);
		obj.Init(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetPageNo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HInfiniteScroll obj = (HInfiniteScroll)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HInfiniteScroll");
		// Same truncation as in Init: a page number of 3.7 arrives as 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetPageNo(arg0);
		return 0;
	}
}
