/*
 * Plays a failed knockdown. The attacker's KnockdownFailed animation is told whether the defender
 * resisted, and the defender plays DefendKnockDown. The peak sound is Resisted or Failure, and
 * completion waits for both animations.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class KnockdownFailedOutcomeDepictor : OutcomeDepictor
    {
        private KnockdownFailedData data;
        private ResistableEffectSet knockdownSounds;

        public KnockdownFailedOutcomeDepictor(KnockdownFailedData data, ResistableEffectSet knockdownSounds)
        {
            this.data = data;
            this.knockdownSounds = knockdownSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction, data.Defender.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(GetAudio());
            peakListener.StartListening(data.Attacker.Fighter.Depiction);

            // Unlike the failed feint, Resisted here changes the attacker's animation as well as
            // the sound.
            data.Attacker.Fighter.Depiction.KnockdownFailed(data.Resisted);
            data.Defender.Fighter.Depiction.DefendKnockDown();
        }

        private AudioEvent GetAudio()
        {
            if (data.Resisted)
            {
                return knockdownSounds.Resisted;
            }

            return knockdownSounds.Failure;
        }
    }
}
