/*
 * No-op hotkey manager: enabling and disabling hotkeys leave the given container untouched.
 */
namespace Vellezo.Rlcs.Combat.UI
{
    public class NullActionChoiceHotkeyManager : IActionChoiceHotkeyManager
    {
        public void DisableHotkeys(IActionButtonsContainer actionButtonsContainer)
        {
        }

        public void EnableHotkeys(IActionButtonsContainer actionButtonsContainer)
        {
        }
    }

}
