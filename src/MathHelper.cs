/*
 * Converts 64-bit unsigned values that Lua holds as LuaStringBuffer payloads to and from decimal
 * strings, splits them into high and low 32-bit halves, and compares two of them. Byte order
 * follows BitConverter, that is, the machine's endianness. Every method logs caught exceptions and
 * returns a fallback value.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// 复杂的数学计算
/// </summary>
public class MathHelper
{
    public static string XI64ToStr(LuaStringBuffer buff)
    {
        try
        {
            // Reads the first 8 bytes. A null or shorter buffer throws, and the method then
            // returns "0".
            ulong val = BitConverter.ToUInt64(buff.buffer, 0);
            return Convert.ToString(val);
        }
        catch (Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
        return "0";
    }

    public static LuaStringBuffer StrI64ToStr(string buff)
    {
        try
        {
            // A non-numeric, negative or too-large string throws and falls through to an 8-byte
            // zero buffer.
            ulong val = Convert.ToUInt64(buff);
            byte[] bytes = BitConverter.GetBytes(val);
            return new LuaStringBuffer(bytes);
        }
        catch (Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
        byte[] defaultBytes = BitConverter.GetBytes(0UL);
        return new LuaStringBuffer(defaultBytes);
    }

    public static uint XI64ToHIGH32(LuaStringBuffer buff)
    {
        try
        {
            ulong val = BitConverter.ToUInt64(buff.buffer, 0);
            // For example, 0x0000000500000007 gives 5 here and 7 from XI64ToLOW32.
            return (uint)(val >> 32);
        }
        catch (Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
        return 0;
    }

    public static uint XI64ToLOW32(LuaStringBuffer buff)
    {
        try
        {
            ulong val = BitConverter.ToUInt64(buff.buffer, 0);
            return (uint)(val & 0xFFFFFFFF);
        }
        catch (Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
        return 0;
    }

    public static int XI64Compare(LuaStringBuffer buff1, LuaStringBuffer buff2){
        try
        {
            ulong val1 = BitConverter.ToUInt64(buff1.buffer, 0);
            ulong val2 = BitConverter.ToUInt64(buff2.buffer, 0);
            if(val1 > val2)
                return 1;
            if(val1 < val2)
                return -1;
            return 0;
        }
        catch (Exception e)
        {
            Debug.LogError("C# exception "+e.Message);
        }
        // If either buffer cannot be read, the result is 1, the same as when buff1 is greater.
        return 1;
    }
}
