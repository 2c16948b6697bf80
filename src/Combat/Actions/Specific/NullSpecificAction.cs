/*
 * Builds an outcome with no effect: one NullMessageWrapper fills both message slots, paired with a
 * null applier and a depictor that receives only the performer.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
    public class NullSpecificAction : ISpecificAction
    {
        public IActionOutcome Act(ICharacter performer)
        {
            NullMessageWrapper msgWrapper = new NullMessageWrapper();
            IOutcomeApplier commandApplier = new NullOutcomeApplier();
            IOutcomeDepictor commandDepictor = new NullOutcomeDepictor(performer);

            return new ActionOutcome(msgWrapper, msgWrapper, commandApplier, commandDepictor);
        }
    }
}
