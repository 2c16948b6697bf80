/*
 * Depicts a turn with no effect: the performer plays its NoAction animation without sound.
 * Completion is reported when that animation finishes.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class NullOutcomeDepictor : OutcomeDepictor
    {
        ICharacter performer;

        public NullOutcomeDepictor(ICharacter performer)
        {
            this.performer = performer;
        }

        public override void Depict()
        {
            ListenForCompletion(new SingleDepictionFinishListener(performer.Fighter.Depiction));

            performer.Fighter.Depiction.NoAction();
        }
    }
}
