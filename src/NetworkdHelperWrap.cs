/// <summary>
/// Exposes the static operations of NetworkdHelper to Lua under the global library name
/// "NetworkdHelper". Each callback checks the Lua argument count and reads its arguments from stack
/// slots 1 upward. It then calls the matching static method and pushes any result, returning how
/// many values it left on the Lua stack. Register must run before Lua code can reach any of these
/// entries.
/// </summary>
public class NetworkdHelperWrap
{
	public static void Register(System.IntPtr L)
	{
		// Each string is the name Lua code calls. "New" routes to the constructor wrapper and
		// "GetClassType" returns the wrapped System.Type rather than calling into NetworkdHelper.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("StartLogin", StartLogin),
			new LuaMethod("StartLogout", StartLogout),
			new LuaMethod("SendNetData", SendNetData),
			new LuaMethod("SendConndNetData", SendConndNetData),
			new LuaMethod("GetFileRawData", GetFileRawData),
			new LuaMethod("Request4Text", Request4Text),
			new LuaMethod("IsConnected", IsConnected),
			new LuaMethod("CheckIfHasUpdate", CheckIfHasUpdate),
			new LuaMethod("New", _CreateNetworkdHelper),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Left empty, so no fields or properties of NetworkdHelper are visible from Lua.
		LuaField[] fields = new LuaField[]{
		};

		// Registers the methods with object as the declared base type.
		LuaScriptMgr.RegisterLib(L, "NetworkdHelper", typeof(NetworkdHelper), regs, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateNetworkdHelper(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// New takes no arguments, so any call that passes arguments goes to the error branch
		// instead of constructing an object.
		if (count == 0)
		{
			NetworkdHelper obj = new NetworkdHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: NetworkdHelper.New");
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the static classType field declared at the end of the class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StartLogin(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The cast drops the fractional part of the Lua number, so 3.7 arrives as 3.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		int o = NetworkdHelper.StartLogin(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StartLogout(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = NetworkdHelper.StartLogout();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SendNetData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 1);
		LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 2);
		int o = NetworkdHelper.SendNetData(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SendConndNetData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The first argument is cast to int the same way, truncating any fraction before the two
		// buffers are read.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 2);
		LuaStringBuffer arg2 = LuaScriptMgr.GetStringBuffer(L, 3);
		int o = NetworkdHelper.SendConndNetData(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFileRawData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaStringBuffer o = NetworkdHelper.GetFileRawData(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Request4Text(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		NetworkdHelper.Request4Text(arg0, arg1, arg2);
		// Nothing is pushed here or in CheckIfHasUpdate, so the Lua call returns no values.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsConnected(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = NetworkdHelper.IsConnected();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckIfHasUpdate(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		NetworkdHelper.CheckIfHasUpdate(arg0);
		return 0;
	}
	/// <summary>
	/// Set once when the class loads and read by GetClassType on every call.
	/// </summary>
	static System.Type classType = typeof(NetworkdHelper);
}
