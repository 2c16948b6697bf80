/*
 * Plays a successful throw. The attacker's animation is told whether armor stopped it and whether
 * it was a critical hit, and the target defends. The peak sound depends on the armor, and
 * completion comes after both animations.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class ThrowSuccessfulOutcomeDepictor : OutcomeDepictor
    {
        private ThrowSuccessfulData data;
        private ThrowEffectSet throwSounds;

        public ThrowSuccessfulOutcomeDepictor(ThrowSuccessfulData data, ThrowEffectSet throwSounds)
        {
            this.data = data;
            this.throwSounds = throwSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction, data.Target.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(GetAudio());
            peakListener.StartListening(data.Attacker.Fighter.Depiction);

            // The first flag is true when armor was not bypassed; the second passes CriticalHit
            // through unchanged.
            data.Attacker.Fighter.Depiction.ThrowSuccessful(!data.ArmorBypassData.Bypassed, data.CriticalHit);
            data.Target.Fighter.Depiction.DefendAttack();
        }

        /// <summary>
        /// The order of checks matches the melee attack: a bypass gives Hit, and otherwise
        /// non-metal armor gives NonMetalArmorHit and metal armor gives MetalArmorHit.
        /// </summary>
        private AudioEvent GetAudio()
        {
            if (data.ArmorBypassData.Bypassed)
            {
                return throwSounds.Hit;
            }

            if (!data.ArmorBypassData.ArmorHit.IsMetal)
            {
                return throwSounds.NonMetalArmorHit;
            }

            return throwSounds.MetalArmorHit;
        }
    }
}
