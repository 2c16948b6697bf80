// Stand-in for the Unity engine: EventSystem, the scene's input dispatcher (only the current one is tracked).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        private void OnEnable()
        {
            // The last one enabled becomes current here. Unity keeps the earliest one that is
            // still enabled.
            current = this;
        }

        private void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }
}
