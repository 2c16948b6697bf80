// Stand-in for the Unity engine: QualitySettings (state only).
namespace UnityEngine
{
    public static class QualitySettings
    {
        static QualitySettings()
        {
            Reset();
            Host.Resetting += Reset;
        }

        public static int vSyncCount { get; set; }

        private static void Reset()
        {
            vSyncCount = 1;
        }
    }
}
