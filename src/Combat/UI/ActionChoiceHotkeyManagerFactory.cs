/*
 * Picks the hotkey manager for the device: touch input gets a NullActionChoiceHotkeyManager, and
 * anything else gets the button-toggling ActionChoiceHotkeyManager.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI
{
    public class ActionChoiceHotkeyManagerFactory : MonoBehaviour
    {
   
        public IActionChoiceHotkeyManager MakeHotkeyManager()
        {
            if (DeviceInteraction.UsingTouch())
            {
                return new NullActionChoiceHotkeyManager();
            }

            return new ActionChoiceHotkeyManager();
        }
    }

}
