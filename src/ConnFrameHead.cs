/*
 * Encodes and decodes the fixed frame header that comes before each message on the connection.
 * NetThread packs one into the start of each outgoing buffer, and unpacks one from each 20-byte
 * read before it reads the body. Fields use BitConverter's host byte order at fixed offsets: flag
 * at 0, cmd at 2, bodylen at 4, magic at 8 and seqid at 12.
 */
using System;

/*
 * header格式:
 * 
 *  0 1                         16                              31
 *  +-------+-------+-----------+---------------+---------------+ 
 *  | flag  |  cmd  | bodylen   | magic num     |
 *  +---------------+-----------+---------------+---------------+
 *  |                            seqid
 *  +-------------------------------------------+---------------+
 *  | 
 *  +---------------+ 
 * */
public class ConnFrameHead
{
    public ushort flag { get; set; }

    public ushort cmd { get; set; }

    public int magic { get; set; }

    public int bodylen { get; set; }

    public int seqid { get; set; }

    public int reserved { get; set; }

    /// <summary>
    /// Both threads read and reserve this many header bytes. Pack and Unpack touch only bytes 0 to
    /// 15, and reserved is neither written nor read.
    /// </summary>
    public static int ByteSize
    {
        get
        {
            return 20;
        }
    }

    public ConnFrameHead()
    {
    }

    /// <summary>
    /// Returns -1 without changing any field if fewer than ByteSize bytes are given, otherwise 0.
    /// Nothing here checks flag or magic.
    /// </summary>
    public int Unpack(byte[] buffer)
    {
        if (buffer.Length < ByteSize)
        {
            return (int)(-1);
        }

        int temp = 0;
        flag = BitConverter.ToUInt16(buffer, temp);
        temp += 2;
        cmd = BitConverter.ToUInt16(buffer, temp);
        temp += 2;
        bodylen = BitConverter.ToInt32(buffer, temp);
        temp += 4;
        magic = BitConverter.ToInt32(buffer, temp);
        temp += 4;
        seqid = BitConverter.ToInt32(buffer, temp);
        temp += 4;

        return (int)(0);
    }

    /// <summary>
    /// The buffer must hold at least 16 bytes; NetThread sizes it to ByteSize plus bodylen.
    /// </summary>
    public void Pack(byte[] buffer)
    {
        int temp = 0;
        Buffer.BlockCopy(BitConverter.GetBytes(flag), 0, buffer, temp, 2);
        temp += 2;
        Buffer.BlockCopy(BitConverter.GetBytes(cmd), 0, buffer, temp, 2);
        temp += 2;
        Buffer.BlockCopy(BitConverter.GetBytes(bodylen), 0, buffer, temp, 4);
        temp += 4;
        Buffer.BlockCopy(BitConverter.GetBytes(magic), 0, buffer, temp, 4);
        temp += 4;
        Buffer.BlockCopy(BitConverter.GetBytes(seqid), 0, buffer, temp, 4);
        temp += 4;
    }
}
