// Stand-in for the Unity.IO.Compression library's OutputBuffer: a byte array written by a DEFLATE bit writer.
using System;

namespace Unity.IO.Compression
{
    /// <summary>
    /// Writes into a fixed byte array. Bits go in LSB-first as DEFLATE packs them: the first bit written
    /// is bit 0 of its byte. Whole bytes are stored as soon as 8 bits are pending, so fewer than 8 bits
    /// ever wait in <see cref="BitsInBuffer"/>; <see cref="FlushBits"/> pads them with zeros to a byte.
    /// Multi-byte values are little-endian.
    /// </summary>
    internal class OutputBuffer
    {
        private readonly byte[] byteBuffer;
        private int pos;
        private uint bitBuf;
        private int bitCount;

        internal OutputBuffer(byte[] output)
        {
            if (output == null)
            {
                throw new ArgumentNullException(nameof(output));
            }
            byteBuffer = output;
        }

        /// <summary>Whole bytes stored so far (pending bits not counted).</summary>
        internal int BytesWritten
        {
            get { return pos; }
        }

        /// <summary>Room left in the array, in bytes (pending bits not counted).</summary>
        internal int FreeBytes
        {
            get { return byteBuffer.Length - pos; }
        }

        /// <summary>Bits written but not yet stored as a byte (0 to 7).</summary>
        internal int BitsInBuffer
        {
            get { return bitCount; }
        }

        /// <summary>Writes the low <paramref name="n"/> bits (0 to 24) of <paramref name="bits"/>, LSB first.</summary>
        internal void WriteBits(int n, uint bits)
        {
            if (n < 0 || n > 24)
            {
                throw new ArgumentOutOfRangeException(nameof(n), n, "must be between 0 and 24");
            }
            if (n == 0)
            {
                return;
            }
            bitBuf |= (bits & ((1u << n) - 1)) << bitCount;
            bitCount += n;
            while (bitCount >= 8)
            {
                StoreByte((byte)bitBuf);
                bitBuf >>= 8;
                bitCount -= 8;
            }
        }

        /// <summary>Stores pending bits as one byte, padded with zero bits, so output is byte-aligned.</summary>
        internal void FlushBits()
        {
            if (bitCount > 0)
            {
                StoreByte((byte)bitBuf);
                bitBuf = 0;
                bitCount = 0;
            }
        }

        internal void WriteBytes(byte[] byteArray, int offset, int count)
        {
            if (byteArray == null)
            {
                throw new ArgumentNullException(nameof(byteArray));
            }
            if (offset < 0 || count < 0 || count > byteArray.Length - offset)
            {
                throw new ArgumentOutOfRangeException(nameof(count), "offset " + offset + " and count " + count + " are outside the array");
            }
            if (bitCount == 0)
            {
                if (count > FreeBytes)
                {
                    throw new InvalidOperationException("output buffer full: " + count + " bytes do not fit in " + FreeBytes);
                }
                Buffer.BlockCopy(byteArray, offset, byteBuffer, pos, count);
                pos += count;
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    WriteBits(8, byteArray[offset + i]);
                }
            }
        }

        /// <summary>Writes 16 bits, low byte first.</summary>
        internal void WriteUInt16(ushort value)
        {
            WriteBits(16, value);
        }

        private void StoreByte(byte b)
        {
            if (pos >= byteBuffer.Length)
            {
                throw new InvalidOperationException("output buffer full");
            }
            byteBuffer[pos++] = b;
        }
    }
}
