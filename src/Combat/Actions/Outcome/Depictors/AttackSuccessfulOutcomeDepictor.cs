/*
 * Plays a landed attack. The attacker's success animation is told whether armor stopped the blow,
 * the target defends, and the peak sound reflects what was struck. Completion comes once both
 * animations finish.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class AttackSuccessfulOutcomeDepictor : OutcomeDepictor
    {
        private AttackSuccessfulData data;
        private AttackEffectSet attackSounds;

        public AttackSuccessfulOutcomeDepictor(AttackSuccessfulData data, AttackEffectSet attackSounds)
        {
            this.data = data;
            this.attackSounds = attackSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction, data.Target.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(GetAudio());
            peakListener.StartListening(data.Attacker.Fighter.Depiction);

            // The flag is true when armor was not bypassed, that is, when the blow met armor.
            data.Attacker.Fighter.Depiction.AttackSuccessful(!data.ArmorBypassData.Bypassed);
            data.Target.Fighter.Depiction.DefendAttack();
        }

        /// <summary>
        /// A bypassed hit always gives Hit. Otherwise the armor struck decides: for example,
        /// Bypassed false with a metal ArmorHit gives MetalArmorHit, and a non-metal one gives
        /// NonMetalArmorHit.
        /// </summary>
        private AudioEvent GetAudio()
        {
            if (data.ArmorBypassData.Bypassed)
            {
                return attackSounds.Hit;
            }

            if (!data.ArmorBypassData.ArmorHit.IsMetal)
            {
                return attackSounds.NonMetalArmorHit;
            }
            
            return attackSounds.MetalArmorHit;
        }
    }
}
