/*
 * Exposes static MathHelper methods to Lua as a library named MathHelper, along with a no-argument
 * New constructor and a GetClassType getter. Register must run with the Lua state before Lua can
 * call any of these callbacks. Each callback checks how many arguments it got, reads them from the
 * Lua stack, calls the matching MathHelper method and pushes the result. It then returns 1, the
 * number of values it left for Lua.
 */
using LuaInterface;

public class MathHelperWrap {
	public static void Register(System.IntPtr L) {
		LuaMethod[] methods = new LuaMethod[]{
			new LuaMethod("XI64ToStr", XI64ToStr),
			new LuaMethod("StrI64ToStr", StrI64ToStr),
			new LuaMethod("XI64ToHIGH32", XI64ToHIGH32),
			new LuaMethod("XI64ToLOW32", XI64ToLOW32),
			new LuaMethod("XI64Compare", XI64Compare),
			new LuaMethod("New", _CreateMathHelper),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]{
		};

		// The fields array is empty, so the library exposes methods only; System.Object is passed
		// as the last type argument.
		LuaScriptMgr.RegisterLib(L, "MathHelper", typeof(MathHelper), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMathHelper(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// New builds an object only when called with no arguments; any argument makes it raise a
		// Lua error instead.
		if (count == 0) {
			MathHelper obj = new MathHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: MathHelper.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int XI64ToStr(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The 64-bit value comes in as a LuaStringBuffer, not a Lua number; StrI64ToStr below goes
		// the other way, turning a Lua string into such a buffer.
		LuaStringBuffer xi64 = LuaScriptMgr.GetStringBuffer(L, 1);
		string o = MathHelper.XI64ToStr(xi64);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StrI64ToStr(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		string xi64 = LuaScriptMgr.GetLuaString(L, 1);
		LuaStringBuffer o = MathHelper.StrI64ToStr(xi64);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int XI64ToHIGH32(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaStringBuffer xi64 = LuaScriptMgr.GetStringBuffer(L, 1);
		uint o = MathHelper.XI64ToHIGH32(xi64);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int XI64ToLOW32(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaStringBuffer xi64 = LuaScriptMgr.GetStringBuffer(L, 1);
		uint o = MathHelper.XI64ToLOW32(xi64);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int XI64Compare(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaStringBuffer xia = LuaScriptMgr.GetStringBuffer(L, 1);
		LuaStringBuffer xib = LuaScriptMgr.GetStringBuffer(L, 2);
		// Both operands are buffers, and the int that MathHelper.XI64Compare returns is pushed
		// unchanged.
		int o = MathHelper.XI64Compare(xia, xib);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetClassType pushes this cached MathHelper Type.
	/// </summary>
	static System.Type classType = typeof(MathHelper);
}
