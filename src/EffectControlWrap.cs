/*
 * Exposes EffectControl components to Lua: Register installs a library of callbacks, and each
 * callback reads its arguments from the Lua stack L, calls into the component, pushes any result
 * and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class EffectControlWrap
{
	public static void Register(IntPtr L)
	{
		// Five entries, including __eq so that Lua's == operator on two wrapped components runs
		// Lua_Eq.
		LuaMethod[] reg = new LuaMethod[5]
		{
			new LuaMethod("Pause", (LuaCSFunction) Pause),
			new LuaMethod("Resume", (LuaCSFunction) Resume),
			new LuaMethod("New", (LuaCSFunction) _CreateEffectControl),
			new LuaMethod("GetClassType", (LuaCSFunction) GetClassType),
			new LuaMethod("__eq", (LuaCSFunction) Lua_Eq)
		};
		LuaField[] fields = new LuaField[0];
		// Registers with no fields and with MonoBehaviour as the base type.
		LuaScriptMgr.RegisterLib(L, "EffectControl", typeof(EffectControl), reg, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateEffectControl(IntPtr L)
	{
		// Raises a Lua error, so scripts cannot build the component with New.
		LuaDLL.luaL_error(L, "EffectControl class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Pause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Argument 1 is the component itself, taken as the self of a method call.
		EffectControl obj = (EffectControl) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectControl");
		obj.Pause();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Resume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EffectControl obj = (EffectControl) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectControl");
		obj.Resume();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not Unity objects become null here, so two such values compare equal.
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses Unity's overloaded equality, which treats a destroyed object as equal to null.
		bool o = obj == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	private static Type classType = typeof (EffectControl);
}
