// Stand-in for the Unity.IO.Compression library's DeflateInput: the not-yet-encoded part of a byte array.
using System;

namespace Unity.IO.Compression
{
    /// <summary>
    /// A window over <see cref="Buffer"/>: the <see cref="Count"/> bytes from <see cref="StartIndex"/> are
    /// still to be encoded. <see cref="ConsumeBytes"/> moves the window past bytes that were written out.
    /// </summary>
    internal class DeflateInput
    {
        internal byte[] Buffer { get; set; }

        internal int Count { get; set; }

        internal int StartIndex { get; set; }

        internal void ConsumeBytes(int n)
        {
            if (n < 0 || n > Count)
            {
                throw new ArgumentOutOfRangeException(nameof(n), n, "must be between 0 and Count (" + Count + ")");
            }
            StartIndex += n;
            Count -= n;
        }
    }
}
