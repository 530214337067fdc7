/*
 * Exposes LinkText to Lua with UnityEngine.UI.Text as its base, and one method, Init, which
 * forwards the Lua function at slot 2 to the object.
 */
using System;
using LuaInterface;

public class LinkTextWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
		};
		LuaScriptMgr.RegisterLib(L, "LinkText", typeof(LinkText), regs, new LuaField[0], typeof(UnityEngine.UI.Text));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LinkText obj = (LinkText)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LinkText");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.Init(arg0);
		return 0;
	}
}
