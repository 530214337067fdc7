/*
 * Exposes static device queries to Lua scripts as a library named Device. Register hands
 * LuaScriptMgr the regs table of name-to-callback pairs and an empty field list, and Lua calls
 * then reach the static callbacks below. Each getter checks that Lua passed no arguments, calls
 * the matching static Device method, pushes the string result and returns 1 as the result count.
 * New builds a Device only when called with no arguments, and GetClassType pushes the cached Type.
 * Register must run on a Lua state before scripts use these names.
 */
using System;
using LuaInterface;

public class DeviceWrap
{
	/// <summary>
	/// Maps each Lua-visible name to its callback; "New" is routed to _CreateDevice rather than to
	/// a method of the same name.
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetDeviceUniqueId", GetDeviceUniqueId),
		new LuaMethod("GetImei", GetImei),
		new LuaMethod("GetMac", GetMac),
		new LuaMethod("GetIP", GetIP),
		new LuaMethod("GetDeviceType", GetDeviceType),
		new LuaMethod("GetDeviceScreenPixel", GetDeviceScreenPixel),
		new LuaMethod("GetOsType", GetOsType),
		new LuaMethod("GetPackName", GetPackName),
		new LuaMethod("GetOsVersion", GetOsVersion),
		new LuaMethod("GetNetworkType", GetNetworkType),
		new LuaMethod("GetOperator", GetOperator),
		new LuaMethod("GetBrand", GetBrand),
		new LuaMethod("GetSerial", GetSerial),
		new LuaMethod("New", _CreateDevice),
		new LuaMethod("GetClassType", GetClassType)
	};	
	
	/// <summary>
	/// No fields or properties are exposed, so the library holds only the methods in regs.
	/// </summary>
	static LuaField[] fields = new LuaField[0];

	static Type classType = typeof(Device);

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Device", typeof(Device), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute lets ahead-of-time compiled builds hand this static method to native Lua as a
	/// callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDevice(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// lua_gettop gives the argument count, so any argument at all is rejected; for example,
		// Device.New(1) gives a count of 1 and goes to the error branch.
		if (count == 0)
		{
			Device obj = new Device();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message; the return only satisfies the int
			// signature.
			LuaDLL.luaL_error(L, "invalid arguments to method: Device.New");
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDeviceUniqueId(IntPtr L)
	{
		// Rejects calls that pass any arguments before Device is queried.
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetDeviceUniqueId();
		LuaScriptMgr.Push(L, o);
		// Returning 1 tells Lua that one value, the pushed string, is the result.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetImei(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetImei();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMac(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetMac();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetIP();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDeviceType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetDeviceType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDeviceScreenPixel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetDeviceScreenPixel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOsType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetOsType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPackName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetPackName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOsVersion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetOsVersion();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNetworkType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetNetworkType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOperator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetOperator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBrand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Device.GetBrand();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSerial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Same pattern as the getters above: check for zero arguments, query Device, push one
		// string.
		string o = Device.GetSerial();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
