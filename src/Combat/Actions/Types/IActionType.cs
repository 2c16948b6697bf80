/*
 * Describes a kind of combat action across its uses: a localized description, availability for an
 * aim and context, building its UI wrapper and tooltip maker, and weighted commands for AI choice.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.AI;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Combat.UI.Wrappers;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips;

namespace Vellezo.Rlcs.Combat.Actions.Types
{
    public interface IActionType
    {
        string DescriptionLocKey { get; }
        string GetLocalizedDescription(ILocalizer localizer);

        bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo);

        IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab);
        ICombatTooltipMaker MakeTooltipMaker();

        /// <summary>
        /// Returns an enumerable, so one aim may yield several weighted commands or none.
        /// </summary>
        IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings);
    }
}
