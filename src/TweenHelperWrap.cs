/// <summary>
/// Lets Lua scripts create TweenHelper objects and call its static tween methods. Register builds a
/// table of Lua-visible names and callbacks and registers it as the "TweenHelper" library, so those
/// names exist in Lua only after Register has run. Each callback checks the argument count on the
/// Lua stack and reads arguments by 1-based position. Numbers are narrowed to float, and
/// GameObjects and Lua functions are converted. The callback forwards these to the matching
/// TweenHelper method and returns how many results it pushed back to Lua.
/// </summary>
public class TweenHelperWrap
{
	/// <summary>
	/// The Type is computed once and reused by GetClassType on every call instead of being looked
	/// up each time.
	/// </summary>
	static System.Type classType = typeof(TweenHelper);

	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with the callback that handles it. "New" is
		// the constructor entry and maps to _CreateTweenHelper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PlayTweenValueComponent", PlayTweenValueComponent),
			new LuaMethod("PlayTweenRotationComponent", PlayTweenRotationComponent),
			new LuaMethod("PlayTweenScaleComponent", PlayTweenScaleComponent),
			new LuaMethod("SetTweenScaleComponent", SetTweenScaleComponent),
			new LuaMethod("SetTweenAnchoredPosYComponent", SetTweenAnchoredPosYComponent),
			new LuaMethod("SetUITweenPositionComponent", SetUITweenPositionComponent),
			new LuaMethod("SetTweenAlphaComponent", SetTweenAlphaComponent),
			new LuaMethod("PlayTweenAmountComponent", PlayTweenAmountComponent),
			new LuaMethod("ReplayTweenComponent", ReplayTweenComponent),
			new LuaMethod("New", _CreateTweenHelper),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No fields or properties of TweenHelper are exposed to Lua, so the field table passed to
		// RegisterLib is empty.
		LuaField[] fields = new LuaField[]
		{
		};

		// The library is registered with object as its base type.
		LuaScriptMgr.RegisterLib(L, "TweenHelper", typeof(TweenHelper), regs, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTweenHelper(System.IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only a call with no arguments is accepted. TweenHelper.New() builds an instance, pushes
		// it and reports one result, while TweenHelper.New(x) goes to the error branch.
		if (count == 0)
		{
			TweenHelper obj = new TweenHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: TweenHelper.New");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// One value, the cached TweenHelper Type, is pushed, so the callback returns 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayTweenValueComponent(System.IntPtr L)
	{
		// Exactly five arguments are required. For TweenHelper.PlayTweenValueComponent(go, a, b,
		// c, fn), go is read from index 1 and fn from index 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Lua numbers arrive as doubles and are cast to float, so any precision beyond float range
		// is lost here.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		// The Lua function is wrapped as a LuaFunction and handed to TweenHelper, so Lua code can
		// receive a call back from the tween.
		LuaInterface.LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 5);
		TweenHelper.PlayTweenValueComponent(arg0, arg1, arg2, arg3, arg4);
		// Nothing is pushed onto the Lua stack, so the Lua call returns no values.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayTweenRotationComponent(System.IntPtr L)
	{
		// This has the same five-argument layout as PlayTweenValueComponent: a GameObject, three
		// numbers and a Lua function at index 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		LuaInterface.LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 5);
		TweenHelper.PlayTweenRotationComponent(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayTweenScaleComponent(System.IntPtr L)
	{
		// Unlike the other Play variants, this one takes four arguments and has no callback.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		TweenHelper.PlayTweenScaleComponent(arg0, arg1, arg2, arg3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenScaleComponent(System.IntPtr L)
	{
		// All four values after the GameObject are numbers, and there is no callback argument.
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		TweenHelper.SetTweenScaleComponent(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenAnchoredPosYComponent(System.IntPtr L)
	{
		// The layout matches SetTweenScaleComponent: a GameObject followed by four numbers.
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		TweenHelper.SetTweenAnchoredPosYComponent(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetUITweenPositionComponent(System.IntPtr L)
	{
		// This callback takes the most arguments, seven: a GameObject followed by six numbers at
		// indices 2 through 7.
		LuaScriptMgr.CheckArgsCount(L, 7);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 7);
		TweenHelper.SetUITweenPositionComponent(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenAlphaComponent(System.IntPtr L)
	{
		// The layout is a GameObject followed by four numbers, with no callback.
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		TweenHelper.SetTweenAlphaComponent(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayTweenAmountComponent(System.IntPtr L)
	{
		// As with PlayTweenValueComponent, the Lua function is expected at index 5 after three
		// numbers.
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		LuaInterface.LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 5);
		TweenHelper.PlayTweenAmountComponent(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReplayTweenComponent(System.IntPtr L)
	{
		// Only the GameObject is passed, so a call with any other argument count fails the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		TweenHelper.ReplayTweenComponent(arg0);
		return 0;
	}
}
