/*
 * Exposes the TweenAlpha component to Lua: Register builds a table of named method callbacks and a
 * table of accessors for the from, to and value fields, then passes both to
 * LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack at L and converts
 * them to C# values. It then calls the component and pushes any result, returning the count of
 * values pushed. Field accessors take the target object from stack slot 1 and raise a Lua error
 * when it resolves to null. Lua cannot create an instance with New; Begin is the shown call that
 * returns one.
 */
using LuaInterface;

/// <summary>
/// Registered as "garnoNor.UI.TweenAlpha" with Tweener as its base, so Lua lookups that miss here
/// fall through to the Tweener wrapper.
/// </summary>
public class garnoNor_UI_TweenAlphaWrap
{
	private static System.Type classType = typeof(garnoNor.UI.TweenAlpha);

	/// <summary>
	/// Each delegate is built once into a static field, so every Register call hands Lua the same
	/// delegate instances.
	/// </summary>
	static LuaInterface.LuaCSFunction _fn_Begin = new LuaInterface.LuaCSFunction(Begin);
	static LuaInterface.LuaCSFunction _fn_SetStartToCurrentValue = new LuaInterface.LuaCSFunction(SetStartToCurrentValue);
	static LuaInterface.LuaCSFunction _fn_SetEndToCurrentValue = new LuaInterface.LuaCSFunction(SetEndToCurrentValue);
	static LuaInterface.LuaCSFunction _fn_SetCurrentValueToStart = new LuaInterface.LuaCSFunction(SetCurrentValueToStart);
	static LuaInterface.LuaCSFunction _fn_SetCurrentValueToEnd = new LuaInterface.LuaCSFunction(SetCurrentValueToEnd);
	static LuaInterface.LuaCSFunction _fn_Lua_Eq = new LuaInterface.LuaCSFunction(Lua_Eq);

	public static void Register(System.IntPtr L)
	{
		// Lua calls such as TweenAlpha.Begin(go, a, b) or tween:SetStartToCurrentValue() dispatch
		// to the paired callback, and the __eq entry answers Lua's == operator.
		LuaMethod[] methods = new LuaMethod[]
		{
					new LuaMethod("Begin", _fn_Begin),
					new LuaMethod("SetStartToCurrentValue", _fn_SetStartToCurrentValue),
					new LuaMethod("SetEndToCurrentValue", _fn_SetEndToCurrentValue),
					new LuaMethod("SetCurrentValueToStart", _fn_SetCurrentValueToStart),
					new LuaMethod("SetCurrentValueToEnd", _fn_SetCurrentValueToEnd),
					new LuaMethod("New", _CreatezwTech_UI_TweenAlpha),
					new LuaMethod("GetClassType", GetClassType),
					new LuaMethod("__eq", _fn_Lua_Eq),
		};

		// A getter is called with the object in slot 1; a setter gets the object in slot 1 and the
		// new value in slot 3.
		LuaField[] fields = new LuaField[]
		{
					new LuaField("from", get_from, set_from),
					new LuaField("to", get_to, set_to),
					new LuaField("value", get_value, set_value),
		};

		LuaScriptMgr.RegisterLib(L, "garnoNor.UI.TweenAlpha", typeof(garnoNor.UI.TweenAlpha), methods, fields, typeof(garnoNor.UI.Tweener));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreatezwTech_UI_TweenAlpha(System.IntPtr L)
	{
		// luaL_error raises a Lua error, so a Lua call to New always fails with this message and
		// yields no object.
		LuaDLL.luaL_error(L, "garnoNor.UI.TweenAlpha class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_from(System.IntPtr L)
	{
		// GetLuaObject returns the C# object behind slot 1, which the cast narrows to TweenAlpha.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)o;

		// The message depends on the Lua type of slot 1: a plain Lua table means the name is not a
		// member, and anything else is reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name from");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}
		}

		// Reached only with a non-null object, because luaL_error raises a Lua error instead of
		// returning.
		LuaScriptMgr.Push(L, obj.from);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_to(System.IntPtr L)
	{
		// Same lookup and two-way error choice as get_from, for the to field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name to");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index to on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.to);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_from(System.IntPtr L)
	{
		// Setters repeat the getters' null check and messages before writing.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name from");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}
		}

		// An assignment passes the object, the key and the value, so t.from = 0.5 arrives as (t,
		// "from", 0.5) and slot 3 yields 0.5, narrowed from double to float.
		obj.from = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_to(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name to");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index to on a nil value");
			}
		}

		obj.to = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}
		}

		obj.value = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Begin(System.IntPtr L)
	{
		// Begin is static, so slot 1 holds a GameObject rather than a tween, and exactly three
		// arguments are required.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		// The two numbers go in slot order, each narrowed to float; the tween Begin returns is the
		// single result.
		garnoNor.UI.TweenAlpha o = garnoNor.UI.TweenAlpha.Begin(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetStartToCurrentValue(System.IntPtr L)
	{
		// Instance call with the tween as its only argument, as in tween:SetStartToCurrentValue().
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenAlpha");
		obj.SetStartToCurrentValue();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetEndToCurrentValue(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenAlpha");
		obj.SetEndToCurrentValue();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCurrentValueToStart(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenAlpha");
		obj.SetCurrentValueToStart();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCurrentValueToEnd(System.IntPtr L)
	{
		// Same one-argument self call as the other Set methods above.
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TweenAlpha obj = (garnoNor.UI.TweenAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenAlpha");
		obj.SetCurrentValueToEnd();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		// Lua's a == b on these objects arrives here with the operands in slots 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for any value that is not a UnityEngine.Object, so two such
		// operands compare as equal.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's == operator also treats a destroyed object as equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
