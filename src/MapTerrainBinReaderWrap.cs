/*
 * Registers MapTerrainBinReader for Lua under its own name, with MapBinReaderBase as its base
 * type. Its one query, GetMapTerrain, reads the reader and x, y from the Lua stack. It returns
 * three integers taken from the C# method's out parameters.
 */
using System;
using LuaInterface;

public class MapTerrainBinReaderWrap
{
	private static Type classType = typeof(MapTerrainBinReader);

	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[3]
		{
			new LuaMethod("GetMapTerrain", GetMapTerrain),
			new LuaMethod("New", _CreateMapTerrainBinReader),
			new LuaMethod("GetClassType", GetClassType)
		};
		LuaField[] array2 = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "MapTerrainBinReader", typeof(MapTerrainBinReader), array, array2, typeof(MapBinReaderBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMapTerrainBinReader(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			MapTerrainBinReader obj = new MapTerrainBinReader();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MapTerrainBinReader.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMapTerrain(IntPtr L)
	{
		// Six values are required although only the first three are read. The remaining three
		// slots line up with the out parameters btn_id, terrain_id and terrain_image_id.
		LuaScriptMgr.CheckArgsCount(L, 6);
		MapTerrainBinReader mapTerrainBinReader = (MapTerrainBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapTerrainBinReader");
		int xPos = (int)LuaScriptMgr.GetNumber(L, 2);
		int yPos = (int)LuaScriptMgr.GetNumber(L, 3);
		int btn_id;
		int terrain_id;
		int terrain_image_id;
		mapTerrainBinReader.GetMapTerrain(xPos, yPos, out btn_id, out terrain_id, out terrain_image_id);
		// The push order sets the Lua return order: button id, terrain id, then terrain image id,
		// matching the return of 3.
		LuaScriptMgr.Push(L, btn_id);
		LuaScriptMgr.Push(L, terrain_id);
		LuaScriptMgr.Push(L, terrain_image_id);
		return 3;
	}
}
