/*
 * Exposes HorizontalDragHandler to Lua as a MonoBehaviour, with one method, Init, which takes the
 * object at slot 1 and a Lua function at slot 2 and forwards the function.
 */
using System;
using LuaInterface;

public class HorizontalDragHandlerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
		};
		LuaScriptMgr.RegisterLib(L, "HorizontalDragHandler", typeof(HorizontalDragHandler), regs, new LuaField[0], typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HorizontalDragHandler obj = (HorizontalDragHandler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HorizontalDragHandler");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.Init(arg0);
		return 0;
	}
}
