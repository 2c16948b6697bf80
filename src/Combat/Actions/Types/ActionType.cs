/*
 * Abstract base for an action asset. It stores the action name's localization key and leaves each
 * concrete action to decide when it is available, build its UI wrapper and tooltip maker, and turn
 * an aim plus the AI settings into weighted commands for the AI to choose from.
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
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Types {
    /// <summary>
    /// Scriptable: Stores information about available combat actions in the game.
    /// </summary>
    public abstract class ActionType : ScriptableObject, IActionType {
        [SerializeField, Tooltip("Localization key for the action name")]
        protected string description;
        public string DescriptionLocKey => description;

        /// <summary>
        /// The key is looked up on every call, so the text follows whatever language the given
        /// localizer currently serves.
        /// </summary>
        public string GetLocalizedDescription(ILocalizer localizer) => 
            localizer.LocalizeKey(description);

        public abstract bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo);

        public abstract IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab);

        /// <summary>
        /// May yield any number of commands, each with its own weight, for a single aim.
        /// </summary>
        public abstract IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings);

        public abstract ICombatTooltipMaker MakeTooltipMaker();

        #region private method

        protected virtual void OnValidate() {
        }

        #endregion
    }
}
