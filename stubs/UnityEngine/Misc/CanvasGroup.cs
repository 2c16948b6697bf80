// Stand-in for the Unity engine: CanvasGroup, fades and locks a UI subtree (state only).
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
