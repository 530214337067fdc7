/*
 * Registers MapCountryBinReader for Lua under the same name, with MapBinReaderBase as its base
 * type. Besides New and GetClassType it offers one lookup, GetCountry. That lookup takes the
 * reader as argument 1 and x and y as arguments 2 and 3, and returns one integer.
 */
using System;
using LuaInterface;

public class MapCountryBinReaderWrap
{
	private static Type classType = typeof(MapCountryBinReader);

	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[3]
		{
			new LuaMethod("GetCountry", GetCountry),
			new LuaMethod("New", _CreateMapCountryBinReader),
			new LuaMethod("GetClassType", GetClassType)
		};
		LuaField[] array2 = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "MapCountryBinReader", typeof(MapCountryBinReader), array, array2, typeof(MapBinReaderBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMapCountryBinReader(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			MapCountryBinReader obj = new MapCountryBinReader();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MapCountryBinReader.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCountry(IntPtr L)
	{
		// Exactly three values are needed: the reader and two coordinates, as in
		// reader:GetCountry(10, 4). Fractional coordinates are truncated by the int cast.
		LuaScriptMgr.CheckArgsCount(L, 3);
		MapCountryBinReader mapCountryBinReader = (MapCountryBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "MapCountryBinReader");
		int xPos = (int)LuaScriptMgr.GetNumber(L, 2);
		int yPos = (int)LuaScriptMgr.GetNumber(L, 3);
		int country = mapCountryBinReader.GetCountry(xPos, yPos);
		LuaScriptMgr.Push(L, country);
		return 1;
	}
}
