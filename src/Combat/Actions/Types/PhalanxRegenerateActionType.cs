/*
 * Defines a phalanx regeneration action as a Unity asset. It is offered only to a wounded
 * performer whose health and maximum health satisfy the helper's ShouldRegenerate rule. It has no
 * player-facing UI or tooltip: null wrapper and null tooltip maker. WeightCommand returns a single
 * command with the regenerate conduct's fixed weight, or nothing, depending on a cooldown-aware
 * roulette drawn from the shared random generator.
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
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Types
{
    [CreateAssetMenu(fileName = "PhalanxRegenerateActionType", menuName = "Rlcs/Combat/ActionTypes/Phalanx/Regenerate")]
    public class PhalanxRegenerateActionType : ActionType
    {
        [SerializeField]
        private PhalanxRegenerateActionHelper helper = null;
        [Space(10)]
        [SerializeField]
        private BasicMessageContainer regenerateMessageContainer = null;

        public PhalanxRegenerateActionHelper Helper => helper;

        /// <summary>
        /// Both conditions read the performer's own stats; the target plays no part in
        /// availability.
        /// </summary>
        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            return actionAim.Performer.Stats.IsWounded && helper.ShouldRegenerate(actionAim.Performer.Stats.Health, actionAim.Performer.Stats.MaxHealth);
        }

        public IActionCommand MakeCommand(ActionAim actionAim)
        {
            return new PhalanxRegenerateActionCommand(helper, regenerateMessageContainer, actionAim.Performer);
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
            // Without a target, regeneration is always offered and the roulette is not evaluated.
            // With a target, the roulette decides, using the fighter's cooldown regulator and the
            // global random generator. Its outcome can therefore differ between calls.
            if (aim.Target == null || aiSettings.RegenerateConduct.Roulette(aim.Performer.Fighter.CooldownRegulator, RandomLocator.RandomGenerator))
            {
                // The weight is the conduct's fixed value, not one derived from any chance.
                return new[]
                {
                    new WeightedCommand(aiSettings.RegenerateConduct.Weight, MakeCommand(aim))
                };
            }
            return new WeightedCommand[0];
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
