/// <summary>
/// Lua binding for garnoNor.UI.TweenRotation. It is shaped like the TweenPosition binding, but has
/// quaternionLerp in place of worldSpace and a Quaternion value.
/// </summary>
public class garnoNor_UI_TweenRotationWrap
{
	public static void Register(System.IntPtr L)
	{
		// Same eight method entries as the TweenPosition binding. Only Begin and the value types
		// it and the setters read differ.
		LuaMethod[] array = new LuaMethod[8];
		array[0] = new LuaMethod("Begin", Begin);
		array[1] = new LuaMethod("SetStartToCurrentValue", SetStartToCurrentValue);
		array[2] = new LuaMethod("SetEndToCurrentValue", SetEndToCurrentValue);
		array[3] = new LuaMethod("SetCurrentValueToStart", SetCurrentValueToStart);
		array[4] = new LuaMethod("SetCurrentValueToEnd", SetCurrentValueToEnd);
		array[5] = new LuaMethod("New", _CreatezwTech_UI_TweenRotation);
		array[6] = new LuaMethod("GetClassType", GetClassType);
		array[7] = new LuaMethod("__eq", Lua_Eq);
		LuaField[] array2 = new LuaField[5];
		array2[0] = new LuaField("from", get_from, set_from);
		array2[1] = new LuaField("to", get_to, set_to);
		// quaternionLerp fills the third field slot. cachedTransform again has a null setter,
		// making it read-only from Lua.
		array2[2] = new LuaField("quaternionLerp", get_quaternionLerp, set_quaternionLerp);
		array2[3] = new LuaField("cachedTransform", get_cachedTransform, null);
		array2[4] = new LuaField("value", get_value, set_value);
		// Registered with Tweener passed as the base type, matching TweenPosition. This must run
		// before scripts use the garnoNor.UI.TweenRotation table.
		LuaScriptMgr.RegisterLib(L, "garnoNor.UI.TweenRotation", typeof(garnoNor.UI.TweenRotation), array, array2, typeof(garnoNor.UI.Tweener));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreatezwTech_UI_TweenRotation(System.IntPtr L)
	{
		// Raises a Lua error and does not return, so TweenRotation instances reach Lua through
		// Begin rather than New.
		LuaInterface.LuaDLL.luaL_error(L, "garnoNor.UI.TweenRotation class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes classType, the System.Type of TweenRotation, as one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_from(System.IntPtr L)
	{
		// Slot 1 is the indexed object. A value of another C# type makes the cast throw instead of
		// reaching the null check.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)o;

		// A null instance is reported as an unknown member when slot 1 is a Lua table, and as
		// indexing nil otherwise.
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

		// Pushes from only after the null check, because luaL_error never returns to this point.
		LuaScriptMgr.Push(L, obj.from);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_to(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)o;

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

		LuaScriptMgr.Push(L, obj.to);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_quaternionLerp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name quaternionLerp");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index quaternionLerp on a nil value");
			}
		}

		// quaternionLerp is pushed as a boolean, matching the GetBoolean read in its setter.
		LuaScriptMgr.Push(L, obj.quaternionLerp);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cachedTransform(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)o;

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

		// cachedTransform is exposed for reading only.
		LuaScriptMgr.Push(L, obj.cachedTransform);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)o;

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

		// value is the member that set_value fills with a Quaternion, unlike from and to, which
		// take Vector3.
		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_from(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)o;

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

		// from is read with GetVector3 from slot 3, so scripts pass a Vector3 here even though
		// value takes a Quaternion.
		obj.from = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_to(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)o;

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

		// to is also read as a Vector3 from slot 3, after the object in slot 1.
		obj.to = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_quaternionLerp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name quaternionLerp");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index quaternionLerp on a nil value");
			}
		}

		// The boolean for quaternionLerp comes from slot 3 via GetBoolean.
		obj.quaternionLerp = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)o;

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

		// GetQuaternion reads slot 3, so assigning a Vector3 to value does not match the type read
		// here.
		obj.value = LuaScriptMgr.GetQuaternion(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Begin(System.IntPtr L)
	{
		// Unlike the TweenPosition binding there is a single overload, requiring exactly three
		// arguments. Begin(go, 0.25, rot) passes, while a fourth argument fails this check.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		// The target is read as a Quaternion, not the Vector3 used by from and to.
		UnityEngine.Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 3);
		garnoNor.UI.TweenRotation o = garnoNor.UI.TweenRotation.Begin(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		// Returns 1 for the tween pushed above, so Lua can keep a handle to adjust it.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetStartToCurrentValue(System.IntPtr L)
	{
		// Requires only the receiver, so scripts call it as tween:SetStartToCurrentValue().
		LuaScriptMgr.CheckArgsCount(L, 1);
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenRotation");
		obj.SetStartToCurrentValue();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetEndToCurrentValue(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Fetches the receiver from slot 1 as a TweenRotation and pushes nothing back.
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenRotation");
		obj.SetEndToCurrentValue();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCurrentValueToStart(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same single-argument pattern, calling SetCurrentValueToStart on the receiver.
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenRotation");
		obj.SetCurrentValueToStart();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCurrentValueToEnd(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same single-argument pattern, calling SetCurrentValueToEnd on the receiver.
		garnoNor.UI.TweenRotation obj = (garnoNor.UI.TweenRotation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "garnoNor.UI.TweenRotation");
		obj.SetCurrentValueToEnd();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity values become null through "as", so two of them compare equal in the check
		// below.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == makes a destroyed TweenRotation equal to null, and equal to any
		// other destroyed one.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Read by GetClassType and never reassigned in this class.
	/// </summary>
	static System.Type classType = typeof(garnoNor.UI.TweenRotation);
}
