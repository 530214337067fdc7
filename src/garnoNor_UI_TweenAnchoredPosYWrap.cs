/// <summary>
/// Lua binding for garnoNor.UI.TweenAnchoredPosY. Each callback reads its arguments from the Lua
/// stack and returns how many results it pushed.
/// </summary>
public class garnoNor_UI_TweenAnchoredPosYWrap
{
    public static void Register(System.IntPtr L) {
		LuaMethod[] a = new LuaMethod[] {new LuaMethod("New", _CreatezwTech_UI_TweenAnchoredPosY), new LuaMethod("GetClassType", GetClassType), new LuaMethod("__eq", Lua_Eq), new LuaMethod("SetStartToCurrentValue", SetStartToCurrentValue), new LuaMethod("SetEndToCurrentValue", SetEndToCurrentValue), new LuaMethod("SetCurrentValueToStart", SetCurrentValueToStart), new LuaMethod("SetCurrentValueToEnd", SetCurrentValueToEnd)};
		LuaField[] b = new LuaField[] {new LuaField("from", get_from, set_from), new LuaField("to", get_to, set_to), new LuaField("worldSpace", get_worldSpace, set_worldSpace), new LuaField("cachedTransform", get_cachedTransform, null), new LuaField("value", get_value, set_value)};
		LuaScriptMgr.RegisterLib(L, "garnoNor.UI.TweenAnchoredPosY", typeof(garnoNor.UI.TweenAnchoredPosY), a, b, typeof(garnoNor.UI.Tweener));
	}
	
	/// <summary>
	/// Bound as New, but it only raises a Lua error, so Lua code cannot create this tween.
	/// luaL_error does not return normally, so the return 0 after it exists only because the
	/// callback must produce an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreatezwTech_UI_TweenAnchoredPosY(System.IntPtr L) {
		{
			LuaInterface.LuaDLL.luaL_error(L, "garnoNor.UI.TweenAnchoredPosY class does not have a constructor function");
			return 0;
		}	}
	
	/// <summary>
	/// Pushes the static classType field as one result, so Lua receives the System.Type of
	/// TweenAnchoredPosY.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L) {
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}
	}
	
	/// <summary>
	/// Every property callback here follows the same pattern: slot 1 holds the object. When it does
	/// not resolve to a tween, the error text depends on the Lua type of slot 1. A table means a
	/// plain table was indexed with a member this binding does not supply, and it is reported as an
	/// unknown member name. Any other type, such as nil, is reported as indexing a nil value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_from(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAnchoredPosY o = (garnoNor.UI.TweenAnchoredPosY)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name from");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}		
        }
		
		// from is a float and reaches Lua as a number, giving one result.
		LuaScriptMgr.Push(L, o.from);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_to(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAnchoredPosY o = (garnoNor.UI.TweenAnchoredPosY)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name to");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index to on a nil value");
			}		
        }
		
		LuaScriptMgr.Push(L, o.to);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_worldSpace(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAnchoredPosY o = (garnoNor.UI.TweenAnchoredPosY)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name worldSpace");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index worldSpace on a nil value");
			}		
        }
		
		// worldSpace is a bool and reaches Lua as a boolean rather than a number.
		LuaScriptMgr.Push(L, o.worldSpace);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_cachedTransform(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAnchoredPosY o = (garnoNor.UI.TweenAnchoredPosY)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name cachedTransform");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index cachedTransform on a nil value");
			}		
        }
		
		// The cast to UnityEngine.Object picks the Push overload for Unity objects, so Lua gets
		// the transform as an object reference. There is no matching setter for this field.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o.cachedTransform);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_value(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAnchoredPosY o = (garnoNor.UI.TweenAnchoredPosY)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name value");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}		
        }
		
		LuaScriptMgr.Push(L, o.value);
		return 1;
	}
	
	/// <summary>
	/// Setters repeat the getters' null check and then read the new value from slot 3. Slot 2 goes
	/// unread, which fits the object, key, value order of a Lua field assignment. Nothing is pushed
	/// back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_from(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAnchoredPosY o = (garnoNor.UI.TweenAnchoredPosY)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name from");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}		
        }
		
		// Lua numbers arrive as double and are narrowed to float here, so assigning 0.1 stores the
		// nearest float, about 0.100000001, and reading it back does not give exactly 0.1.
		o.from = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_to(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAnchoredPosY o = (garnoNor.UI.TweenAnchoredPosY)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name to");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index to on a nil value");
			}		
        }
		
		o.to = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_worldSpace(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAnchoredPosY o = (garnoNor.UI.TweenAnchoredPosY)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name worldSpace");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index worldSpace on a nil value");
			}		
        }
		
		// GetBoolean turns slot 3 into the bool that is written to worldSpace.
		o.worldSpace = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_value(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenAnchoredPosY o = (garnoNor.UI.TweenAnchoredPosY)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name value");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}		
        }
		
		// value is narrowed from double to float the same way as from and to.
		o.value = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
#region _luaWarp_
    /// <summary>
    /// Each instance wrapper accepts exactly one argument, the tween itself, as in a colon call
    /// such as tween:SetStartToCurrentValue(). An extra argument, or a dot call with no self, fails
    /// CheckArgsCount. The object is fetched with GetUnityObjectSelf using the type name, the call
    /// is forwarded, and nothing is pushed back.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetStartToCurrentValue(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        garnoNor.UI.TweenAnchoredPosY obj = (garnoNor.UI.TweenAnchoredPosY)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenAnchoredPosY");
        obj.SetStartToCurrentValue();
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetEndToCurrentValue(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        garnoNor.UI.TweenAnchoredPosY obj = (garnoNor.UI.TweenAnchoredPosY)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenAnchoredPosY");
        obj.SetEndToCurrentValue();
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCurrentValueToStart(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        garnoNor.UI.TweenAnchoredPosY obj = (garnoNor.UI.TweenAnchoredPosY)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenAnchoredPosY");
        obj.SetCurrentValueToStart();
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCurrentValueToEnd(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        garnoNor.UI.TweenAnchoredPosY obj = (garnoNor.UI.TweenAnchoredPosY)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenAnchoredPosY");
        obj.SetCurrentValueToEnd();
        return 0;
	}    
#endregion
	
	/// <summary>
	/// Backs the __eq metamethod. Both operands are converted with an as cast to
	/// UnityEngine.Object, so any value that is not a Unity object becomes null first. The
	/// comparison then uses UnityEngine.Object's overloaded ==, which also treats a destroyed
	/// object as equal to null. Two operands that are both non-Unity values therefore compare true.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Set by the static initializer before first use, and read only by GetClassType.
	/// </summary>
	static System.Type classType = typeof(garnoNor.UI.TweenAnchoredPosY);
}
