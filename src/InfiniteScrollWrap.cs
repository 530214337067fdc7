/// <summary>
/// Exposes the InfiniteScroll component to Lua. Register collects the method and property callbacks
/// into arrays and passes them, with MonoBehaviour as the base type, to LuaScriptMgr.RegisterLib.
/// Each callback reads its arguments from the Lua stack L by position, with the InfiniteScroll
/// instance at index 1. It then calls the matching member on that instance and returns how many
/// values it pushed back. The property accessors share a null check that picks an error message by
/// whether index 1 is a table. The only shared state is the static classType, and creating
/// instances from Lua is refused.
/// </summary>
public class InfiniteScrollWrap {
	public static void Register(System.IntPtr L) {
		// Each entry pairs the Lua-visible name with its callback; "New" is bound to a callback
		// that only raises an error.
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("Init", Init),
			new LuaMethod("Refresh", Refresh),
			new LuaMethod("Jump", Jump),
			new LuaMethod("Fini", Fini),
			new LuaMethod("Update", Update),
			new LuaMethod("New", _CreateInfiniteScroll),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter, so all three properties can be both read and
		// written from Lua.
		LuaField[] fields = new LuaField[] {
			new LuaField("cellSize", get_cellSize, set_cellSize),
			new LuaField("spacing", get_spacing, set_spacing),
			new LuaField("rowLayout", get_rowLayout, set_rowLayout),
		};

		LuaScriptMgr.RegisterLib(L, "InfiniteScroll", typeof(InfiniteScroll), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateInfiniteScroll(System.IntPtr L) {
		// Instances cannot be built from Lua; scripts must obtain an existing component instead.
		LuaInterface.LuaDLL.luaL_error(L, "InfiniteScroll class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		// Pushes the static classType, which is typeof(InfiniteScroll), so Lua can get the
		// reflected type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cellSize(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InfiniteScroll v = (InfiniteScroll)o;

		// A null v means index 1 did not resolve to an InfiniteScroll; the message then depends on
		// whether Lua passed a table or some other value.
		if (v == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name cellSize");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index cellSize on a nil value");
			}
		}

		// Returns 1 because exactly one value, the property's current value, is left on the stack.
		LuaScriptMgr.Push(L, v.cellSize);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_spacing(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InfiniteScroll v = (InfiniteScroll)o;

		if (v == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name spacing");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index spacing on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.spacing);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_rowLayout(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InfiniteScroll v = (InfiniteScroll)o;

		if (v == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name rowLayout");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index rowLayout on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.rowLayout);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_cellSize(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InfiniteScroll v = (InfiniteScroll)o;

		if (v == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name cellSize");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index cellSize on a nil value");
			}
		}

		// The value to assign is read from index 3, after the object at 1 and the key at 2; it is
		// narrowed from the Lua number to float.
		v.cellSize = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_spacing(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InfiniteScroll v = (InfiniteScroll)o;

		if (v == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name spacing");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index spacing on a nil value");
			}
		}

		v.spacing = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_rowLayout(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InfiniteScroll v = (InfiniteScroll)o;

		if (v == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name rowLayout");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index rowLayout on a nil value");
			}
		}

		// Reads index 3 as a boolean, the same slot the numeric setters use.
		v.rowLayout = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L) {
		// Four slots are required: the object plus three arguments.
		LuaScriptMgr.CheckArgsCount(L, 4);
		InfiniteScroll obj = (InfiniteScroll)LuaScriptMgr.GetUnityObjectSelf(L, 1, "InfiniteScroll");
		// The Lua number is cast to int, which truncates toward zero, so 2.9 becomes 2 and -1.5
		// becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The Lua function is passed through to InfiniteScroll.Init as its third argument.
		LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		obj.Init(arg0, arg1, arg2);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Refresh(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		InfiniteScroll obj = (InfiniteScroll)LuaScriptMgr.GetUnityObjectSelf(L, 1, "InfiniteScroll");
		// Same truncation as Init, so Refresh(3.7) calls Refresh(3).
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.Refresh(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Jump(System.IntPtr L) {
		// Three slots: the object plus two integer arguments, both truncated like the others.
		LuaScriptMgr.CheckArgsCount(L, 3);
		InfiniteScroll obj = (InfiniteScroll)LuaScriptMgr.GetUnityObjectSelf(L, 1, "InfiniteScroll");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.Jump(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Fini(System.IntPtr L) {
		// Only the object itself is expected; any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		InfiniteScroll obj = (InfiniteScroll)LuaScriptMgr.GetUnityObjectSelf(L, 1, "InfiniteScroll");
		obj.Fini();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L) {
		// Lets Lua trigger the component's Update call directly, besides any per-frame call Unity
		// makes.
		LuaScriptMgr.CheckArgsCount(L, 1);
		InfiniteScroll obj = (InfiniteScroll)LuaScriptMgr.GetUnityObjectSelf(L, 1, "InfiniteScroll");
		obj.Update();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-cast yields null for anything that is not a UnityEngine.Object. Two such values
		// therefore compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded ==, which also reports a destroyed object as equal
		// to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Cached once and returned by GetClassType on every call.
	/// </summary>
	static System.Type classType = typeof(InfiniteScroll);
}
