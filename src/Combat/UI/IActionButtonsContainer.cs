/*
 * Returns its contained action buttons as an array.
 */
using Vellezo.Rlcs.Combat.UI.Buttons;

namespace Vellezo.Rlcs.Combat.UI
{
    public interface IActionButtonsContainer
    {
        ActionButton[] GetContainedActionButtons();
    }
}
