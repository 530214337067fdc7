/*
 * Exposes the three GridLayoutGroup.Constraint values and an int-to-enum converter to Lua as one
 * library table. Each entry in enums pairs a Lua key with a C# callback that pushes its value onto
 * the Lua stack and returns 1, the count of results left for Lua.
 */
using System;
using LuaInterface;
using UnityEngine.UI;

public class GridLayoutGroup_ConstraintWrap
{
    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.GridLayoutGroup.Constraint", typeof(GridLayoutGroup.Constraint), enums);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetFlexible(IntPtr L)
    {
        LuaScriptMgr.Push(L, GridLayoutGroup.Constraint.Flexible);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetFixedColumnCount(IntPtr L)
    {
        LuaScriptMgr.Push(L, GridLayoutGroup.Constraint.FixedColumnCount);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetFixedRowCount(IntPtr L)
    {
        LuaScriptMgr.Push(L, GridLayoutGroup.Constraint.FixedRowCount);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // lua_tonumber yields a double, and the cast truncates it, so 1.9 becomes 1.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // The cast does no range check, so an int outside the three declared values still becomes
        // a Constraint and is pushed as is.
        GridLayoutGroup.Constraint o = (GridLayoutGroup.Constraint)arg0;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    /// <summary>
    /// Each name here becomes the key Lua code uses on the registered table, for example
    /// Constraint.FixedRowCount.
    /// </summary>
    static LuaMethod[] enums = new LuaMethod[]{
        new LuaMethod("Flexible", GetFlexible),
        new LuaMethod("FixedColumnCount", GetFixedColumnCount),
        new LuaMethod("FixedRowCount", GetFixedRowCount),
        new LuaMethod("IntToEnum",IntToEnum)
    };

}
