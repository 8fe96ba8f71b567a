// Stand-in for UnityEngine.Random: the engine is not available here.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_generator = new System.Random();

        public static void InitState(int seed) => s_generator = new System.Random(seed);

        // Max exclusive (min when the range is empty), as Unity's integer Range.
        public static int Range(int minInclusive, int maxExclusive) =>
            minInclusive < maxExclusive ? s_generator.Next(minInclusive, maxExclusive) : minInclusive;

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * (float)s_generator.NextDouble();
    }
}
