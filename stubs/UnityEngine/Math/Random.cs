// Stand-in for the Unity engine: Random, the engine's global random numbers on System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private const int FloatSteps = 1 << 24;
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // 0..1, both ends included.
        public static float value => generator.Next(FloatSteps + 1) / (float)FloatSteps;

        // min..max, both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        // min..max-1; min when the range is empty.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive > minInclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive;
        }
    }
}
