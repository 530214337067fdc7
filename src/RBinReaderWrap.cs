/*
 * Exposes an RBinReader binary reader to Lua scripts by registering static callbacks under the
 * library name "RBinReader". Each instance callback follows the same path: it checks the Lua
 * argument count, takes the reader from stack slot 1, converts the remaining arguments to .NET
 * values, calls the matching reader method and pushes any result back. The int a callback returns
 * is the number of values it left on the Lua stack. Scripts obtain a reader through New before
 * calling the instance methods on it.
 */
using System;
using LuaInterface;

public class RBinReaderWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ReadInt", ReadInt),
			new LuaMethod("ReadUInt", ReadUInt),
			new LuaMethod("ReadFloat", ReadFloat),
			new LuaMethod("ReadInt64", ReadInt64),
			new LuaMethod("ReadString", ReadString),
			new LuaMethod("Open", Open),
			new LuaMethod("Close", Close),
			new LuaMethod("SetCurPos", SetCurPos),
			new LuaMethod("New", _CreateRBinReader),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No fields or properties are exposed, so only the methods listed above are reachable from
		// Lua.
		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "RBinReader", typeof(RBinReader), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRBinReader(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments, so any call that passes arguments is rejected.
		if (count == 0)
		{
			RBinReader obj = new RBinReader();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return below is
			// not reached in this case.
			LuaDLL.luaL_error(L, "invalid arguments to method: RBinReader.New");
		}

		return 0;
	}

	static Type classType = typeof(RBinReader);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadInt(IntPtr L)
	{
		// Two arguments are expected: the reader as self and the numeric argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		RBinReader obj = (RBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "RBinReader");
		// The Lua number is cast to int, so a fractional value such as 3.7 becomes 3.
		int ivar2 = (int)LuaScriptMgr.GetNumber(L, 2);
		int ret = obj.ReadInt(ivar2);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadUInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RBinReader obj = (RBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "RBinReader");
		int ivar2 = (int)LuaScriptMgr.GetNumber(L, 2);
		uint ret = obj.ReadUInt(ivar2);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		RBinReader obj = (RBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "RBinReader");
		float ret = obj.ReadFloat();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadInt64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		RBinReader obj = (RBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "RBinReader");
		// The result is held as a double before it is pushed as a Lua number.
		double ret = obj.ReadInt64();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RBinReader obj = (RBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "RBinReader");
		int ivar2 = (int)LuaScriptMgr.GetNumber(L, 2);
		string ret = obj.ReadString(ivar2);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Open(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RBinReader obj = (RBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "RBinReader");
		string str = LuaScriptMgr.GetLuaString(L, 2);
		bool ret = obj.Open(str);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		RBinReader obj = (RBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "RBinReader");
		obj.Close();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCurPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RBinReader obj = (RBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "RBinReader");
		int ivar2 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This only moves the read position and pushes nothing, so the callback returns 0.
		obj.SetCurPos(ivar2);
		return 0;
	}
}
