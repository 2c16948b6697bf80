// Stand-in for the Unity engine: ToggleGroup, the toggles of which one is on; switching it off alone is not allowed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class ToggleGroup : MonoBehaviour
    {
        // The group's toggles that are active and enabled.
        internal readonly List<Toggle> toggles = new List<Toggle>();

        internal bool AnyTogglesOn() => toggles.Any(t => t.isOn);

        // The toggle turned on turns the others off.
        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in toggles.ToArray())
            {
                if (other != toggle)
                {
                    other.isOn = false;
                }
            }
        }
    }
}
