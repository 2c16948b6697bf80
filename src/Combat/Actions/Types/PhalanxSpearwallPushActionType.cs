/*
 * Defines a phalanx spearwall push as a Unity asset. It is available only against a target in
 * VsPhalanx combat and has no player-facing UI or tooltip. WeightCommand builds exactly one
 * weighted command. Its weight is the hit chance times the opposed check chance, scaled by the
 * cautious conduct's fixed coefficient, then adjusted for the target's stance and the helper's
 * stance loss multiplier. The command carries the helper, the message container, the performer and
 * the target.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.AI;
using Vellezo.Rlcs.Combat.Messages.Containers;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Combat.UI.Wrappers;
using Vellezo.Rlcs.Manual.Tooltips;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Types
{
    [CreateAssetMenu(fileName = "PhalanxSpearwallPushActionType", menuName = "Rlcs/Combat/ActionTypes/Phalanx/SpearwallPush")]
    public class PhalanxSpearwallPushActionType : ActionType
    {
        [SerializeField]
        private PhalanxSpearwallPushActionHelper helper = null;
        [SerializeField]
        private ResistableActionMessageContainer messageContainer = null;

        public PhalanxSpearwallPushActionHelper Helper => helper;

        /// <summary>
        /// This is the reverse of the knockdown and feint checks: it applies only when combat type
        /// is VsPhalanx.
        /// </summary>
        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            return actionAim.Target != null && contextInfo.CombatType == CombatType.VsPhalanx;
        }

        public IActionCommand MakeCommand(ActionAim actionAim)
        {
            return new PhalanxSpearwallPushActionCommand(helper, messageContainer, actionAim.Performer, actionAim.Target);
        }

        /// <summary>
        /// A null wrapper means no button is built, so only WeightCommand can put this action
        /// forward.
        /// </summary>
        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            return new NullActionUIWrapper();
        }

        public override ICombatTooltipMaker MakeTooltipMaker()
        {
            return new NullCombatTooltipMaker();
        }

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            var enemy = aim.Target;
            // With no target, an empty array is returned.
            if (enemy == null)
            {
                return new WeightedCommand[0];
            }
            var weightedCommands = new List<WeightedCommand>();
            var conduct = aiSettings.CautiousConduct;
            var hitRoller = helper.MakeHitRoller(aim.Performer, enemy);
            var opposedCheckRoller = helper.MakeOpposedCheckRoller(aim.Performer, enemy);
            // Both rolls must succeed, so their chances multiply. For example, 0.8 × 0.5 = 0.4,
            // and a coefficient of 0.75 on the next line brings it to 0.3.
            var finalChance = hitRoller.Chance * opposedCheckRoller.Chance;
            finalChance *= conduct.Coefficient;
            // The target's current stance and then the helper's stance loss multiplier adjust the
            // weight, in the same order as the feint and knockdown scoring.
            conduct.ApplyMinimumStance(ref finalChance, enemy.Stats.Stance);
            conduct.AdjustByDamageMultiplier(ref finalChance, helper.StanceLossMultiplier);
            weightedCommands.Add(new WeightedCommand(finalChance, MakeCommand(aim)));
            return weightedCommands;
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
