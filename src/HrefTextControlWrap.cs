/*
 * Binds the HrefTextControl component to Lua under the name "HrefTextControl", with MonoBehaviour
 * as its registered base and no exposed fields. Each method callback checks the argument count,
 * resolves stack slot 1 as the Unity object acting as self, reads the remaining arguments, and
 * forwards them to the instance method. Any result is then pushed, and the return value tells Lua
 * how many results were left on the stack.
 */
using System;
using LuaInterface;

public class HrefTextControlWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetOnClickHandle", SetOnClickHandle),
			new LuaMethod("SetHrefText", SetHrefText),
			new LuaMethod("OnPointerClick", OnPointerClick),
			new LuaMethod("GetHrefLinkNum", GetHrefLinkNum),
			new LuaMethod("GetHrefLink", GetHrefLink),
			new LuaMethod("New", _CreateHrefTextControl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		// An empty field array means Lua reaches this type only through the methods listed above.
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "HrefTextControl", typeof(HrefTextControl), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateHrefTextControl(IntPtr L)
	{
		// Calling New from Lua raises a Lua error, so no instance is created through this binding.
		LuaDLL.luaL_error(L, "HrefTextControl class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetOnClickHandle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HrefTextControl obj = (HrefTextControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HrefTextControl");
		// The Lua function in slot 2 is handed to the component as is.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.SetOnClickHandle(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHrefText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HrefTextControl obj = (HrefTextControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HrefTextControl");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetHrefText(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPointerClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HrefTextControl obj = (HrefTextControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HrefTextControl");
		// Slot 2 is read and cast as a PointerEventData.
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		obj.OnPointerClick(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHrefLinkNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HrefTextControl obj = (HrefTextControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HrefTextControl");
		int o = obj.GetHrefLinkNum();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHrefLink(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HrefTextControl obj = (HrefTextControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HrefTextControl");
		// The Lua number is cast to int, so an index of 2.7 arrives as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string[] o = obj.GetHrefLink(arg0);
		// The string array is pushed as one Lua value, which is why the callback returns 1.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast gives null for non-Unity values. UnityEngine.Object equality also treats a
		// destroyed object as equal to null, so comparing a destroyed control with nil returns
		// true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushed by GetClassType so Lua can obtain the System.Type of the bound class.
	/// </summary>
	static Type classType = typeof(HrefTextControl);
}
