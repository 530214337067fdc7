/// <summary>
/// Lua binding for garnoNor.UI.TweenPosition. Every callback takes the Lua state and returns how
/// many results it pushed onto the Lua stack.
/// </summary>
public class garnoNor_UI_TweenPositionWrap
{
	public static void Register(System.IntPtr L)
	{
		// Eight methods are exposed on the Lua table. Adding a binding means growing this array
		// and filling the new index in step; otherwise the extra slot is left null.
		LuaMethod[] array = new LuaMethod[8];
		array[0] = new LuaMethod("Begin", Begin);
		array[1] = new LuaMethod("SetStartToCurrentValue", SetStartToCurrentValue);
		array[2] = new LuaMethod("SetEndToCurrentValue", SetEndToCurrentValue);
		array[3] = new LuaMethod("SetCurrentValueToStart", SetCurrentValueToStart);
		array[4] = new LuaMethod("SetCurrentValueToEnd", SetCurrentValueToEnd);
		// "New" is bound to a callback that only raises a Lua error, so Lua scripts cannot
		// construct a TweenPosition. They get instances from Begin instead, which pushes the tween
		// it returns.
		array[5] = new LuaMethod("New", _CreatezwTech_UI_TweenPosition);
		array[6] = new LuaMethod("GetClassType", GetClassType);
		array[7] = new LuaMethod("__eq", Lua_Eq);
		// Each field pairs a getter callback with a setter callback. cachedTransform is given null
		// as its setter, so Lua can read it but has no way to assign it.
		LuaField[] array2 = new LuaField[5];
		array2[0] = new LuaField("from", get_from, set_from);
		array2[1] = new LuaField("to", get_to, set_to);
		array2[2] = new LuaField("worldSpace", get_worldSpace, set_worldSpace);
		array2[3] = new LuaField("cachedTransform", get_cachedTransform, null);
		array2[4] = new LuaField("value", get_value, set_value);
		// Both arrays are registered under the dotted Lua name, with TweenPosition as the bound
		// type and Tweener passed as the base type. This must run on the Lua state before any
		// script touches the table.
		LuaScriptMgr.RegisterLib(L, "garnoNor.UI.TweenPosition", typeof(garnoNor.UI.TweenPosition), array, array2, typeof(garnoNor.UI.Tweener));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreatezwTech_UI_TweenPosition(System.IntPtr L)
	{
		// luaL_error raises a Lua error and does not return to this callback, so the return below
		// is never reached. The script sees the message as an error from calling New.
		LuaInterface.LuaDLL.luaL_error(L, "garnoNor.UI.TweenPosition class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the static classType field, the System.Type of TweenPosition, as the single
		// result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_from(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed, and GetLuaObject maps it to its C# instance. The
		// cast lets null through but throws InvalidCastException if the instance is of some other
		// type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)o;

		// A null instance is reported in one of two ways, chosen by the Lua type of slot 1: a Lua
		// table gets the unknown-member message, and anything else, such as nil, gets the
		// nil-index message.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name from");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}
		}

		// Reached only with a non-null obj, because luaL_error above does not return. The Vector3
		// is pushed as one result.
		LuaScriptMgr.Push(L, obj.from);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_to(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name to");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index to on a nil value");
			}
		}

		// Same pattern as get_from, pushing the to endpoint as one Vector3 result.
		LuaScriptMgr.Push(L, obj.to);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_worldSpace(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name worldSpace");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index worldSpace on a nil value");
			}
		}

		// worldSpace is pushed as a Lua boolean; set_worldSpace reads it back with GetBoolean.
		LuaScriptMgr.Push(L, obj.worldSpace);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cachedTransform(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name cachedTransform");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index cachedTransform on a nil value");
			}
		}

		// This getter is the only access Lua has to cachedTransform, since registration gives the
		// field no setter.
		LuaScriptMgr.Push(L, obj.cachedTransform);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}
		}

		// value is pushed as a Vector3, the same type that set_value reads from slot 3.
		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_from(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name from");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}
		}

		// A setter gets the object in slot 1 and reads the new value from slot 3, skipping slot 2.
		// GetVector3 converts the Lua value, and the function returns 0 because it pushes nothing.
		obj.from = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_to(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name to");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index to on a nil value");
			}
		}

		// Writes the to endpoint from slot 3, using the same conversion as from.
		obj.to = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_worldSpace(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name worldSpace");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index worldSpace on a nil value");
			}
		}

		// worldSpace takes its boolean from slot 3 through GetBoolean.
		obj.worldSpace = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}
		}

		// The Vector3 from slot 3 is assigned to the component's value member.
		obj.value = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Begin(System.IntPtr L)
	{
		// Begin is overloaded on the argument count. Three arguments (GameObject, duration,
		// Vector3) call the three-parameter Begin, and four add a boolean. For example, Begin(go,
		// 0.5, pos) gives a count of 3 and takes the first branch.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// The Lua number is narrowed to float by the cast, so a duration such as 0.5 arrives
			// as 0.5f.
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
			garnoNor.UI.TweenPosition o = garnoNor.UI.TweenPosition.Begin(arg0, arg1, arg2);
			// The tween that Begin returns is pushed back as the single result, so Lua can keep it
			// and later adjust from, to or value.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
			garnoNor.UI.TweenPosition o = garnoNor.UI.TweenPosition.Begin(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other count, such as 2 or 5, raises an error naming the method, and nothing is
			// pushed.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: garnoNor.UI.TweenPosition.Begin");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetStartToCurrentValue(System.IntPtr L)
	{
		// Only the receiver is accepted, so Lua must call this with colon syntax, as in
		// tween:SetStartToCurrentValue(). Any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The receiver is fetched from slot 1 as a Unity object and cast to TweenPosition before
		// the call.
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenPosition");
		obj.SetStartToCurrentValue();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetEndToCurrentValue(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenPosition");
		// Same shape as SetStartToCurrentValue: one receiver, no results pushed.
		obj.SetEndToCurrentValue();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCurrentValueToStart(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenPosition");
		// Calls the component's SetCurrentValueToStart on the receiver and returns no Lua results.
		obj.SetCurrentValueToStart();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCurrentValueToEnd(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TweenPosition obj = (garnoNor.UI.TweenPosition)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenPosition");
		// Calls SetCurrentValueToEnd on the receiver; like the other three, it accepts exactly one
		// argument.
		obj.SetCurrentValueToEnd();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		// Both sides are converted with "as", so any value that is not a UnityEngine.Object
		// becomes null rather than throwing.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's overloaded == is used, so a destroyed object compares equal to
		// null. Two values that both fail the "as" conversion also compare equal, since null ==
		// null gives true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The only state in this class. It is read by GetClassType and never reassigned here.
	/// </summary>
	static System.Type classType = typeof(garnoNor.UI.TweenPosition);
}
