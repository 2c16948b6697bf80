// Stand-in for the Unity engine: LayoutGroup, base of the UI layouts (state only, nothing is laid out).
namespace UnityEngine.UI
{
    public abstract class LayoutGroup : MonoBehaviour
    {
        public TextAnchor childAlignment = TextAnchor.UpperLeft;
    }
}
