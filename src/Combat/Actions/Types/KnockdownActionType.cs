/*
 * Defines the knockdown action as a Unity asset. It needs a target and Normal combat, and the
 * helper must also accept the performer's equipment. The UI and commands follow the sub-action
 * pattern: KnockdownPreviewMaker lists entries from subActionContainer, and each command carries
 * one chosen sub-action. WeightCommand scores each sub-action with the dangerous conduct. Its
 * weight is the product of hit chance and an opposed check driven by the sub-action's defender
 * factor, scaled by a coefficient looked up from that product. It is then adjusted for the
 * target's stance and the victim stance loss multiplier.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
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
    [CreateAssetMenu(fileName = "KnockdownActionType", menuName = "Rlcs/Combat/ActionTypes/Knockdown")]
    public class KnockdownActionType : ActionType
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
        private KnockdownActionHelper helper = null;
        [SerializeField]
        private SimpleTooltipData tooltipData = null;
        [Space(10)]
        [SerializeField]
        private KnockdownSubActionContainer subActionContainer = null;
        [Space(10)]
        [SerializeField]
        private Hotkey knockdownHotkey = null;

        public KnockdownActionHelper Helper => helper;

        public IKnockdownSubAction[] SubActions => subActionContainer.SubActions;

        /// <summary>
        /// The three conditions are checked in order, so the helper's equipment check on the
        /// performer's inventory runs only when a target exists and combat is Normal.
        /// </summary>
        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            return actionAim.Target != null && contextInfo.CombatType == CombatType.Normal && helper.IsActionAvailableByEq(actionAim.Performer.Inventory);
        }

        public IActionCommand MakeCommand(ActionAim actionAim, IKnockdownSubAction subAction)
        {
            return new KnockdownActionCommand(helper, actionAim.Performer, actionAim.Target, subAction);
        }

        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            var previewMaker = new KnockdownPreviewMaker(this, btnPrefab, estimatePrefab, new SubActionButtonProducer(parent.DetailedChoiceContainer, parent.CombatTooltipContainer));
            return new ActionWithSubUIWrapper(this, parent, btnPrefab, knockdownHotkey, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker()
        {
            return new SimpleTooltipMaker(DescriptionLocKey, tooltipData);
        }

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            var enemy = aim.Target;
            // With no target, an empty array is returned and no sub-action is scored.
            if (enemy == null)
            {
                return new WeightedCommand[0];
            }
            ICollection<WeightedCommand> weightedCommands = new List<WeightedCommand>();
            var conduct = aiSettings.DangerousConduct;
            var subActions = subActionContainer.SubActions;
            foreach (var subAction in subActions)
            { 
                var hitRoller = helper.MakeHitRoller(aim.Performer, enemy, subAction.Helper);
                // The opposed check uses the sub-action's defender factor rather than the whole
                // sub-action helper, unlike the hit roller on the line above.
                var opposedCheckRoller = helper.MakeOpposedCheckRoller(aim.Performer, enemy, subAction.Helper.DefenderOpposedCheckFactor);
                var finalChance = hitRoller.Chance * opposedCheckRoller.Chance;
                // The coefficient depends on the product already computed. For example, 0.6 × 0.5
                // = 0.3 is looked up as 0.3, and the result is multiplied by whatever the
                // dangerous conduct returns for 0.3.
                finalChance *= conduct.GetCoefficient(finalChance);
                conduct.ApplyMinimumStance(ref finalChance, enemy.Stats.Stance);
                // The victim's stance loss multiplier, not the performer's, adjusts the weight.
                conduct.AdjustByDamageMultiplier(ref finalChance, subAction.Helper.VictimStanceLossMultiplier);
                // Every command shares the incoming aim and differs only in its sub-action.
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
