// Stand-in for Unity's UnityEngine.Texture2D: a size and its pixels, bottom row first.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            pixels = (Color[])colors.Clone();
        }

        // Uploads the pixels to the GPU in Unity; nothing is drawn here.
        public void Apply()
        {
        }

        // Reads a PNG: its size from the IHDR chunk, and its pixels when they are 8-bit greyscale, RGB or
        // RGBA, not interlaced (the IDAT chunks' zlib stream, each row unfiltered); other PNGs keep clear
        // pixels. Data that is no PNG gives an 8x8 red image, as Unity's red "?" image for data it cannot
        // read.
        internal void LoadPng(byte[] data)
        {
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            bool png = data != null && data.Length >= 29 && data.AsSpan(0, 8).SequenceEqual(signature)
                && Encoding.ASCII.GetString(data, 12, 4) == "IHDR";
            width = png ? BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)) : 8;
            height = png ? BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)) : 8;
            pixels = new Color[width * height];
            if (!png)
            {
                Array.Fill(pixels, new Color(1f, 0f, 0f, 1f));
                return;
            }
            int channels = data[25] == 0 ? 1 : data[25] == 2 ? 3 : data[25] == 6 ? 4 : 0;
            if (data[24] != 8 || channels == 0 || data[28] != 0)
            {
                return;
            }
            MemoryStream compressed = new MemoryStream();
            for (int at = 8; at + 8 <= data.Length; )
            {
                int length = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(at));
                if (length < 0 || at + 12 + length > data.Length)
                {
                    break;
                }
                if (Encoding.ASCII.GetString(data, at + 4, 4) == "IDAT")
                {
                    compressed.Write(data, at + 8, length);
                }
                at += 12 + length;
            }
            compressed.Position = 0;
            int stride = width * channels;
            byte[] raw = new byte[(stride + 1) * height];
            try
            {
                using ZLibStream inflate = new ZLibStream(compressed, CompressionMode.Decompress);
                inflate.ReadExactly(raw);
            }
            catch (Exception e) when (e is InvalidDataException || e is EndOfStreamException)
            {
                return;
            }
            byte[] row = new byte[stride], previous = new byte[stride];
            for (int y = 0; y < height; ++y)
            {
                int filter = raw[y * (stride + 1)];
                for (int x = 0; x < stride; ++x)
                {
                    int a = x >= channels ? row[x - channels] : 0, b = previous[x], c = x >= channels ? previous[x - channels] : 0;
                    int predicted = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? Paeth(a, b, c) : 0;
                    row[x] = (byte)(raw[y * (stride + 1) + 1 + x] + predicted);
                }
                // PNG rows run top first; Unity's pixels bottom row first.
                for (int x = 0; x < width; ++x)
                {
                    int p = x * channels;
                    float r = row[p] / 255f, g = row[p + (channels > 1 ? 1 : 0)] / 255f, bl = row[p + (channels > 1 ? 2 : 0)] / 255f;
                    pixels[(height - 1 - y) * width + x] = new Color(r, g, bl, channels == 4 ? row[p + 3] / 255f : 1f);
                }
                (row, previous) = (previous, row);
            }
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }
    }
}
