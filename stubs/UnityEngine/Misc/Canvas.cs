// Stand-in for the Unity engine: Canvas, the root of a UI (nothing is drawn).
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public float scaleFactor = 1f;

        // Layout is not computed by the stand-in, so there is nothing to bring up to date.
        public static void ForceUpdateCanvases()
        {
        }
    }
}
