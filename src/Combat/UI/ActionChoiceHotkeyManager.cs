/*
 * Turns the keyboard hotkeys of a container's action buttons on or off. It asks the container for
 * its buttons on every call, so buttons added or removed since the last call are covered.
 */
using Vellezo.Rlcs.Combat.UI.Buttons;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI
{
    public class ActionChoiceHotkeyManager : IActionChoiceHotkeyManager
    {
        

        public ActionChoiceHotkeyManager()
        {
            
        }

        public void EnableHotkeys(IActionButtonsContainer actionButtonsContainer)
        {
            foreach (var button in actionButtonsContainer.GetContainedActionButtons())
            {
                button.EnableHotkey();
            }
        }

        public void DisableHotkeys(IActionButtonsContainer actionButtonsContainer)
        {
            foreach (var button in actionButtonsContainer.GetContainedActionButtons())
            {
                button.DisableHotkey();
            }
        }

        
    }
}
