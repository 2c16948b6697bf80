/*
 * Defines the close-in action as a Unity asset. It is always available, the AI never weights it,
 * and its command is a NullActionCommand for the performer. Its UI is one button built from a
 * recolored, temporary copy of the button prefab. The button carries a combat tooltip opener and a
 * CloseInPreviewMaker, and is wrapped in an ActionUIWrapper.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.AI;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Combat.UI.Utils;
using Vellezo.Rlcs.Combat.UI.Wrappers;
using Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Manual.Tooltips;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Types
{
    [CreateAssetMenu(fileName = "CloseInActionType", menuName = "Rlcs/Combat/ActionTypes/CloseIn")]
    public class CloseInActionType : ActionType
    {
        /// <summary>
        /// Tint applied to the temporary button copy before the real button is built from it.
        /// </summary>
        [SerializeField]
        private Color actionButtonColor;
        [SerializeField]
        private SimpleTooltipData tooltipData = null;
        [Space(10)]
        [SerializeField]
        private Hotkey closeInHotkey = null;

        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            return true;
        }

        /// <summary>
        /// The prefab is instantiated and recolored so that btnPrefab itself stays unchanged.
        /// MakeButton builds the real button from the copy, and the copy is then destroyed. The
        /// button label is the description localized through the global
        /// TranslationLocator.Translator.
        /// </summary>
        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            var actionButton = Object.Instantiate(btnPrefab);
            actionButton.SetBtnColor(actionButtonColor);
            var manualBtn = ActionButtonUtils.MakeButton(parent.Transform, actionButton, parent.ActionInputListener, closeInHotkey, GetLocalizedDescription(TranslationLocator.Translator));
            manualBtn.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));
            Object.Destroy(actionButton.gameObject);
            IPreviewMaker actionPreviewMaker = new CloseInPreviewMaker(this, manualBtn);
            return new ActionUIWrapper(parent, manualBtn, actionPreviewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker()
        {
            return new SimpleTooltipMaker(DescriptionLocKey, tooltipData);
        }

        /// <summary>
        /// Closing in produces no combat effect through a command. The performer's turn is
        /// represented by a NullActionCommand.
        /// </summary>
        public IActionCommand MakeCommand(ActionAim actionAim)
        {
            return new NullActionCommand(actionAim.Performer);
        }

        /// <summary>
        /// An empty result means AI weighting never selects this action.
        /// </summary>
        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            return new WeightedCommand[0];
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
