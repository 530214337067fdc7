/*
 * Registers MapSurfaceBinReader for Lua, with MapBinReaderBase as its base type. Besides New and
 * GetClassType it exposes GetMapSurface, which turns the two out parameters of the C# method into
 * two Lua return values.
 */
using System;
using LuaInterface;

public class MapSurfaceBinReaderWrap
{
	private static Type classType = typeof(MapSurfaceBinReader);

	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[3]
		{
			new LuaMethod("GetMapSurface", GetMapSurface),
			new LuaMethod("New", _CreateMapSurfaceBinReader),
			new LuaMethod("GetClassType", GetClassType)
		};
		LuaField[] array2 = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "MapSurfaceBinReader", typeof(MapSurfaceBinReader), array, array2, typeof(MapBinReaderBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMapSurfaceBinReader(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			MapSurfaceBinReader obj = new MapSurfaceBinReader();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MapSurfaceBinReader.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMapSurface(IntPtr L)
	{
		// The count of five is self, x and y plus two slots that are not read, one for each of the
		// out parameters idx and rotate.
		LuaScriptMgr.CheckArgsCount(L, 5);
		MapSurfaceBinReader mapSurfaceBinReader = (MapSurfaceBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapSurfaceBinReader");
		int xPos = (int)LuaScriptMgr.GetNumber(L, 2);
		int yPos = (int)LuaScriptMgr.GetNumber(L, 3);
		int idx;
		int rotate;
		mapSurfaceBinReader.GetMapSurface(xPos, yPos, out idx, out rotate);
		// idx is pushed before rotate, so Lua receives them in that order, as in local idx, rot =
		// reader:GetMapSurface(x, y, 0, 0).
		LuaScriptMgr.Push(L, idx);
		LuaScriptMgr.Push(L, rotate);
		return 2;
	}
}
