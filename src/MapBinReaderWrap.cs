/*
 * Binds MapBinReader instance methods into a Lua class of the same name, with MapBinReaderBase
 * given as its base type. Each query takes the reader as argument 1, so Lua calls it with colon
 * syntax, such as reader:GetNeighbourNum(x, y). It reads grid coordinates from arguments 2 and 3
 * and pushes the reader's answer back onto the Lua stack.
 */
using System;
using LuaInterface;

public class MapBinReaderWrap
{
	private static Type classType = typeof(MapBinReader);

	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[6]
		{
			new LuaMethod("GetLand", GetLand),
			new LuaMethod("GetNeighborMask", GetNeighborMask),
			new LuaMethod("GetNeighbourNum", GetNeighbourNum),
			new LuaMethod("GetNeighbourNumSpecType", GetNeighbourNumSpecType),
			new LuaMethod("New", _CreateMapBinReader),
			new LuaMethod("GetClassType", GetClassType)
		};
		LuaField[] array2 = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "MapBinReader", typeof(MapBinReader), array, array2, typeof(MapBinReaderBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMapBinReader(IntPtr L)
	{
		// A reader is constructed only when New is called with no arguments; otherwise a Lua error
		// is raised.
		int num = LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			MapBinReader obj = new MapBinReader();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MapBinReader.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLand(IntPtr L)
	{
		// Six slots are required, but only self, x and y are read. The three int outputs come back
		// as three Lua values in the order advType, btnId, terType.
		LuaScriptMgr.CheckArgsCount(L, 6);
		// GetNetObjectSelf fetches the C# object behind argument 1 by its registered name.
		MapBinReader mapBinReader = (MapBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapBinReader");
		// The int cast truncates toward zero, so a coordinate of 3.9 becomes 3.
		int xPos = (int)LuaScriptMgr.GetNumber(L, 2);
		int yPos = (int)LuaScriptMgr.GetNumber(L, 3);
		int advType;
		int btnId;
		int terType;
		mapBinReader.GetLand(xPos, yPos, out advType, out btnId, out terType);
		LuaScriptMgr.Push(L, advType);
		LuaScriptMgr.Push(L, btnId);
		LuaScriptMgr.Push(L, terType);
		return 3;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNeighborMask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MapBinReader mapBinReader = (MapBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapBinReader");
		int xPos = (int)LuaScriptMgr.GetNumber(L, 2);
		int yPos = (int)LuaScriptMgr.GetNumber(L, 3);
		int[] neighborMask = mapBinReader.GetNeighborMask(xPos, yPos);
		// The whole int array is pushed as one Lua value, so this is a single return.
		LuaScriptMgr.PushArray(L, neighborMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNeighbourNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MapBinReader mapBinReader = (MapBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapBinReader");
		int xPos = (int)LuaScriptMgr.GetNumber(L, 2);
		int yPos = (int)LuaScriptMgr.GetNumber(L, 3);
		int neighbourNum = mapBinReader.GetNeighbourNum(xPos, yPos);
		LuaScriptMgr.Push(L, neighbourNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNeighbourNumSpecType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MapBinReader mapBinReader = (MapBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapBinReader");
		int xPos = (int)LuaScriptMgr.GetNumber(L, 2);
		int yPos = (int)LuaScriptMgr.GetNumber(L, 3);
		int neighbourNumSpecType = mapBinReader.GetNeighbourNumSpecType(xPos, yPos);
		LuaScriptMgr.Push(L, neighbourNumSpecType);
		return 1;
	}
}
