/*
 * The common part of a sub-action: a description, its own hotkey, localization, and a tooltip
 * maker that receives the main action's description key.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Manual.Tooltips;

namespace Vellezo.Rlcs.Combat.Actions.Types.SubActions
{
    public interface ISubAction
    {
        string Description { get; }
        Hotkey SubActionHotkey { get; }

        string GetLocalizedDescription(ILocalizer localizer);
        ICombatTooltipMaker MakeTooltipMaker(string mainActionDescrLocKey);
    }
}
