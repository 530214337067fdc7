// Stand-in for the UnityEngine wraps that uLua generates (GameObjectWrap, ComponentWrap,
// CameraWrap): only the members Lua needs to reach the components, transforms and camera that the
// game's wraps take. A component pushed to Lua keeps its own registered type's table (or the
// nearest base's), so its wrap's methods work on it.
using System;
using LuaInterface;
using UnityEngine;

public class GameObjectWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetComponent", GetComponent),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("transform", get_transform, null),
		};
		LuaScriptMgr.RegisterLib(L, "UnityEngine.GameObject", typeof(GameObject), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_transform(IntPtr L)
	{
		GameObject obj = (GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObject");
		LuaScriptMgr.Push(L, obj.transform);
		return 1;
	}

	// GetComponent(typeName): the first component whose type has that name (or full name).
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject obj = (GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaScriptMgr.Push(L, obj.GetComponent(arg0));
		return 1;
	}
}

public class ComponentWrap
{
	public static void Register(IntPtr L)
	{
		LuaField[] fields = new LuaField[]
		{
			new LuaField("gameObject", get_gameObject, null),
		};
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Component", typeof(Component), new LuaMethod[0], fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_gameObject(IntPtr L)
	{
		Component obj = (Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Component");
		LuaScriptMgr.Push(L, obj.gameObject);
		return 1;
	}
}

public class CameraWrap
{
	public static void Register(IntPtr L)
	{
		LuaField[] fields = new LuaField[]
		{
			new LuaField("main", get_main, null),
		};
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Camera", typeof(Camera), new LuaMethod[0], fields, typeof(Behaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_main(IntPtr L)
	{
		LuaScriptMgr.Push(L, Camera.main);
		return 1;
	}
}
