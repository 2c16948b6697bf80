/*
 * Exposes the combat choice UI: the detailed choice container, the tooltip container, its Unity
 * Transform and the action input listener. It also controls activation, showing and closing.
 */
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI
{
    public interface IUIParent
    {
        DetailedChoiceContainer DetailedChoiceContainer { get; }

        ICombatTooltipContainer CombatTooltipContainer { get; }

        Transform Transform { get; }

        InputListener ActionInputListener { get; }

        bool IsActive { get; }

        void Activate(bool activate);
        void Show();
        void Close();
    }
}
