// Stand-in for Unity's Random.
using System;

namespace UnityEngine
{
    public sealed class Random
    {
        static readonly System.Random s_Random = new System.Random();

        // A float in [0, 1], both ends included.
        public static float value
        {
            get
            {
                lock (s_Random)
                {
                    return (float)(s_Random.Next(0, int.MaxValue) / (double)(int.MaxValue - 1));
                }
            }
        }

        // A float in [min, max], both ends included (min > max gives a value in [max, min]).
        public static float Range(float min, float max)
        {
            float result = (float)(min + (max - (double)min) * value);
            float lo = Math.Min(min, max);
            float hi = Math.Max(min, max);
            return result < lo ? lo : (result > hi ? hi : result);
        }

        // An int in [min, max) (min > max gives one in (max, min]; min == max gives min).
        public static int Range(int min, int max)
        {
            lock (s_Random)
            {
                if (min < max)
                {
                    return (int)(min + s_Random.NextInt64((long)max - min));
                }
                if (min > max)
                {
                    return (int)(min - s_Random.NextInt64((long)min - max));
                }
                return min;
            }
        }
    }
}
