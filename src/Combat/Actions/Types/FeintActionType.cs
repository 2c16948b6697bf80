/*
 * Defines the feint action as a Unity asset. It can be used only against a target in Normal
 * combat. Its variants come from subActionContainer: FeintPreviewMaker shows them in the UI, and
 * each becomes its own command carrying the helper, performer, target and chosen sub-action.
 * WeightCommand gives one weighted command per sub-action. Each weight is the product of hit
 * chance and opposed check chance, scaled by the cautious conduct, then adjusted for the target's
 * stance and the sub-action's stance loss multiplier. Three localization keys supply the estimate
 * headings for the UI.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.Actions.Types.SubActions;
using Vellezo.Rlcs.Combat.Actions.Types.SubActions.Containers;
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
    [CreateAssetMenu(fileName = "FeintActionType", menuName = "Rlcs/Combat/ActionTypes/Feint")]
    public class FeintActionType : ActionType
    {
        /// <summary>
        /// Localization keys for the overall, hit and check estimate headings. They are only read
        /// by the GetLocalized*Title methods below.
        /// </summary>
        [SerializeField]
        private string overallEstimateTitle = null;
        [SerializeField]
        private string hitEstimateTitle = null;
        [SerializeField]
        private string checkEstimateTitle = null;
        [SerializeField]
        private FeintActionHelper helper = null;
        [SerializeField]
        private SimpleTooltipData tooltipData = null;
        [Space(10)]
        [SerializeField]
        private FeintSubActionContainer subActionContainer = null;
        [Space(10)]
        [SerializeField]
        private Hotkey feintHotkey = null;

        public FeintActionHelper Helper => helper;

        /// <summary>
        /// Returns the same sub-action collection that WeightCommand iterates, so the UI and the AI
        /// see one list.
        /// </summary>
        public IFeintSubAction[] SubActions => subActionContainer.SubActions;

        /// <summary>
        /// Unlike an attack, a feint is never available outside Normal combat, even to a phalanx.
        /// </summary>
        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            return actionAim.Target != null && contextInfo.CombatType == CombatType.Normal;
        }

        public IActionCommand MakeCommand(ActionAim actionAim, IFeintSubAction subAction)
        {
            return new FeintActionCommand(helper, actionAim.Performer, actionAim.Target, subAction);
        }

        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            var previewMaker = new FeintPreviewMaker(this, btnPrefab, estimatePrefab, new SubActionButtonProducer(parent.DetailedChoiceContainer, parent.CombatTooltipContainer));
            return new ActionWithSubUIWrapper(this, parent, btnPrefab, feintHotkey, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker()
        {
            return new SimpleTooltipMaker(DescriptionLocKey, tooltipData);
        }

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            // With no target, nothing is scored, and the sub-actions are never touched.
            if (aim.Target == null)
            {
                return new WeightedCommand[0];
            }
            ICollection<WeightedCommand> weightedCommands = new List<WeightedCommand>();
            var conduct = aiSettings.CautiousConduct;
            var subActions = subActionContainer.SubActions;
            foreach (var subAction in subActions)
            {
                var hitRoller = helper.MakeHitRoller(aim.Performer, aim.Target, subAction.Helper);
                var opposedCheckRoller = helper.MakeOpposedCheckRoller(aim.Performer, aim.Target, subAction.Helper);
                // Both roll chances must succeed, so they are multiplied. For example, 0.7 × 0.5
                // with a coefficient of 0.8 gives 0.28. The coefficient here is a fixed value, not
                // one looked up from the chance.
                var finalChance = hitRoller.Chance * opposedCheckRoller.Chance * conduct.Coefficient;
                // The target's current stance feeds the conduct's minimum-stance rule.
                conduct.ApplyMinimumStance(ref finalChance, aim.Target.Stats.Stance);
                // Each sub-action's own stance loss multiplier is passed in as the damage
                // multiplier, so stronger variants can be weighted differently.
                conduct.AdjustByDamageMultiplier(ref finalChance, subAction.Helper.StanceLossMultiplier);
                // The incoming aim is reused for every sub-action; only the sub-action differs
                // between commands.
                weightedCommands.Add(new WeightedCommand(finalChance, MakeCommand(aim, subAction)));
            }
            return weightedCommands;
        }

        public string GetLocalizedOverallEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(overallEstimateTitle);
        }

        public string GetLocalizedHitEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(hitEstimateTitle);
        }

        public string GetLocalizedCheckEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(checkEstimateTitle);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
