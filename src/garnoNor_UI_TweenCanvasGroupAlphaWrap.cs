/// <summary>
/// Lua binding for garnoNor.UI.TweenCanvasGroupAlpha. It has the same layout as the
/// TweenAnchoredPosY binding plus a static Begin, and it has no worldSpace or cachedTransform
/// fields.
/// </summary>
public class garnoNor_UI_TweenCanvasGroupAlphaWrap
{
    /// <summary>
    /// Follows the same scheme as the anchored-position binding. The method table has eight entries
    /// because it adds the static Begin, and only from, to and value are exposed, all three
    /// readable and writable.
    /// </summary>
    public static void Register(System.IntPtr L) {
		LuaMethod[] a = new LuaMethod[] {new LuaMethod("New", _CreatezwTech_UI_TweenCanvasGroupAlpha), new LuaMethod("GetClassType", GetClassType), new LuaMethod("__eq", Lua_Eq), new LuaMethod("Begin", Begin), new LuaMethod("SetStartToCurrentValue", SetStartToCurrentValue), new LuaMethod("SetEndToCurrentValue", SetEndToCurrentValue), new LuaMethod("SetCurrentValueToStart", SetCurrentValueToStart), new LuaMethod("SetCurrentValueToEnd", SetCurrentValueToEnd)};
		LuaField[] b = new LuaField[] {new LuaField("from", get_from, set_from), new LuaField("to", get_to, set_to), new LuaField("value", get_value, set_value)};
		LuaScriptMgr.RegisterLib(L, "garnoNor.UI.TweenCanvasGroupAlpha", typeof(garnoNor.UI.TweenCanvasGroupAlpha), a, b, typeof(garnoNor.UI.Tweener));
	}
	
	/// <summary>
	/// New raises a Lua error for this type as well. Among the entries registered here, Begin is
	/// the only static one that hands a tween back to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreatezwTech_UI_TweenCanvasGroupAlpha(System.IntPtr L) {
		{
			LuaInterface.LuaDLL.luaL_error(L, "garnoNor.UI.TweenCanvasGroupAlpha class does not have a constructor function");
			return 0;
		}	}
	
	/// <summary>
	/// Returns the System.Type stored in classType as a single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L) {
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}
	}
	
	/// <summary>
	/// Uses the same null handling as the other getters. A table in slot 1 gives the unknown member
	/// error, and any other value that is not a tween gives the nil-index error. Otherwise from is
	/// pushed as a number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_from(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenCanvasGroupAlpha o = (garnoNor.UI.TweenCanvasGroupAlpha)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name from");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}		
        }
		
		LuaScriptMgr.Push(L, o.from);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_to(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenCanvasGroupAlpha o = (garnoNor.UI.TweenCanvasGroupAlpha)obj;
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
	private static int get_value(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenCanvasGroupAlpha o = (garnoNor.UI.TweenCanvasGroupAlpha)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name value");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}		
        }
		
		// value is widened from float to double when pushed, so a stored 0.5 reads back as exactly
		// 0.5 in Lua.
		LuaScriptMgr.Push(L, o.value);
		return 1;
	}
	
	/// <summary>
	/// Setters take the new value from slot 3 and narrow the Lua double to float. A value like 0.5
	/// is kept exactly, while 0.3 becomes the nearest float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_from(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenCanvasGroupAlpha o = (garnoNor.UI.TweenCanvasGroupAlpha)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name from");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}		
        }
		
		o.from = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_to(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenCanvasGroupAlpha o = (garnoNor.UI.TweenCanvasGroupAlpha)obj;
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
	private static int set_value(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenCanvasGroupAlpha o = (garnoNor.UI.TweenCanvasGroupAlpha)obj;
		if (o == null) {
			LuaInterface.LuaTypes va = LuaInterface.LuaDLL.lua_type(L, 1);
			if (va == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name value");
			} else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}		
        }
		
		o.value = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
#region _luaWarp_
    /// <summary>
    /// Static entry with no self. It needs exactly three arguments: a GameObject in slot 1 and
    /// numbers in slots 2 and 3. The two numbers are narrowed to float and passed to
    /// TweenCanvasGroupAlpha.Begin in that same order.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Begin(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
        float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
        // The result is declared as TweenAlpha, not TweenCanvasGroupAlpha. It is pushed through
        // the UnityEngine.Object overload, so Lua receives it as a Unity object reference, with
        // one result returned.
        garnoNor.UI.TweenAlpha objs0 = garnoNor.UI.TweenCanvasGroupAlpha.Begin(arg0, arg1, arg2);
        LuaScriptMgr.Push(L, (UnityEngine.Object)objs0);
        return 1;
	}
	
	/// <summary>
	/// Instance wrappers accept only the tween in slot 1 and forward the call with no return
	/// values. Passing any extra argument makes CheckArgsCount fail before the tween is looked up.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetStartToCurrentValue(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        garnoNor.UI.TweenCanvasGroupAlpha obj = (garnoNor.UI.TweenCanvasGroupAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenCanvasGroupAlpha");
        obj.SetStartToCurrentValue();
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetEndToCurrentValue(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        garnoNor.UI.TweenCanvasGroupAlpha obj = (garnoNor.UI.TweenCanvasGroupAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenCanvasGroupAlpha");
        obj.SetEndToCurrentValue();
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCurrentValueToStart(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        garnoNor.UI.TweenCanvasGroupAlpha obj = (garnoNor.UI.TweenCanvasGroupAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenCanvasGroupAlpha");
        obj.SetCurrentValueToStart();
        return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCurrentValueToEnd(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        garnoNor.UI.TweenCanvasGroupAlpha obj = (garnoNor.UI.TweenCanvasGroupAlpha)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenCanvasGroupAlpha");
        obj.SetCurrentValueToEnd();
        return 0;
	}    
#endregion
	
	/// <summary>
	/// Non-Unity operands become null through the as cast before UnityEngine.Object's == runs. A
	/// live tween compared with such a value therefore gives false, and two such values give true.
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
	/// Initialized once by the static initializer and pushed by GetClassType.
	/// </summary>
	static System.Type classType = typeof(garnoNor.UI.TweenCanvasGroupAlpha);
}
