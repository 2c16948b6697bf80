/*
 * Plays a throw that costs the target its shield, with dedicated shield-lost animations for both
 * attacker and target. The fixed ShieldBroken sound plays at the attacker's peak, and completion
 * is reported once both animations finish.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class ThrowShieldLostOutcomeDepictor : OutcomeDepictor
    {
        private ThrowShieldLostData data;
        private ThrowEffectSet throwSounds;

        public ThrowShieldLostOutcomeDepictor(ThrowShieldLostData data, ThrowEffectSet throwSounds)
        {
            this.data = data;
            this.throwSounds = throwSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction, data.Target.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(throwSounds.ShieldBroken);
            peakListener.StartListening(data.Attacker.Fighter.Depiction);

            data.Attacker.Fighter.Depiction.ThrowAttackShieldLost();
            data.Target.Fighter.Depiction.ThrowDefendShieldLost();
        }
    }
}
