/*
 * Exposes SurfaceBinReader to Lua by registering a constructor, a class-type getter and
 * GetSurface, with MapBinReaderBase named as the base type. Each callback reads its arguments from
 * the Lua stack and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class SurfaceBinReaderWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("GetSurface", GetSurface),
            new LuaMethod("New", _CreateSurfaceBinReader),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
        };

        // Scripts reach these bindings under the name "SurfaceBinReader"; the empty fields array
        // exposes no properties.
        LuaScriptMgr.RegisterLib(L, "SurfaceBinReader", typeof(SurfaceBinReader), regs, fields, typeof(MapBinReaderBase));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateSurfaceBinReader(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only an argument-free call constructs; any arguments raise a Lua error.
        if (count == 0)
        {
            SurfaceBinReader obj = new SurfaceBinReader();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: SurfaceBinReader.New");
        return 0;
    }

    static Type classType = typeof(SurfaceBinReader);

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetSurface(IntPtr L)
    {
        // Self sits at index 1, column and row at 2 and 3.
        LuaScriptMgr.CheckArgsCount(L, 5);
        SurfaceBinReader obj = (SurfaceBinReader)LuaScriptMgr.GetNetObjectSelf(L, 1, "SurfaceBinReader");
        // The cast truncates, so 2.9 becomes column 2.
        int col = (int)LuaScriptMgr.GetNumber(L, 2);
        int row = (int)LuaScriptMgr.GetNumber(L, 3);
        int leftWeight;
        int rightWeight;
        obj.GetSurface(col, row, out leftWeight, out rightWeight);
        // Lua receives leftWeight then rightWeight as two results.
        LuaScriptMgr.Push(L, leftWeight);
        LuaScriptMgr.Push(L, rightWeight);
        return 2;
    }
}
