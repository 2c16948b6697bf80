/*
 * AI-driven action handler that, when asked to act, waits a fixed pause in a coroutine and then
 * picks a weighted random command. ChooseAction selects a target among the opponents, collects
 * weighted commands from every available action, drops those far below the best weight and reports
 * the chosen command through OnCommand. Ranged turns are answered at once with a null command.
 */
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.AI;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Utils;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.ActionHandlers
{
    public class AIActionHandler : ActionHandler
    {
        private static readonly float pauseDecisionTime = 0.8f;

        [SerializeField]
        private AISettings aiSettings;

        public override void Act()
        {
            StartCoroutine(MakeDecision());
        }

        public override void RangedAct()
        {
            OnCommand(this, new CommandEventArgs(new NullActionCommand(character)));
        }

        private IEnumerator MakeDecision()
        {
            yield return new WaitForSeconds(pauseDecisionTime);
            ChooseAction();
        }

        private void ChooseAction()
        {
            var rng = RandomLocator.RandomGenerator;
            var aiming = new ActionAim(character) { Target = aiSettings.OpponentChoiceConduct.SelectTarget(character.Fighter.Side.Opponents, rng) };

            List<ProportionValue<IActionCommand>> weightedCommands = new List<ProportionValue<IActionCommand>>();

            foreach (var action in accessibleActions.Actions.Where(a => a.IsAvailable(aiming, currentContextInfo)))
            {
                var weightedActions = action.WeightCommand(aiming, aiSettings);
                foreach (var wAction in weightedActions)
                {
                    weightedCommands.Add(ProportionValue.Create(wAction.Weight, wAction.Command));
                }
            }

            IActionCommand nextCommand;
            // When there are no candidates or every weight is zero or less, the character does
            // nothing; this also keeps FilterUnfit from calling Max on an empty list.
            if (!weightedCommands.Any(c => c.Proportion > 0))
            {
                nextCommand = new NullActionCommand(character);
            }
            else
            {
                var filteredActions = FilterUnfit(weightedCommands, aiSettings.DiscardProportionThreshold);
                nextCommand = ProportionValue.ChooseByRandom(filteredActions, rng).Value;
            }

            OnCommand(this, new CommandEventArgs(nextCommand));
        }

        /// <summary>
        /// Keeps candidates whose weight is at least the largest weight times the threshold.
        /// Example: weights 10, 6 and 2 with threshold 0.5 give a cutoff of 5, keeping 10 and 6.
        /// </summary>
        private IEnumerable<ProportionValue<T>> FilterUnfit<T>(ICollection<ProportionValue<T>> canditates, float discardProportionThreshold)
        {
            float threshold = canditates.Max(pv => pv.Proportion) * discardProportionThreshold;
            var filteredCandidates = canditates.Where(pv => pv.Proportion >= threshold);
            return filteredCandidates;
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
