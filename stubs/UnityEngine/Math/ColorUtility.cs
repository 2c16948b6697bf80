// Stand-in for the Unity engine: ColorUtility, colours as HTML hex strings.
namespace UnityEngine
{
    public static class ColorUtility
    {
        // "RRGGBB" in upper-case hex, each channel clamped to 0..1 and scaled to 0..255.
        public static string ToHtmlStringRGB(Color color)
        {
            return ToByte(color.r).ToString("X2") + ToByte(color.g).ToString("X2") + ToByte(color.b).ToString("X2");
        }

        private static int ToByte(float channel)
        {
            return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255f);
        }
    }
}
