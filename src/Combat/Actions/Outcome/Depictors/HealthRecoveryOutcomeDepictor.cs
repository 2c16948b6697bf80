/*
 * Plays a health recovery for one character. The performer runs Recover, the recovery sound given
 * to the constructor plays at its peak, and completion is reported as soon as that single
 * animation finishes.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class HealthRecoveryOutcomeDepictor : OutcomeDepictor
    {
        /// <summary>
        /// Only Performer is read from this data; the amount recovered plays no part in the
        /// depiction.
        /// </summary>
        HealthRecoveryData data;
        private AudioEvent healthRecoveryAudio;

        public HealthRecoveryOutcomeDepictor(HealthRecoveryData data, AudioEvent healthRecoveryAudio)
        {
            this.data = data;
            this.healthRecoveryAudio = healthRecoveryAudio;
        }

        public override void Depict()
        {
            ListenForCompletion(new SingleDepictionFinishListener(data.Performer.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(healthRecoveryAudio);
            peakListener.StartListening(data.Performer.Fighter.Depiction);

            data.Performer.Fighter.Depiction.Recover();
        }
    }
}
