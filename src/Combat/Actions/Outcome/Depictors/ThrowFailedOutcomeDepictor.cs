/*
 * Plays a missed throw. The attacker's ThrowFailed animation receives data.FailedApproach, and the
 * target plays the ordinary DefendAttack. The fixed Miss sound plays at the attacker's peak, and
 * completion waits for both animations.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class ThrowFailedOutcomeDepictor : OutcomeDepictor
    {
        private ThrowFailedData data;
        private ThrowEffectSet throwSounds;

        public ThrowFailedOutcomeDepictor(ThrowFailedData data, ThrowEffectSet throwSounds)
        {
            this.data = data;
            this.throwSounds = throwSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction, data.Target.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(throwSounds.Miss);
            peakListener.StartListening(data.Attacker.Fighter.Depiction);

            data.Attacker.Fighter.Depiction.ThrowFailed(data.FailedApproach);
            data.Target.Fighter.Depiction.DefendAttack();
        }
    }
}
