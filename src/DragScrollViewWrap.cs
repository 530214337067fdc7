/*
 * Exposes DragScrollView to Lua under that name, with EventTrigger as its base, and one method,
 * Init, which takes the object and four Lua functions off the stack and hands the functions to the
 * object's own Init.
 */
using System;
using LuaInterface;

public class DragScrollViewWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
		};
		LuaScriptMgr.RegisterLib(L, "DragScrollView", typeof(DragScrollView), regs, new LuaField[0], typeof(UnityEngine.EventSystems.EventTrigger));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Five values: the object at slot 1, the four functions at slots 2 to 5; returning 0 gives
		// Lua no results.
		LuaScriptMgr.CheckArgsCount(L, 5);
		DragScrollView obj = (DragScrollView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DragScrollView");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 5);
		obj.Init(arg0, arg1, arg2, arg3);
		return 0;
	}
}
