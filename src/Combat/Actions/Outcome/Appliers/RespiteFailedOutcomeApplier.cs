/*
 * Applies a failed respite by marking the fighter's respite counter as respited; fatigue is left
 * unchanged.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class RespiteFailedOutcomeApplier : IOutcomeApplier
    {
        private FatigueActionData data;

        public RespiteFailedOutcomeApplier(FatigueActionData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Fighter.RespiteCounter.Respited();
        }
    }
}
