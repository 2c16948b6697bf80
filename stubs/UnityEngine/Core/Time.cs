// Stand-in for the Unity engine: Time, advanced by Host.Step by a fixed step scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FixedStep = 1f / 30f;

        internal static double timeAsDouble;
        internal static double realtimeAsDouble;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime => FixedStep * timeScale;

        public static float unscaledDeltaTime => FixedStep;

        public static float time => (float)timeAsDouble;

        public static float unscaledTime => (float)realtimeAsDouble;

        public static float realtimeSinceStartup => (float)realtimeAsDouble;

        // The frame being run; between two Host.Step calls, the next one.
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            timeAsDouble += deltaTime;
            realtimeAsDouble += unscaledDeltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            timeAsDouble = 0;
            realtimeAsDouble = 0;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
