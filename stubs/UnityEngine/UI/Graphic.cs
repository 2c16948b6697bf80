// Stand-in for the Unity engine: Graphic, base of the visible UI elements (state only, nothing is drawn).
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform => transform as RectTransform;
    }
}
