/*
 * Plays a failed attack: the attacker runs its failed-attack animation while the target defends. A
 * miss or block sound plays at the peak of the attacker's animation, and completion is reported
 * only after both animations have finished.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class AttackFailedOutcomeDepictor : OutcomeDepictor
    {
        private AttackFailedData data;
        private AttackEffectSet attackSounds;

        public AttackFailedOutcomeDepictor(AttackFailedData data, AttackEffectSet attackSounds)
        {
            this.data = data;
            this.attackSounds = attackSounds;
        }

        public override void Depict()
        {
            // Completion and sound listeners are attached before any animation starts, so a finish
            // or peak raised while the animation calls run is not lost.
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction, data.Target.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(GetAudio());
            peakListener.StartListening(data.Attacker.Fighter.Depiction);

            data.Attacker.Fighter.Depiction.AttackFailed();
            data.Target.Fighter.Depiction.DefendAttack();
        }

        private AudioEvent GetAudio()
        {
            // With no held shield the sound is always the miss. With a shield, the RollOneToN(4)
            // result decides: true gives the miss sound, false gives the block sound.
            if (data.Target.Inventory.Shield.HeldShield == null || RandomLocator.RandomGenerator.RollOneToN(4)) //miss
            {
                return attackSounds.Miss;
            }

            return attackSounds.Block;
        }
    }
}
