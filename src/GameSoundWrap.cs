/// <summary>
/// Exposes the static GameSound API to Lua as a library named GameSound. Register builds a table of
/// Lua-callable functions and hands it to LuaScriptMgr.RegisterLib; no fields are exposed. Each
/// callback reads its arguments from the Lua stack by position, converts them to C# types, calls
/// the matching static GameSound method, and returns how many values it pushed back. New builds an
/// instance only when it is called with no arguments.
/// </summary>
public class GameSoundWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("PlaySoundEffect", PlaySoundEffect),
			new LuaMethod("StopSoundEffect", StopSoundEffect),
			new LuaMethod("PreloadSoundEffects", PreloadSoundEffects),
			new LuaMethod("ClearSoundEffects", ClearSoundEffects),
			new LuaMethod("New", _CreateGameSound),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]{
		};

		LuaScriptMgr.RegisterLib(L, "GameSound", typeof(GameSound), regs, fields, typeof(object));
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGameSound(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Any argument count other than zero skips construction and reports a Lua error.
		if (count == 0)
		{
			GameSound obj = new GameSound();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: GameSound.New");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySoundEffect(System.IntPtr L)
	{
		// The exact count of three is checked before any argument is read from the stack.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The cast truncates the Lua number toward zero, so 2.9 arrives as 2.
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
		GameSound.PlaySoundEffect(arg0,arg1,arg2);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopSoundEffect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		GameSound.StopSoundEffect(arg0);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PreloadSoundEffects(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
		GameSound.PreloadSoundEffects(arg0);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearSoundEffects(System.IntPtr L)
	{
		// Passing any argument from Lua fails this check even though ClearSoundEffects takes none.
		LuaScriptMgr.CheckArgsCount(L, 0);
		GameSound.ClearSoundEffects();
		return 0;
	}
	
	/// <summary>
	/// GetClassType pushes this Type object rather than an instance.
	/// </summary>
	static System.Type classType = typeof(GameSound);
}
