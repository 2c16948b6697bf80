// Stand-in for the Unity engine: Selectable, base of the UI controls a player can use.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        // Interactable when it is and no CanvasGroup above it (or on it) forbids interaction.
        public bool IsInteractable()
        {
            for (Transform node = transform; node != null; node = node.parent)
            {
                CanvasGroup group = node.GetComponent<CanvasGroup>();
                if (group != null && !group.interactable)
                {
                    return false;
                }
            }
            return interactable;
        }
    }
}
