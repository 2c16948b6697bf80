/*
 * Plays a successful feint with the same feint and defence animations as the failed case, taking
 * Performer and Victim from StanceLossActionData. The Success sound plays at the performer's peak,
 * and completion follows once both animations finish.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class FeintSuccessfulOutcomeDepictor : OutcomeDepictor
    {
        private StanceLossActionData data;
        private ResistableEffectSet feintSounds;

        public FeintSuccessfulOutcomeDepictor(StanceLossActionData data, ResistableEffectSet feintSounds)
        {
            this.data = data;
            this.feintSounds = feintSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Performer.Fighter.Depiction, data.Victim.Fighter.Depiction));

            // No choice is made here: the sound is always feintSounds.Success.
            PeakSoundPlayer peakListener = new PeakSoundPlayer(feintSounds.Success);
            peakListener.StartListening(data.Performer.Fighter.Depiction);

            data.Performer.Fighter.Depiction.Feint();
            data.Victim.Fighter.Depiction.DefendFeint();
        }
    }
}
