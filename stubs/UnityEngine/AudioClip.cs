// Stand-in for Unity's UnityEngine.AudioClip.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class AudioClip : UnityEngine.Object
    {
        // In seconds: samples / frequency.
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        // Reads a WAV file's header: the "fmt " chunk's channels, sample rate and bits per sample, and
        // the "data" chunk's size for the sample count. Null when data is no RIFF WAVE file.
        internal static AudioClip FromWav(byte[] data)
        {
            if (data == null || data.Length < 12 || System.Text.Encoding.ASCII.GetString(data, 0, 4) != "RIFF"
                || System.Text.Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
            {
                return null;
            }
            int channels = 0, frequency = 0, bits = 0;
            for (int at = 12; at + 8 <= data.Length; )
            {
                string id = System.Text.Encoding.ASCII.GetString(data, at, 4);
                int size = BitConverter.ToInt32(data, at + 4);
                if (id == "fmt " && at + 24 <= data.Length)
                {
                    channels = BitConverter.ToInt16(data, at + 10);
                    frequency = BitConverter.ToInt32(data, at + 12);
                    bits = BitConverter.ToInt16(data, at + 22);
                }
                else if (id == "data" && channels > 0 && bits > 0)
                {
                    return new AudioClip { channels = channels, frequency = frequency, samples = size / (channels * ((bits + 7) / 8)) };
                }
                // Chunks are padded to an even size.
                at += 8 + size + (size & 1);
            }
            return null;
        }
    }
}
