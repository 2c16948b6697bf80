/*
 * Builds buttons for a sub-choice container through the IActionButtonProducer contract. Each
 * produced button is instantiated as the container's first child and registered with the
 * container. Action buttons also get the container's input listener for hotkeys and a tooltip
 * opener built from the shared tooltip container and the caller's tooltip maker.
 */
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Manual.Tooltips;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Utils
{
    public class SubActionButtonProducer : IActionButtonProducer
    {
        private DetailedChoiceContainer subChoiceContainer;
        private ICombatTooltipContainer tooltipContainer;

        public SubActionButtonProducer(DetailedChoiceContainer subChoiceContainer, ICombatTooltipContainer tooltipContainer)
        {
            this.subChoiceContainer = subChoiceContainer;
            this.tooltipContainer = tooltipContainer;
        }

        public ActionButton ProduceActionButton(ActionButton btnPrefab, Hotkey buttonHotkey, string label, ICombatTooltipMaker tooltipMaker)
        {
            // MakeButtonFirst places each new button before earlier ones, so the most recently
            // produced button appears first.
            ActionButton newButton = ActionButtonUtils.MakeButtonFirst(subChoiceContainer.transform, btnPrefab,
                subChoiceContainer.ActionInputListener, buttonHotkey, label);

            // A new opener is made per button, pairing the shared tooltip container with this
            // action's tooltip maker.
            newButton.SetTooltipOpener(new CombatTooltipOpener(tooltipContainer, tooltipMaker));

            subChoiceContainer.AddButton(newButton);

            return newButton;
        }

        /// <summary>
        /// Damage toggle buttons skip labels, hotkeys and tooltips; they are only placed first and
        /// registered.
        /// </summary>
        public ToggleDamageButton ProduceToggleDmgButton(ToggleDamageButton btnPrefab)
        {
            ToggleDamageButton newButton = Object.Instantiate<ToggleDamageButton>(btnPrefab, subChoiceContainer.transform);
            newButton.transform.SetAsFirstSibling();
            
            subChoiceContainer.AddButton(newButton);
            return newButton;
        }
    }
}
