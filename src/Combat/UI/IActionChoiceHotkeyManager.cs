/*
 * Enables or disables hotkeys for the action buttons of a container.
 */
namespace Vellezo.Rlcs.Combat.UI
{
    public interface IActionChoiceHotkeyManager
    {
        void DisableHotkeys(IActionButtonsContainer actionButtonsContainer);
        void EnableHotkeys(IActionButtonsContainer actionButtonsContainer);
    }
}
