/*
 * Tests the map readers, GameTime and MathHelper, first once through Lua, then by calling the C#
 * directly. Map files are built in memory with MapFile, written under patches/mapConfig and read
 * by new reader instances. GameTime's two static offsets are set by some tests and put back to 0
 * by Dispose, which xUnit calls after each test on that test's own instance of this class.
 */
using System;
using System.Linq;
using Xunit;

// Map readers over .sbin files in the patches folder, GameTime and MathHelper: each job once from
// Lua through its wrap, then the rules directly.
public class MapTimeMathTests : IDisposable
{
    public void Dispose()
    {
        GameTime.currentDeltaSeconds = 0;
        GameTime.timezoneDeltaHours = 0;
    }

    static void StartLua()
    {
        GameWorld.Reset();
        LuaScriptMgr.Init();
        LuaScriptMgr.Instance.Start();
    }

    // Header: unit count and unit size (4 bytes each), then the points (or country bytes).
    static byte[] MapFile(int unitSize, int bytes, byte fill = 0)
    {
        // e.g. MapFile(3, 1470000) is 1470008 bytes: count 490000 (700*700), unit size 3, then the
        // body set to fill.
        byte[] data = new byte[8 + bytes];
        BitConverter.GetBytes(700 * 700).CopyTo(data, 0);
        BitConverter.GetBytes(unitSize).CopyTo(data, 4);
        Array.Fill(data, fill, 8, bytes);
        return data;
    }

    static void Land(byte[] file, int x, int y, params byte[] values)
    {
        // Three bytes per point, lines of 700 points along y: Land(file, 10, 20) writes at 8 +
        // 3*(10*700 + 20) = 21068.
        values.CopyTo(file, 8 + 3 * (x * 700 + y));
    }

    // Every map file, each point filled with the given values.
    static void WriteMaps(byte land, byte country, byte surface)
    {
        GameWorld.WritePatch("mapConfig/res_map_land.sbin", MapFile(3, 700 * 700 * 3, land));
        // Country packs four points a byte, so its body is 700*700/4 = 122500 bytes; both surface
        // files hold one byte a point and get the same fill.
        GameWorld.WritePatch("mapConfig/res_country.sbin", MapFile(1, 700 * 700 / 4, country));
        GameWorld.WritePatch("mapConfig/res_surface.sbin", MapFile(1, 700 * 700, surface));
        GameWorld.WritePatch("mapConfig/res_map_land.sbin.surface", MapFile(1, 700 * 700, surface));
    }

    [Fact]
    public void LandReaderFromLuaGivesWrittenPointsZerosOffGridAndSameBlockNeighbours()
    {
        StartLua();
        byte[] land = MapFile(3, 700 * 700 * 3);
        Land(land, 10, 20, 2, 3, 4);
        Land(land, 10, 21, 2, 3, 9);  // same block, other level
        Land(land, 9, 19, 2, 3, 1);   // same block
        Land(land, 11, 20, 2, 5, 4);  // other resource type
        Land(land, 9, 21, 0, 5, 0);   // type 0 with resource 5: not a special neighbour
        Land(land, 699, 0, 1, 6, 2);
        GameWorld.WritePatch("mapConfig/res_map_land.sbin", land);

        object[] r = GameWorld.Lua(
            "local r = MapBinReader.New() " +
            "return table.concat({r:GetLand(10, 20, 0, 0, 0)}, ','), table.concat({r:GetLand(699, 0, 0, 0, 0)}, ','), " +
            "table.concat({r:GetLand(700, 0, 0, 0, 0)}, ','), table.concat(r:GetNeighborMask(10, 20), ','), " +
            "r:GetNeighbourNum(10, 20), r:GetNeighbourNumSpecType(10, 20)");

        // Off the grid (700,0) gives zeros. The nine mask entries have 1s at positions 0, 4 and 5,
        // which are (9,19), (10,20) and (10,21) if the entries run over x-1..x+1, then y-1..y+1:
        // the points sharing type 2 and resource 3.
        Assert.Equal(new object[] { "2,3,4", "1,6,2", "0,0,0", "1,0,0,0,1,1,0,0,0", 1.0, 4.0 }, r);
    }

    [Fact]
    public void CountrySurfaceTerrainAndBinReaderFromLua()
    {
        StartLua();
        byte[] country = MapFile(1, 700 * 700 / 4);
        country[8] = 0b11_00_10_01;
        GameWorld.WritePatch("mapConfig/res_country.sbin", country);
        byte[] surface = MapFile(1, 700 * 700);
        surface[8 + 1 * 700 + 2] = 7;
        GameWorld.WritePatch("mapConfig/res_surface.sbin", surface);
        GameWorld.WritePatch("mapConfig/res_map_land.sbin.surface", surface);
        // 19 bytes: int -2 at 0, float 1.5 at 4, a long at 8, and 'hé' as three UTF-8 bytes at 16.
        byte[] bin = new byte[19];
        BitConverter.GetBytes(-2).CopyTo(bin, 0);
        BitConverter.GetBytes(1.5f).CopyTo(bin, 4);
        BitConverter.GetBytes(123456789012L).CopyTo(bin, 8);
        "hé"u8.ToArray().CopyTo(bin, 16);
        GameWorld.WritePatch("data/x.bin", bin);

        object[] r = GameWorld.Lua(
            "local c = MapCountryBinReader.New() " +
            "local s, t, u = MapSurfaceBinReader.New(), MapTerrainBinReader.New(), SurfaceBinReader.New() " +
            "local b = RBinReader.New() local opened = b:Open('data/x.bin') " +
            "local i = b:ReadInt(4) b:SetCurPos(0) local ui, ui2 = b:ReadUInt(4), b:ReadUInt(2) b:SetCurPos(4) " +
            "local f, l, str = b:ReadFloat(), b:ReadInt64(), b:ReadString(3) b:Close() " +
            "return c:GetCountry(0, 0) .. c:GetCountry(0, 1) .. c:GetCountry(0, 2) .. c:GetCountry(0, 3), " +
            "table.concat({s:GetMapSurface(1, 2, 0, 0)}, ','), table.concat({t:GetMapTerrain(1, 2, 0, 0, 0)}, ','), " +
            "table.concat({u:GetSurface(1, 2, 0, 0)}, ','), opened, i, ui, ui2, f, l, str");

        // Bytes 0..3 read unsigned give 4294967294 (2^32 - 2, the bits of -2); the 2-byte read
        // then takes bytes 4..5, the low zero bytes of 1.5f, hence 0. The stored 7 comes back
        // whole from GetMapSurface and split by the terrain and surface readers, as in the theory
        // below.
        Assert.Equal(new object[] { "3021", "0,7", "0,3,1", "3,5", true, -2.0, 4294967294.0, 0.0, 1.5, 123456789012.0, "hé" }, r);
    }

    [Fact]
    public void ServerTimeFromLuaAnHourAheadMovesEpochSecondsBy3600()
    {
        StartLua();
        // The server time is set one hour ahead of the current clock, keeping its microseconds,
        // with the server zone at 8 hours.
        object[] r = GameWorld.Lua(
            "GameTime.currentDeltaSeconds = 0 local before = GameTime.CurrentSecondsSinceEpoch() local s = math.floor(before) " +
            "GameTime.SetCurrentServerTime(s + 3600, math.floor((before - s) * 1000000), 8) " +
            "return GameTime.CurrentSecondsSinceEpoch() - before, GameTime.timezoneDeltaHours, " +
            "GameTime.CurrentDaySeconds(), GameTime.CurrentLocalSeconds(), GameTime.GetCurrentTime(86400 + 3661)");

        Assert.InRange((double)r[0], 3599.99, 3601);
        double localHours = TimeZoneInfo.Local.GetUtcOffset(new DateTime(1970, 1, 1)).TotalHours;
        // timezoneDeltaHours is the server zone less the local one at the epoch, truncated: 8 for
        // UTC, (int)2.5 = 2 for UTC+5:30.
        Assert.Equal((double)(int)(8 - localHours), r[1]);
        // The server's midnight (UTC+8), within the last day, less any minutes the whole-hour
        // zone difference drops (a half-hour local zone).
        double day = (double)r[2];
        // e.g. UTC+5:30: 2.5 - 2 = 0.5 h, so 1800 s are dropped.
        double dropped = (8 - localHours - (int)(8 - localHours)) * 3600;
        // Both sides go through (v % 86400 + 86400) % 86400 because C# % keeps the sign of a
        // negative operand.
        Assert.Equal((dropped % 86400 + 86400) % 86400, ((day + 8 * 3600) % 86400 + 86400) % 86400);
        Assert.InRange((double)r[3] - day, 0, 86400);
        // 86400 + 3661 is one day, one hour, one minute and one second after GameTime.origin.
        Assert.Equal(GameTime.origin.AddSeconds(86400 + 3661).ToString("yyyy-MM-dd HH:mm:ss"), r[4]);
    }

    [Fact]
    public void Int64StringsFromLuaRoundTripAndCompare()
    {
        StartLua();
        object[] r = GameWorld.Lua(
            "local max = MathHelper.StrI64ToStr('18446744073709551615') " +
            "local a, b = MathHelper.StrI64ToStr('4294967298'), MathHelper.StrI64ToStr('5') " +
            "return #max, MathHelper.XI64ToStr(max), MathHelper.XI64Compare(a, b), MathHelper.XI64Compare(b, a), " +
            "MathHelper.XI64Compare(b, b), MathHelper.XI64ToHIGH32(a), MathHelper.XI64ToLOW32(a), MathHelper.XI64ToLOW32(max)");

        // StrI64ToStr gives an 8-byte buffer; 4294967298 is 2^32 + 2, so its high word is 1 and
        // its low word 2, and the maximum's low word is 4294967295.
        Assert.Equal(new object[] { 8.0, "18446744073709551615", 1.0, -1.0, 0.0, 1.0, 2.0, 4294967295.0 }, r);
    }

    /// <summary>
    /// The grid runs 0..699 on both axes, so -1 and 700 on either axis are off it.
    /// </summary>
    [Theory]
    [InlineData(-1, 0, false)]
    [InlineData(700, 0, false)]
    [InlineData(0, -1, false)]
    [InlineData(0, 700, false)]
    [InlineData(699, 699, true)]
    public void ReadersGiveZerosOffTheGrid(int x, int y, bool onGrid)
    {
        GameWorld.Reset();
        WriteMaps(1, 0xFF, 7);
        int p, t, l, sp, sl;
        new MapBinReader().GetLand(x, y, out p, out t, out l);
        new MapSurfaceBinReader().GetMapSurface(x, y, out sp, out sl);
        int[] got = { p, t, l, new MapCountryBinReader().GetCountry(x, y), sp, sl };
        new MapTerrainBinReader().GetMapTerrain(x, y, out p, out t, out l);
        new SurfaceBinReader().GetSurface(x, y, out sp, out sl);
        got = got.Concat(new[] { p, t, l, sp, sl }).ToArray();

        // With land 1, country byte 0xFF and surface 7, an on-grid point gives 1,1,1 for land, 3
        // for country (binary 11 in every 2-bit slot) and the readers' values for 7; off the grid
        // all eleven values are 0.
        int[] expected = onGrid ? new[] { 1, 1, 1, 3, 0, 7, 0, 3, 1, 3, 5 } : new int[11];
        Assert.Equal(expected, got);
    }

    [Fact]
    public void CountryPacksFourPointsAByteHighBitsFirstAlongEachLine()
    {
        GameWorld.Reset();
        byte[] country = MapFile(1, 700 * 700 / 4);
        country[8 + 174] = 0b00_00_00_01;  // points 696..699 of line 0
        country[8 + 175] = 0b11_00_10_01;  // points 0..3 of line 1
        GameWorld.WritePatch("mapConfig/res_country.sbin", country);
        MapCountryBinReader reader = new MapCountryBinReader();

        Assert.Equal(new[] { 0, 1, 3, 0, 2, 1 },
            new[] { reader.GetCountry(0, 698), reader.GetCountry(0, 699), reader.GetCountry(1, 0), reader.GetCountry(1, 1), reader.GetCountry(1, 2), reader.GetCountry(1, 3) });
    }

    /// <summary>
    /// Both 6 and 7 give 3 as the half read by terrain and surface; only the odd 7 sets the terrain
    /// effect to 1 and the surface level to 5, while GetMapSurface returns the stored byte whole.
    /// </summary>
    [Theory]
    [InlineData(6, 3, 0, 0)]
    [InlineData(7, 3, 1, 5)]
    public void SurfaceAndTerrainSplitTheStoredValue(byte stored, int half, int terrainEffect, int surfaceLevel)
    {
        GameWorld.Reset();
        WriteMaps(0, 0, stored);
        int p, t, l, sp, sl, mp, ml;
        new MapTerrainBinReader().GetMapTerrain(5, 6, out p, out t, out l);
        new SurfaceBinReader().GetSurface(5, 6, out sp, out sl);
        new MapSurfaceBinReader().GetMapSurface(5, 6, out mp, out ml);

        Assert.Equal(new[] { 0, half, terrainEffect, half, surfaceLevel, 0, stored }, new[] { p, t, l, sp, sl, mp, ml });
    }

    // The week runs Monday to Sunday; on a Sunday the end is that same day.
    [Theory]
    [InlineData("2027-01-06 10:00:00", 23, "2027-01-10 23:59:59")]
    [InlineData("2027-01-10 10:00:00", 20, "2027-01-10 20:59:59")]
    public void WeekEndIsThatWeeksSundayAtHour59m59s(string now, int hour, string end)
    {
        DateTime serverNow = DateTime.Parse(now);
        // Shifts the game clock so that its current time is the given instant, a Wednesday in the
        // first case and a Sunday in the second.
        GameTime.currentDeltaSeconds = (serverNow - GameTime.origin).TotalSeconds - GameTime.CurrentLocalSeconds();

        Assert.Equal(end, GameTime.GetClosestWeekWithString(hour));
        Assert.Equal(DateTime.Parse(end), GameTime.GetClosestWeekWithHour(hour));
        int expected = (int)(DateTime.Parse(end) - serverNow).TotalSeconds;
        // One second less is allowed, as the clock moves on between setting the offset and this
        // call.
        Assert.InRange(GameTime.GetClosestWeekWithSeconds(hour), expected - 1, expected);
    }

    /// <summary>
    /// 2^63 against 1 gives 1 only if the top bit counts as magnitude, not sign; 2^32 - 1 against
    /// 2^32 checks that the high word decides before the low one.
    /// </summary>
    [Theory]
    [InlineData(9223372036854775808UL, 1UL, 1)]
    [InlineData(4294967295UL, 4294967296UL, -1)]
    [InlineData(18446744073709551615UL, 18446744073709551615UL, 0)]
    public void CompareIsUnsignedOverAllSixtyFourBits(ulong a, ulong b, int expected)
    {
        Assert.Equal(expected, MathHelper.XI64Compare(new LuaStringBuffer(BitConverter.GetBytes(a)), new LuaStringBuffer(BitConverter.GetBytes(b))));
    }

    [Fact]
    public void BadInt64InputGivesFallbackAndLogs()
    {
        GameWorld.Reset();
        // Each bad call below falls back to "0", 0, 1 or a zero buffer and logs one 'C# exception'
        // line: nine calls, nine lines.
        LuaStringBuffer shortBuffer = new LuaStringBuffer(new byte[] { 1, 2, 3 });
        LuaStringBuffer one = new LuaStringBuffer(BitConverter.GetBytes(1UL));

        Assert.Equal("0", MathHelper.XI64ToStr(shortBuffer));
        Assert.Equal("0", MathHelper.XI64ToStr(null));
        Assert.Equal(0u, MathHelper.XI64ToHIGH32(shortBuffer));
        Assert.Equal(0u, MathHelper.XI64ToLOW32(shortBuffer));
        // A short buffer compares as greater from either side.
        Assert.Equal(1, MathHelper.XI64Compare(shortBuffer, one));
        Assert.Equal(1, MathHelper.XI64Compare(one, shortBuffer));
        // A negative string and one above 2^64 - 1 are rejected like a non-number.
        Assert.Equal(new byte[8], MathHelper.StrI64ToStr("nope").buffer);
        Assert.Equal(new byte[8], MathHelper.StrI64ToStr("-1").buffer);
        Assert.Equal(new byte[8], MathHelper.StrI64ToStr("18446744073709551616").buffer);
        Assert.Equal(9, GameWorld.Logs.Count(m => m.StartsWith("C# exception ")));
    }
}
