/*
 * Bridges the ScrollRectHandler component to Lua. Register builds one table of callable methods
 * and one of property accessors and passes both to LuaScriptMgr.RegisterLib under the name
 * ScrollRectHandler, with MonoBehaviour as the base type. Each callback gets the Lua state, reads
 * its arguments from the Lua stack (slot 1 holds the target object), calls the matching component
 * member and returns how many values it pushed. Getters and setters share one guard that turns a
 * null target into a Lua error whose text depends on whether slot 1 was a table.
 */
using System;
using LuaInterface;

public class ScrollRectHandlerWrap
{
	/// <summary>
	/// Publishes the type to the given Lua state. The strings in both arrays are the keys Lua
	/// scripts use, so renaming an entry here changes the script-facing API.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Instance entries expect the object in slot 1. New and GetClassType are the type-level
		// entries, and __eq is the metamethod name Lua looks up for the == operator.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Init", Init),
			new LuaMethod("InitWithDarg", InitWithDarg),
			new LuaMethod("OnDrag", OnDrag),
			new LuaMethod("OnEndDrag", OnEndDrag),
			new LuaMethod("OnBeginDrag", OnBeginDrag),
			new LuaMethod("ScrollToValue", ScrollToValue),
			new LuaMethod("SetOnValueChangedCallback", SetOnValueChangedCallback),
			new LuaMethod("New", _CreateScrollRectHandler),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter. The five callback fields carry LuaFunction
		// values and the two threshold fields carry floats.
		LuaField[] fields = new LuaField[]{
			new LuaField("UpCallback", get_UpCallback, set_UpCallback),
			new LuaField("DownCallback", get_DownCallback, set_DownCallback),
			new LuaField("EndDragCallback", get_EndDragCallback, set_EndDragCallback),
			new LuaField("BeginDragCallback", get_BeginDragCallback, set_BeginDragCallback),
			new LuaField("OnDragCallback", get_OnDragCallback, set_OnDragCallback),
			new LuaField("UpThresholdPos", get_UpThresholdPos, set_UpThresholdPos),
			new LuaField("DownThresholdPos", get_DownThresholdPos, set_DownThresholdPos),
		};

		LuaScriptMgr.RegisterLib(L, "ScrollRectHandler", typeof(ScrollRectHandler), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Cached Type pushed by GetClassType, so every call hands Lua this one static reference.
	/// </summary>
	static Type classType = typeof(ScrollRectHandler);

	/// <summary>
	/// Bound to New. It always raises a Lua error, so a ScrollRectHandler cannot be created from
	/// Lua through this entry.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateScrollRectHandler(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ScrollRectHandler class does not have a constructor function");
		return 0;
	}
 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern shared by every property accessor below: slot 1 is the object being indexed,
	/// the member value is pushed, and 1 is returned as the result count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The direct cast throws InvalidCastException if slot 1 maps to a CLR object of another
		// type, so only a null result reaches the guard below.
		ScrollRectHandler obj = (ScrollRectHandler)o;

		// A null here means slot 1 was nil or not a bridged object. A Lua table is reported as an
		// unknown member and any other value as indexing nil; luaL_error raises the error in both
		// cases.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UpCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UpCallback on a nil value");
			}
		}
 
		LuaScriptMgr.Push(L, obj.UpCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DownCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DownCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DownCallback on a nil value");
			}
		}
 
		LuaScriptMgr.Push(L, obj.DownCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndDragCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndDragCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndDragCallback on a nil value");
			}
		}
 
		LuaScriptMgr.Push(L, obj.EndDragCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BeginDragCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BeginDragCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BeginDragCallback on a nil value");
			}
		}
 
		LuaScriptMgr.Push(L, obj.BeginDragCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDragCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnDragCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnDragCallback on a nil value");
			}
		}
 
		LuaScriptMgr.Push(L, obj.OnDragCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpThresholdPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UpThresholdPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UpThresholdPos on a nil value");
			}
		}
 
		LuaScriptMgr.Push(L, obj.UpThresholdPos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DownThresholdPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DownThresholdPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DownThresholdPos on a nil value");
			}
		}
 
		LuaScriptMgr.Push(L, obj.DownThresholdPos);
		return 1;
	}

	/// <summary>
	/// Setter pattern: slot 1 is the object and slot 3 holds the assigned value, matching the
	/// table, key, value order of a Lua __newindex call. Nothing is pushed, so 0 is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UpCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UpCallback on a nil value");
			}
		}

		// GetLuaFunction wraps the value in slot 3 as a LuaFunction, and the assignment replaces
		// any callback stored earlier.
		obj.UpCallback = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DownCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DownCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DownCallback on a nil value");
			}
		}

		obj.DownCallback = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EndDragCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndDragCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndDragCallback on a nil value");
			}
		}

		obj.EndDragCallback = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BeginDragCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BeginDragCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BeginDragCallback on a nil value");
			}
		}

		obj.BeginDragCallback = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDragCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnDragCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnDragCallback on a nil value");
			}
		}

		obj.OnDragCallback = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpThresholdPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UpThresholdPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UpThresholdPos on a nil value");
			}
		}

		// Lua numbers are doubles, so the cast narrows the value. For example, 0.1 is stored as
		// the nearest float, about 0.100000001.
		obj.UpThresholdPos = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DownThresholdPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectHandler obj = (ScrollRectHandler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
 
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DownThresholdPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DownThresholdPos on a nil value");
			}
		}

		obj.DownThresholdPos = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Forwards obj:Init(fn) from Lua. CheckArgsCount(2) counts the object itself plus the one
	/// function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must be the component, so these methods expect colon syntax. A dot call such as
		// ScrollRectHandler.Init(fn) supplies only one slot and fails the count check above.
		ScrollRectHandler obj = (ScrollRectHandler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectHandler");
		LuaFunction o = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.Init(o);
		return 0;
	}

	/// <summary>
	/// Works like Init but with three stack slots: the object, then two functions handed to
	/// InitWithDarg in slot order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitWithDarg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ScrollRectHandler obj = (ScrollRectHandler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectHandler");
		LuaFunction o = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.InitWithDarg(o, arg0);
		return 0;
	}

	/// <summary>
	/// Together with OnEndDrag and OnBeginDrag, this lets Lua feed a PointerEventData into the
	/// component's drag handling. Slot 2 is fetched through GetNetObject with PointerEventData as
	/// the expected type and then cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScrollRectHandler obj = (ScrollRectHandler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectHandler");
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		obj.OnDrag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEndDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScrollRectHandler obj = (ScrollRectHandler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectHandler");
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		obj.OnEndDrag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBeginDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScrollRectHandler obj = (ScrollRectHandler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectHandler");
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		obj.OnBeginDrag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScrollToValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScrollRectHandler obj = (ScrollRectHandler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectHandler");
		// The Lua number is narrowed to float, as in the threshold setters, before ScrollToValue
		// receives it.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.ScrollToValue(arg0);
		return 0;
	}

	/// <summary>
	/// Passes a Lua function through to the component. When the function is invoked is decided by
	/// SetOnValueChangedCallback itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnValueChangedCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScrollRectHandler obj = (ScrollRectHandler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectHandler");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.SetOnValueChangedCallback(arg0);
		return 0;
	}

    /// <summary>
    /// Equality for the __eq metamethod. Both operands are converted to UnityEngine.Object with as,
    /// so any value that is not one becomes null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Uses UnityEngine.Object's overloaded ==, which also treats a destroyed object as equal
        // to null. Two values that are not Unity objects both become null and compare true.
        bool o = arg0 == arg1;
        // The boolean is the single result, hence the return of 1.
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
