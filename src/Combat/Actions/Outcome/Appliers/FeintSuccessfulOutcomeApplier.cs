/*
 * Applies a successful feint. The performer pays fatigue, and the victim loses stance and is
 * flagged as attacked. SuccessfullyAttacked receives whether the performer is the player.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class FeintSuccessfulOutcomeApplier : IOutcomeApplier
    {
        private StanceLossActionData data;

        public FeintSuccessfulOutcomeApplier(StanceLossActionData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue += data.FatigueCost;
            data.Victim.Stats.Stance -= data.StanceLoss;
            data.Victim.Fighter.WasAttackedSinceLastAction = true;
            data.Victim.Fighter.SuccessfullyAttacked(data.Performer.IsThePlayer);
        }
    }
}
