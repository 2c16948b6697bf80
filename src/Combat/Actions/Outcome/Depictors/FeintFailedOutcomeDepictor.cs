/*
 * Plays a failed feint: the performer feints and the defender plays its feint defence. At the
 * performer's peak, one sound separates a resisted feint from a plain failure. Completion is
 * reported after both animations end.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class FeintFailedOutcomeDepictor : OutcomeDepictor
    {
        private FeintFailedData data;
        private ResistableEffectSet feintSounds;

        public FeintFailedOutcomeDepictor(FeintFailedData data, ResistableEffectSet feintSounds)
        {
            this.data = data;
            this.feintSounds = feintSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Performer.Fighter.Depiction, data.Defender.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(GetAudio());
            peakListener.StartListening(data.Performer.Fighter.Depiction);

            data.Performer.Fighter.Depiction.Feint();
            data.Defender.Fighter.Depiction.DefendFeint();
        }

        /// <summary>
        /// Resisted gives the Resisted sound and anything else gives Failure. The animations are
        /// the same in both cases, so only the sound tells them apart.
        /// </summary>
        private AudioEvent GetAudio()
        {
            if (data.Resisted)
            {
                return feintSounds.Resisted;
            }

            return feintSounds.Failure;
        }
    }
}
