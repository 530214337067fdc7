/*
 * Checks calls into wrapped C# types from a fresh Lua state, both the results and the errors Lua
 * sees.
 */
using System;
using Xunit;

// The wraps as Lua calls them through the binding layer that LuaScriptMgr.Start sets up.
public class LuaBindingTests
{
    static void StartLua()
    {
        GameWorld.Reset();
        LuaScriptMgr.Init();
        LuaScriptMgr.Instance.Start();
    }

    [Fact]
    public void WrapCalledWithWrongArgumentsRaisesLuaErrorThatPcallCatches()
    {
        StartLua();
        object[] created = GameWorld.Lua("return pcall(RBinReader.New, 1)");
        Assert.Equal(false, created[0]);
        Assert.Equal("invalid arguments to method: RBinReader.New", created[1]);

        // ReadInt on a reader never opened also raises an error that pcall catches.
        object[] counted = GameWorld.Lua("local r = RBinReader.New() return pcall(r.ReadInt, r)");
        Assert.Equal(false, counted[0]);
        Assert.NotNull(counted[1]);
        // A chunk after the caught errors still runs, so the state stays usable.
        Assert.Equal("still running", GameWorld.Lua("return 'still running'")[0]);
    }

    [Fact]
    public void WrappedObjectMethodsCalledFromLua()
    {
        StartLua();
        GameWorld.WritePatch("test.bin", new byte[] { 42, 0, 0, 0, 7, 0 });
        // Bytes 42,0,0,0 read as a 4-byte little-endian int give 42, and 7,0 read as 2-byte
        // unsigned give 7.
        object[] read = GameWorld.Lua("local r = RBinReader.New() local ok = r:Open('test.bin') return ok, r:ReadInt(4), r:ReadUInt(2)");
        Assert.Equal(true, read[0]);
        Assert.Equal(42, Convert.ToInt32(read[1]));
        Assert.Equal(7, Convert.ToInt32(read[2]));
    }
}
