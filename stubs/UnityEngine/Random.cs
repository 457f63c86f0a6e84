// Stand-in for the Unity engine: Random, backed by one System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private const int Steps = 1 << 24;
        private static readonly System.Random s_random = new System.Random();

        // In [0, 1], both ends included as in Unity.
        public static float value
        {
            get { return s_random.Next(Steps + 1) / (float)Steps; }
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // max excluded; Unity returns min when the range is empty and (max, min] when reversed.
        public static int Range(int min, int max)
        {
            if (max > min)
            {
                return (int)(min + s_random.NextInt64((long)max - min));
            }
            if (max < min)
            {
                return (int)(min - s_random.NextInt64((long)min - max));
            }
            return min;
        }
    }
}
