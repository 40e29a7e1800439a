// Stand-in for the Unity engine: Random, a seedable xorshift generator with Unity's range rules.
using System;

namespace UnityEngine
{
    public sealed class Random
    {
        private static int seedValue;
        private static uint s0;
        private static uint s1;
        private static uint s2;
        private static uint s3;

        static Random()
        {
            seed = Environment.TickCount;
        }

        // Setting the seed restarts the sequence, so the same seed gives the same numbers.
        public static int seed
        {
            get { return seedValue; }
            set
            {
                seedValue = value;
                s0 = (uint)value;
                s1 = s0 * 1812433253u + 1u;
                s2 = s1 * 1812433253u + 1u;
                s3 = s2 * 1812433253u + 1u;
            }
        }

        // A float from 0 to 1, both ends included.
        public static float value
        {
            get { return (Next() & 0x7FFFFFu) / 8388607f; }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = value * 2f * Mathf.PI;
                float radius = Mathf.Sqrt(value);
                return new Vector2(radius * Mathf.Cos(angle), radius * Mathf.Sin(angle));
            }
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // min included, max excluded; with max below min the result lies in (max, min]; equal ends give min.
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            if (min < max)
            {
                return (int)(min + Next() % (uint)((long)max - min));
            }
            return (int)(min - Next() % (uint)((long)min - max));
        }

        private static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1;
            s1 = s2;
            s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }
    }
}
