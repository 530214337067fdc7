/*
 * Writes one deflate stored (uncompressed) block. It writes a 3-bit header, aligns to a byte
 * boundary, writes LEN and its complement NLEN, then copies raw input bytes and consumes them from
 * the input.
 */
using System;

namespace Unity.IO.Compression
{
    internal class CopyEncoder
    {
        private const int PaddingSize = 5;
        private const int MaxUncompressedBlockSize = 65536;

        public CopyEncoder() { }

        // Get a block whose size must not exceed the available output size.
        // If isFinal is set, BFINAL is written as 1.
        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            int count = 0;
            if (input != null)
            {
                // The payload is limited by the remaining input and by free output space minus the
                // padding reserve and pending bits. It is then capped at 65531. For example,
                // 100000 input bytes with ample room yields 65531.
                count = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                if (count > MaxUncompressedBlockSize - PaddingSize)
                    count = MaxUncompressedBlockSize - PaddingSize;
            }

            if (isFinal)
            {
                // The low bit is BFINAL and the two bits above it are block type 00 (stored), so 1
                // marks the last block.
                output.WriteBits(3, 0x1);
            }
            else
            {
                output.WriteBits(3, 0x0);
            }
            // LEN must start on a byte boundary in a stored block, so pending header bits are
            // flushed first.
            output.FlushBits();

            WriteLenNLen((ushort)count, output);

            if (input != null && count > 0)
            {
                output.WriteBytes(input.Buffer, input.StartIndex, count);
                input.ConsumeBytes(count);
            }
        }

        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            output.WriteUInt16(len);

            // NLEN is the bitwise complement of LEN; for example, LEN 5 (0x0005) gives 0xFFFA.
            ushort inverseLen = (ushort)~len;
            output.WriteUInt16(inverseLen);
        }
    }
}
