// Stand-in for the uLua LuaInterface binding layer, written over KeraLua: the small raw-API
// surface the wraps call (LuaDLL), the callback delegate and its AOT attribute, and LuaTypes.
using System;

namespace LuaInterface
{
    /// <summary>Lua value types, numbered as in lua.h.</summary>
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    /// <summary>A C# function callable from Lua; returns how many results it pushed.</summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    /// <summary>Marks Lua callbacks for AOT builds; has no effect here.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t)
        {
        }
    }

    /// <summary>
    /// A Lua error raised from C#. Every C# function registered with Lua runs inside a trampoline
    /// that turns this (and any other exception) into a Lua error with the same message.
    /// </summary>
    public class LuaScriptException : Exception
    {
        public LuaScriptException(string message) : base(message)
        {
        }
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr luaState)
        {
            return KeraLua.Lua.FromIntPtr(luaState).GetTop();
        }

        public static LuaTypes lua_type(IntPtr luaState, int index)
        {
            return (LuaTypes)(int)KeraLua.Lua.FromIntPtr(luaState).Type(index);
        }

        public static double lua_tonumber(IntPtr luaState, int index)
        {
            return KeraLua.Lua.FromIntPtr(luaState).ToNumber(index);
        }

        /// <summary>
        /// Raises a Lua error with the message. It never returns: it throws a LuaScriptException
        /// that the calling function's trampoline turns into the Lua error (no longjmp through
        /// .NET frames).
        /// </summary>
        public static int luaL_error(IntPtr luaState, string message)
        {
            throw new LuaScriptException(message);
        }
    }
}
