/*
 * Builds action buttons from a prefab with a hotkey, label and tooltip maker, and builds
 * toggle-damage buttons from their own prefab.
 */
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Manual.Tooltips;

namespace Vellezo.Rlcs.Combat.UI.Utils
{
    public interface IActionButtonProducer
    {
        ActionButton ProduceActionButton(ActionButton btnPrefab, Hotkey buttonHotkey, string label, ICombatTooltipMaker tooltipMaker);
        ToggleDamageButton ProduceToggleDmgButton(ToggleDamageButton btnPrefab);
    }
}
