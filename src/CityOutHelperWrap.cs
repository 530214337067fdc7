/*
 * Exposes CityOutHelper to Lua. Register builds a table that maps Lua names to static callbacks
 * and registers it as the library "CityOutHelper" with no fields. Each callback reads its
 * arguments from the Lua stack by 1-based position and converts them. It then forwards them to a
 * static CityOutHelper method and returns how many values it pushed back to Lua.
 */
using System;
using LuaInterface;
using UnityEngine;

public class CityOutHelperWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetGrassAndMask2Shader", new LuaCSFunction(CityOutHelperWrap.SetGrassAndMask2Shader)),
			new LuaMethod("SetWaterMaskIndex", new LuaCSFunction(CityOutHelperWrap.SetWaterMaskIndex)),
			new LuaMethod("SetMarchArmy", new LuaCSFunction(CityOutHelperWrap.SetMarchArmy)),
			new LuaMethod("SetMarchPath", new LuaCSFunction(CityOutHelperWrap.SetMarchPath)),
			new LuaMethod("New", new LuaCSFunction(CityOutHelperWrap._CreateCityOutHelper)),
			new LuaMethod("GetClassType", new LuaCSFunction(CityOutHelperWrap.GetClassType))
		};
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "CityOutHelper", typeof(CityOutHelper), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCityOutHelper(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		// New accepts only a call with no arguments and returns one new instance; any argument
		// raises a Lua error instead.
		if (num == 0)
		{
			CityOutHelper obj = new CityOutHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: CityOutHelper.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type held in classType as the single return value.
		LuaScriptMgr.Push(L, CityOutHelperWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGrassAndMask2Shader(IntPtr L)
	{
		// The argument count is checked first, so exactly six arguments are expected before any
		// are read.
		LuaScriptMgr.CheckArgsCount(L, 6);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// Lua numbers arrive as doubles, and the int cast truncates toward zero, so 2.9 becomes 2.
		int type = (int)LuaScriptMgr.GetNumber(L, 2);
		float x = (float)LuaScriptMgr.GetNumber(L, 3);
		float y = (float)LuaScriptMgr.GetNumber(L, 4);
		float z = (float)LuaScriptMgr.GetNumber(L, 5);
		float scale = (float)LuaScriptMgr.GetNumber(L, 6);
		CityOutHelper.SetGrassAndMask2Shader(go, type, x, y, z, scale);
		// Returning 0 tells Lua that no results were pushed.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetWaterMaskIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		CityOutHelper.SetWaterMaskIndex(go, index);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetMarchArmy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// Stack positions 2 and 3 are read as Vector3 values rather than numbers.
		Vector3 startPos = LuaScriptMgr.GetVector3(L, 2);
		Vector3 endPos = LuaScriptMgr.GetVector3(L, 3);
		float time = (float)LuaScriptMgr.GetNumber(L, 4);
		float dis = (float)LuaScriptMgr.GetNumber(L, 5);
		float scale = (float)LuaScriptMgr.GetNumber(L, 6);
		CityOutHelper.SetMarchArmy(go, startPos, endPos, time, dis, scale);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetMarchPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Vector3 start = LuaScriptMgr.GetVector3(L, 2);
		Vector3 end = LuaScriptMgr.GetVector3(L, 3);
		// The side number is truncated to an int the same way as type above.
		int side = (int)LuaScriptMgr.GetNumber(L, 4);
		float speed = (float)LuaScriptMgr.GetNumber(L, 5);
		float scale = (float)LuaScriptMgr.GetNumber(L, 6);
		// The seventh argument is read as a boolean.
		bool rotate = LuaScriptMgr.GetBoolean(L, 7);
		CityOutHelper.SetMarchPath(go, start, end, side, speed, scale, rotate);
		return 0;
	}

	/// <summary>
	/// Shared by every GetClassType call.
	/// </summary>
	private static Type classType = typeof(CityOutHelper);
}
