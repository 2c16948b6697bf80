// Stand-in for the Unity engine: Application, the game's paths, version and quitting.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private const string PersistentDataVariable = "RLCS_PERSISTENT_DATA";

        // RLCS_PERSISTENT_DATA when set (read on each access), else a folder under the user's local application data.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PersistentDataVariable);
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Vellezo", "Rlcs");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static string dataPath => AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        public static string version { get; set; } = "1.0";

        public static bool isPlaying => true;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        // Raised for each message the game logs (Debug), and for each exception Unity catches.
        public static event LogCallback logMessageReceived;

        // Each handler may return false to keep the game open.
        public static event Func<bool> wantsToQuit;

        // Only asks: the program sees Host.QuitRequested and calls Host.Quit().
        public static void Quit()
        {
            Host.QuitRequested = true;
        }

        internal static bool ConfirmQuit()
        {
            bool quit = true;
            foreach (Func<bool> handler in wantsToQuit?.GetInvocationList() ?? new Delegate[0])
            {
                quit &= handler();
            }
            return quit;
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        internal static void Reset()
        {
            wantsToQuit = null;
            logMessageReceived = null;
            version = "1.0";
        }
    }
}
