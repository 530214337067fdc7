/*
 * Exposes the static helpers of LuaUtil to Lua scripts as a library table named "LuaUtil".
 * Register builds a table that maps names to callbacks and hands it to LuaScriptMgr.RegisterLib.
 * Each callback checks the Lua argument count, reads its arguments by 1-based stack index and
 * forwards them to the matching LuaUtil method. It then pushes any results, and its int return
 * value tells Lua how many values it pushed.
 */
using System;
using LuaInterface;

public class LuaUtilWrap
{
	/// <summary>
	/// Type object that GetClassType pushes to Lua.
	/// </summary>
	private static Type classType = typeof(LuaUtil);

	public static void Register(IntPtr L)
	{
		// The array length must equal the number of entries. Each string is the key Lua code uses,
		// as in LuaUtil.IsAndroidPlatform(), and "New" maps to the constructor callback.
		LuaMethod[] array = new LuaMethod[12]
		{
			new LuaMethod("IsAndroidPlatform", IsAndroidPlatform),
			new LuaMethod("IsIosPlatform", IsIosPlatform),
			new LuaMethod("PlayTweenPositionX", PlayTweenPositionX),
			new LuaMethod("PlayTweenPositionY", PlayTweenPositionY),
			new LuaMethod("PlayTweenPosition", PlayTweenPosition),
			new LuaMethod("PlayTweenAlpha", PlayTweenAlpha),
			new LuaMethod("PlayTweenScale", PlayTweenScale),
			new LuaMethod("GetUIPosFromWorldPos", GetUIPosFromWorldPos),
			new LuaMethod("GetUIPosFromWorldPosition", GetUIPosFromWorldPosition),
			new LuaMethod("PlayAudioSourceIfCan", PlayAudioSourceIfCan),
			new LuaMethod("New", _CreateLuaUtil),
			new LuaMethod("GetClassType", GetClassType)
		};
		// No fields or properties are exposed, so the field array is empty and object is given as
		// the base type.
		LuaField[] array2 = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "LuaUtil", typeof(LuaUtil), array, array2, typeof(object));
	}

	/// <summary>
	/// The attribute marks the static method as callable from native Lua code, which ahead-of-time
	/// compiled platforms such as iOS need for callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLuaUtil(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed. Only LuaUtil.New() with no arguments
		// creates an instance; any other count raises a Lua error.
		int num = LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			LuaUtil obj = new LuaUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LuaUtil.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsAndroidPlatform(IntPtr L)
	{
		// A call with extra arguments fails the count check before LuaUtil is reached.
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool a = LuaUtil.IsAndroidPlatform();
		LuaScriptMgr.Push(L, a);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsIosPlatform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool a = LuaUtil.IsIosPlatform();
		LuaScriptMgr.Push(L, a);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayTweenPositionX(IntPtr L)
	{
		// Arguments are read in order: 1 the GameObject, 2 from, 3 to, 4 duration. Lua numbers are
		// narrowed to float, and nothing is pushed, so the Lua call returns no values.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float from = (float)LuaScriptMgr.GetNumber(L, 2);
		float to = (float)LuaScriptMgr.GetNumber(L, 3);
		float duration = (float)LuaScriptMgr.GetNumber(L, 4);
		LuaUtil.PlayTweenPositionX(go, from, to, duration);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayTweenPositionY(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float from = (float)LuaScriptMgr.GetNumber(L, 2);
		float to = (float)LuaScriptMgr.GetNumber(L, 3);
		float duration = (float)LuaScriptMgr.GetNumber(L, 4);
		LuaUtil.PlayTweenPositionY(go, from, to, duration);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayTweenPosition(IntPtr L)
	{
		// Seven arguments in the order object, fromX, toX, duration, fromY, toY, second duration,
		// passed through in that same order.
		LuaScriptMgr.CheckArgsCount(L, 7);
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float fromX = (float)LuaScriptMgr.GetNumber(L, 2);
		float toX = (float)LuaScriptMgr.GetNumber(L, 3);
		float duration = (float)LuaScriptMgr.GetNumber(L, 4);
		float fromY = (float)LuaScriptMgr.GetNumber(L, 5);
		float toY = (float)LuaScriptMgr.GetNumber(L, 6);
		float duration2 = (float)LuaScriptMgr.GetNumber(L, 7);
		LuaUtil.PlayTweenPosition(go, fromX, toX, duration, fromY, toY, duration2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayTweenAlpha(IntPtr L)
	{
		// Alpha and scale take no duration argument, so only three stack slots are expected.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float from = (float)LuaScriptMgr.GetNumber(L, 2);
		float to = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaUtil.PlayTweenAlpha(go, from, to);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayTweenScale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float from = (float)LuaScriptMgr.GetNumber(L, 2);
		float to = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaUtil.PlayTweenScale(go, from, to);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUIPosFromWorldPos(IntPtr L)
	{
		// The count of six covers two slots beyond the four values read (transform, x, y,
		// distance). Lua callers must pass six values, and the last two are not read, as in local
		// ux, uy = LuaUtil.GetUIPosFromWorldPos(t, x, y, d, 0, 0).
		LuaScriptMgr.CheckArgsCount(L, 6);
		UnityEngine.RectTransform ui_trans = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.RectTransform));
		float x = (float)LuaScriptMgr.GetNumber(L, 2);
		float y = (float)LuaScriptMgr.GetNumber(L, 3);
		float distance = (float)LuaScriptMgr.GetNumber(L, 4);
		float res_x;
		float res_y;
		LuaUtil.GetUIPosFromWorldPos(ui_trans, x, y, distance, out res_x, out res_y);
		// res_x is pushed first, so it is the first Lua return value, and the return of 2 must
		// match these two pushes.
		LuaScriptMgr.Push(L, res_x);
		LuaScriptMgr.Push(L, res_y);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUIPosFromWorldPosition(IntPtr L)
	{
		// The count of seven covers five values that are read (camera, transform, x, y, z) plus
		// two unread slots.
		LuaScriptMgr.CheckArgsCount(L, 7);
		UnityEngine.Camera cam = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Camera));
		UnityEngine.RectTransform ui_trans = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.RectTransform));
		float x = (float)LuaScriptMgr.GetNumber(L, 3);
		float y = (float)LuaScriptMgr.GetNumber(L, 4);
		float z = (float)LuaScriptMgr.GetNumber(L, 5);
		float res_x;
		float res_y;
		LuaUtil.GetUIPosFromWorldPosition(cam, ui_trans, x, y, z, out res_x, out res_y);
		LuaScriptMgr.Push(L, res_x);
		LuaScriptMgr.Push(L, res_y);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayAudioSourceIfCan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaUtil.PlayAudioSourceIfCan(obj);
		return 0;
	}
}
