/*
 * Exposes HFlipDragHandler to Lua as a MonoBehaviour, with one method, Init, which forwards two
 * Lua functions to the object.
 */
using System;
using LuaInterface;

public class HFlipDragHandlerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
		};
		LuaScriptMgr.RegisterLib(L, "HFlipDragHandler", typeof(HFlipDragHandler), regs, new LuaField[0], typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Three values: the object at slot 1 and the two functions at slots 2 and 3; Init returns
		// nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		HFlipDragHandler obj = (HFlipDragHandler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HFlipDragHandler");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.Init(arg0, arg1);
		return 0;
	}
}
