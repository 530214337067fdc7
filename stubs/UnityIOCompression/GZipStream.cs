// Stand-in for the Unity.IO.Compression library's GZipStream: hands every call on to System.IO.Compression.GZipStream.
using System;
using System.IO;

namespace Unity.IO.Compression
{
    /// <summary>
    /// A gzip stream over another stream. Decompress reads gzip data from the inner stream; Compress
    /// writes gzip data to it. Disposing this stream disposes the inner stream too.
    /// </summary>
    public class GZipStream : Stream
    {
        private readonly System.IO.Compression.GZipStream inner;

        public GZipStream(Stream stream, CompressionMode mode)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            System.IO.Compression.CompressionMode systemMode;
            switch (mode)
            {
                case CompressionMode.Decompress:
                    systemMode = System.IO.Compression.CompressionMode.Decompress;
                    break;
                case CompressionMode.Compress:
                    systemMode = System.IO.Compression.CompressionMode.Compress;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode));
            }
            // Compress writes bytes from System.IO.Compression's encoder, so they need not match
            // the library's output byte for byte, though any gzip reader decodes them.
            inner = new System.IO.Compression.GZipStream(stream, systemMode);
        }

        public override bool CanRead
        {
            get { return inner.CanRead; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return inner.CanWrite; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override void Flush()
        {
            inner.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return inner.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            inner.Write(buffer, offset, count);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    inner.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
