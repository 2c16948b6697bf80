// Stand-in for the Unity engine: Text, a UI label (state only).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = string.Empty;
        public TextAnchor alignment = TextAnchor.UpperLeft;
    }
}
