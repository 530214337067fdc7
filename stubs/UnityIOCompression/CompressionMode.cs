// Stand-in for the Unity.IO.Compression library's CompressionMode enum.
namespace Unity.IO.Compression
{
    /// <summary>
    /// Whether a <see cref="GZipStream"/> reads compressed data (Decompress) or writes it (Compress).
    /// </summary>
    public enum CompressionMode
    {
        Decompress = 0,
        Compress = 1,
    }
}
