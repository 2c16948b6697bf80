// Stand-in for the Unity engine: CanvasScaler, how a canvas scales to the screen (state only).
namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        public float referencePixelsPerUnit = 100f;
    }
}
