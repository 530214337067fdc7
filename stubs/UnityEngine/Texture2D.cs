// Stand-in for Unity's UnityEngine.Texture2D: a size and its pixels, bottom row first.
using System;
using System.Buffers.Binary;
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

        // Takes the size from a PNG's header, the IHDR chunk after the 8-byte signature (width and
        // height big-endian at bytes 16 and 20); the pixels are not decoded and start clear. Data that
        // is no PNG gives an 8x8 red image, as Unity's red "?" image for data it cannot read.
        internal void LoadPng(byte[] data)
        {
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            bool png = data != null && data.Length >= 24 && data.AsSpan(0, 8).SequenceEqual(signature)
                && Encoding.ASCII.GetString(data, 12, 4) == "IHDR";
            width = png ? BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)) : 8;
            height = png ? BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)) : 8;
            pixels = new Color[width * height];
            if (!png)
            {
                Array.Fill(pixels, new Color(1f, 0f, 0f, 1f));
            }
        }
    }
}
