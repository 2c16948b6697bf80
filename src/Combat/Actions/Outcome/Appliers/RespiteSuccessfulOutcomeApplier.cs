/*
 * Applies a successful respite. Fatigue drops by FatigueRecovered, then the respite counter is
 * marked.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class RespiteSuccessfulOutcomeApplier : IOutcomeApplier
    {
        private RespiteSuccessfulData data;

        public RespiteSuccessfulOutcomeApplier(RespiteSuccessfulData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue -= data.FatigueRecovered;
            data.Performer.Fighter.RespiteCounter.Respited();
        }
    }
}
