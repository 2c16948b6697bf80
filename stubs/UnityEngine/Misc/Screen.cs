// Stand-in for the Unity engine: Screen, the window's size and mode (state the host may change).
namespace UnityEngine
{
    public static class Screen
    {
        static Screen()
        {
            Reset();
            Host.Resetting += Reset;
        }

        /// <summary>
        /// Settable here; read-only in Unity.
        /// </summary>
        public static int height { get; set; }
        public static bool fullScreen { get; set; }

        private static void Reset()
        {
            height = 1080;
            fullScreen = true;
        }
    }
}
