/*
 * Exposes the static calls of iosHelper to Lua under the name iosHelper, with no fields and
 * System.Object as the registered base. Each callback first checks the Lua argument count. It then
 * reads any string arguments from slot 1 upward and forwards them, in order, to the iosHelper
 * method of the same name. Only IsWXInstalled, New and GetClassType push a value; the other calls
 * return nothing to Lua.
 */
using LuaInterface;

public class iosHelperWrap
{
	private static System.Type classType = typeof(iosHelper);

	/// <summary>
	/// Delegates are kept in static fields so each Register call reuses the same instances.
	/// </summary>
	static LuaInterface.LuaCSFunction _fn_Init = new LuaInterface.LuaCSFunction(Init);
	static LuaInterface.LuaCSFunction _fn_LoginTourist = new LuaInterface.LuaCSFunction(LoginTourist);
	static LuaInterface.LuaCSFunction _fn_LoginQQ = new LuaInterface.LuaCSFunction(LoginQQ);
	static LuaInterface.LuaCSFunction _fn_LoginWX = new LuaInterface.LuaCSFunction(LoginWX);
	static LuaInterface.LuaCSFunction _fn_PayIAP = new LuaInterface.LuaCSFunction(PayIAP);
	static LuaInterface.LuaCSFunction _fn_PayWX = new LuaInterface.LuaCSFunction(PayWX);
	static LuaInterface.LuaCSFunction _fn_PayAliPay = new LuaInterface.LuaCSFunction(PayAliPay);
	static LuaInterface.LuaCSFunction _fn_IsWXInstalled = new LuaInterface.LuaCSFunction(IsWXInstalled);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
					new LuaMethod("Init", _fn_Init),
					new LuaMethod("LoginTourist", _fn_LoginTourist),
					new LuaMethod("LoginQQ", _fn_LoginQQ),
					new LuaMethod("LoginWX", _fn_LoginWX),
					new LuaMethod("PayIAP", _fn_PayIAP),
					new LuaMethod("PayWX", _fn_PayWX),
					new LuaMethod("PayAliPay", _fn_PayAliPay),
					new LuaMethod("IsWXInstalled", _fn_IsWXInstalled),
					new LuaMethod("New", _CreateiosHelper),
					new LuaMethod("GetClassType", GetClassType),
		};

		// Empty, so no iosHelper fields are registered for Lua.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "iosHelper", typeof(iosHelper), methods, fields, typeof(System.Object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateiosHelper(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only New with no arguments builds an instance; iosHelper.New(1) has a count of 1 and
		// takes the error branch.
		if (count == 0)
		{
			iosHelper obj = new iosHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: iosHelper.New");
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		// These static calls take no self, so Init() needs zero arguments; iosHelper:Init() passes
		// the table as one argument and fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		iosHelper.Init();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoginTourist(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		iosHelper.LoginTourist();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoginQQ(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		iosHelper.LoginQQ();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoginWX(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		iosHelper.LoginWX();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PayIAP(System.IntPtr L)
	{
		// Exactly five arguments, each read as a string from slots 1 to 5 and forwarded in that
		// order; what they mean is set by iosHelper.PayIAP.
		LuaScriptMgr.CheckArgsCount(L, 5);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		iosHelper.PayIAP(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PayWX(System.IntPtr L)
	{
		// Same five-string shape as PayIAP, forwarded to PayWX.
		LuaScriptMgr.CheckArgsCount(L, 5);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		iosHelper.PayWX(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PayAliPay(System.IntPtr L)
	{
		// Same five-string shape again, forwarded to PayAliPay.
		LuaScriptMgr.CheckArgsCount(L, 5);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		iosHelper.PayAliPay(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsWXInstalled(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The bool result is pushed as a Lua boolean, the single value this call returns.
		bool o = iosHelper.IsWXInstalled();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
