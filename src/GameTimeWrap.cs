/// <summary>
/// Exposes GameTime to Lua as a library named GameTime. It registers static methods plus three
/// static fields that Lua can both read and write through paired getter and setter callbacks. Each
/// method callback checks for an exact argument count, reads arguments from the Lua stack by
/// position, casts Lua numbers to int where GameTime expects them, calls the static GameTime
/// member, and pushes any result. The origin field and the result of GetClosestWeekWithHour are
/// DateTime values, so they use PushValue and GetNetObject rather than the number calls. Register
/// must run against a Lua state before scripts can reach any of this.
/// </summary>
public class GameTimeWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("SetCurrentServerTime", SetCurrentServerTime),
			new LuaMethod("CurrentLocalSeconds", CurrentLocalSeconds),
			new LuaMethod("CurrentSecondsSinceEpoch", CurrentSecondsSinceEpoch),
			new LuaMethod("CurrentDaySeconds", CurrentDaySeconds),
			new LuaMethod("GetCurrentTime", GetCurrentTime),
			new LuaMethod("GetClosestWeekWithHour", GetClosestWeekWithHour),
			new LuaMethod("GetClosestWeekWithSeconds", GetClosestWeekWithSeconds),
			new LuaMethod("GetClosestWeekWithString", GetClosestWeekWithString),
			new LuaMethod("New", _CreateGameTime),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter. Every setter below reads the assigned value
		// from stack index 3.
		LuaField[] fields = new LuaField[]{
			new LuaField("currentDeltaSeconds", get_currentDeltaSeconds, set_currentDeltaSeconds),
			new LuaField("timezoneDeltaHours", get_timezoneDeltaHours, set_timezoneDeltaHours),
			new LuaField("origin", get_origin, set_origin),
		};

		LuaScriptMgr.RegisterLib(L, "GameTime", typeof(GameTime), regs, fields, typeof(object));
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGameTime(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only a zero-argument call constructs a GameTime. Any argument makes New report a Lua
		// error instead.
		if (count == 0)
		{
			GameTime obj = new GameTime();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: GameTime.New");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_currentDeltaSeconds(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GameTime.currentDeltaSeconds);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_timezoneDeltaHours(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GameTime.timezoneDeltaHours);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_origin(System.IntPtr L)
	{
		// The DateTime is pushed with PushValue, the same call used for the DateTime result of
		// GetClosestWeekWithHour, rather than Push.
		LuaScriptMgr.PushValue(L, GameTime.origin);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_currentDeltaSeconds(System.IntPtr L)
	{
		// The new value comes from stack index 3, not 1, as in every setter here. It is stored as
		// read, without the int cast the other setter applies.
		GameTime.currentDeltaSeconds = LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_timezoneDeltaHours(System.IntPtr L)
	{
		// The cast truncates toward zero, so assigning 5.5 from Lua stores 5 hours.
		GameTime.timezoneDeltaHours = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_origin(System.IntPtr L)
	{
		// The value is fetched through GetNetObject with DateTime as the expected type and then
		// cast to DateTime.
		GameTime.origin = (System.DateTime)LuaScriptMgr.GetNetObject(L, 3, typeof(System.DateTime));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCurrentServerTime(System.IntPtr L)
	{
		// Exactly three arguments are required. Each is truncated to int before the call, so 10.7
		// becomes 10.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		GameTime.SetCurrentServerTime(arg0,arg1,arg2);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CurrentLocalSeconds(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The result is a double, so fractional seconds reach Lua intact. The two methods that
		// follow work the same way.
		System.Double o = GameTime.CurrentLocalSeconds();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CurrentSecondsSinceEpoch(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.Double o = GameTime.CurrentSecondsSinceEpoch();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CurrentDaySeconds(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.Double o = GameTime.CurrentDaySeconds();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentTime(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is truncated to int, and the string that GameTime builds from it is
		// pushed back.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.String o = GameTime.GetCurrentTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClosestWeekWithHour(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.DateTime o = GameTime.GetClosestWeekWithHour(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClosestWeekWithSeconds(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		// Here the result is an int and goes out through Push. Its sibling GetClosestWeekWithHour
		// returns a DateTime and uses PushValue instead.
		System.Int32 o = GameTime.GetClosestWeekWithSeconds(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClosestWeekWithString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.String o = GameTime.GetClosestWeekWithString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// GetClassType pushes this Type so Lua can obtain the GameTime type itself rather than an
	/// instance.
	/// </summary>
	static System.Type classType = typeof(GameTime);
}
