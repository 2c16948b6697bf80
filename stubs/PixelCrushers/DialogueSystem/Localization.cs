// Stand-in for Pixel Crushers' Dialogue System: the current language.
namespace PixelCrushers.DialogueSystem
{
    public static class Localization
    {
        private static string language = string.Empty;

        static Localization()
        {
            UnityEngine.Host.Resetting += () => language = string.Empty;
        }

        // Empty means the text table's first (default) language.
        public static string Language
        {
            get { return language; }
            set { language = value ?? string.Empty; }
        }
    }
}
