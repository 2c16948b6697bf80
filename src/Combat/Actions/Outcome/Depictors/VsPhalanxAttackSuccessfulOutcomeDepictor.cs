/*
 * Plays a successful attack against a phalanx with the plain success and defence animations. The
 * Success sound plays at the attacker's peak, and completion comes once both animations finish.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class VsPhalanxAttackSuccessfulOutcomeDepictor : OutcomeDepictor
    {
        private VsPhalanxAttackSuccessfulData data;
        private BasicEffectSet sounds;

        public VsPhalanxAttackSuccessfulOutcomeDepictor(VsPhalanxAttackSuccessfulData data, BasicEffectSet sounds)
        {
            this.data = data;
            this.sounds = sounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction, data.Target.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(GetAudio());
            peakListener.StartListening(data.Attacker.Fighter.Depiction);

            // The constant false is the value AttackSuccessfulOutcomeDepictor passes when armor
            // was bypassed, so this animation never shows an armor hit.
            data.Attacker.Fighter.Depiction.AttackSuccessful(false);
            data.Target.Fighter.Depiction.DefendAttack();
        }

        private AudioEvent GetAudio()
        {
            return sounds.Success;
        }
    }
}
