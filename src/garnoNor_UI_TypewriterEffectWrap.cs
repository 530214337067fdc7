/*
 * Exposes TypewriterEffect to Lua through LuaInterface. Register builds the method and field
 * tables and registers them under garnoNor.UI.TypewriterEffect, with MonoBehaviour as the base
 * type. Field callbacks take the object at stack index 1, and setters read the new value from
 * index 3. Method callbacks first check the argument count, then resolve self as a Unity object of
 * the expected type.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua bindings for garnoNor.UI.TypewriterEffect. Each callback reads its arguments from the Lua
/// stack at L and returns how many values it pushed.
/// </summary>
public class garnoNor_UI_TypewriterEffectWrap
{
	public static void Register(IntPtr L)
	{
		// The names Lua sees are mapped to the callbacks below; __eq routes Lua's == to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetOnFinishedCallback", SetOnFinishedCallback),
			new LuaMethod("Reset", Reset),
			new LuaMethod("Finish", Finish),
			new LuaMethod("New", _CreatezwTech_UI_TypewriterEffect),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field name is paired with its getter and setter; isActive is given no setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("charsPerSecond", get_charsPerSecond, set_charsPerSecond),
			new LuaField("delayOnPeriod", get_delayOnPeriod, set_delayOnPeriod),
			new LuaField("delayOnNewLine", get_delayOnNewLine, set_delayOnNewLine),
			new LuaField("isActive", get_isActive, null),
		};

		LuaScriptMgr.RegisterLib(L, "garnoNor.UI.TypewriterEffect", typeof(garnoNor.UI.TypewriterEffect), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatezwTech_UI_TypewriterEffect(IntPtr L)
	{
		// Calling New from Lua always raises an error instead of creating an object.
		LuaDLL.luaL_error(L, "garnoNor.UI.TypewriterEffect class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type held in classType.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_charsPerSecond(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// An object of another type throws InvalidCastException at this cast.
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)o;

		// When the object is null, index 1 being a table is reported as an unknown member, and
		// anything else as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name charsPerSecond");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index charsPerSecond on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.charsPerSecond);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_delayOnPeriod(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name delayOnPeriod");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index delayOnPeriod on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.delayOnPeriod);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_delayOnNewLine(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name delayOnNewLine");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index delayOnNewLine on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.delayOnNewLine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isActive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isActive on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isActive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_charsPerSecond(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name charsPerSecond");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index charsPerSecond on a nil value");
			}
		}

		// The Lua number is truncated to Int32, so 12.9 becomes 12.
		obj.charsPerSecond = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_delayOnPeriod(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name delayOnPeriod");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index delayOnPeriod on a nil value");
			}
		}

		// The Lua number is narrowed to a float.
		obj.delayOnPeriod = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_delayOnNewLine(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name delayOnNewLine");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index delayOnNewLine on a nil value");
			}
		}

		obj.delayOnNewLine = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnFinishedCallback(IntPtr L)
	{
		// Expects self plus the Lua function.
		LuaScriptMgr.CheckArgsCount(L, 2);
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TypewriterEffect");
		// The Lua function is handed over as a LuaFunction, to be stored as the finish callback.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.SetOnFinishedCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		// Only self is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TypewriterEffect");
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Finish(IntPtr L)
	{
		// Only self is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TypewriterEffect obj = (garnoNor.UI.TypewriterEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TypewriterEffect");
		obj.Finish();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn non-Unity values into null, so two of them compare equal.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object equality, so a destroyed object equals null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returned to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(garnoNor.UI.TypewriterEffect);
}
