/*
 * Exposes the ScrollItemAutoDetecter component to Lua scripts through LuaInterface. Register
 * installs a library with a New entry that raises an error, a GetClassType entry, an equality
 * metamethod and a readable and writable OnVisibilityChanged field. The field accessors read the
 * component from Lua stack slot 1 and raise a Lua error when it is missing.
 */
using System;
using LuaInterface;

public class ScrollItemAutoDetecterWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("New", new LuaCSFunction(ScrollItemAutoDetecterWrap._CreateScrollItemAutoDetecter)),
			new LuaMethod("GetClassType", new LuaCSFunction(ScrollItemAutoDetecterWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(ScrollItemAutoDetecterWrap.Lua_Eq))
		};
		LuaField[] array2 = new LuaField[]
		{
			new LuaField("OnVisibilityChanged", new LuaCSFunction(ScrollItemAutoDetecterWrap.get_OnVisibilityChanged), new LuaCSFunction(ScrollItemAutoDetecterWrap.set_OnVisibilityChanged))
		};
		LuaScriptMgr.RegisterLib(L, "ScrollItemAutoDetecter", typeof(ScrollItemAutoDetecter), array, array2, typeof(UnityEngine.MonoBehaviour));
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateScrollItemAutoDetecter(IntPtr L)
	{
		// Lua scripts cannot construct this component; luaL_error raises a Lua error, so normal
		// flow never reaches the return.
		LuaDLL.luaL_error(L, "ScrollItemAutoDetecter class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, ScrollItemAutoDetecterWrap.classType);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnVisibilityChanged(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollItemAutoDetecter scrollItemAutoDetecter = (ScrollItemAutoDetecter)obj;
		if (scrollItemAutoDetecter == null)
		{
			// A table in slot 1 is reported as lacking this member, while any other non-component
			// value is reported as a nil receiver.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnVisibilityChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnVisibilityChanged on a nil value");
			}
		}
		LuaScriptMgr.Push(L, scrollItemAutoDetecter.OnVisibilityChanged);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnVisibilityChanged(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollItemAutoDetecter scrollItemAutoDetecter = (ScrollItemAutoDetecter)obj;
		if (scrollItemAutoDetecter == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnVisibilityChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnVisibilityChanged on a nil value");
			}
		}
		// Slot 3 holds the assigned value, following Lua's object, key, value order for field
		// assignment.
		scrollItemAutoDetecter.OnVisibilityChanged = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object @object = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object object2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The as casts turn non-Unity values into null, so two such values compare equal here.
		bool b = @object == object2;
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Cached type that GetClassType pushes to Lua.
	/// </summary>
	private static Type classType = typeof(ScrollItemAutoDetecter);
}
