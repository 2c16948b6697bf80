/*
 * Turns armor cover and weapon skill into an effective cover value and rolls whether an attack
 * gets past it, reading all limits from one ArmorBypassSettings asset. The public RealCover picks
 * the soft-spot or normal multiplier and unskilled level, and the private overload applies them.
 * NormalizedRealCover divides that result by 100.
 */
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Rng;
using UnityEngine;

#pragma warning disable 649
namespace Vellezo.Rlcs.Combat.Actions.Helpers.Shared
{
    [CreateAssetMenu(fileName = "ArmorBypassCalculator", menuName = "Rlcs/Single/Combat/ArmorBypassCalculator")]
    public class ArmorBypassCalculator : ScriptableObject
    {
        [SerializeField] private ArmorBypassSettings settings;

        public float RealCover(int wpSkillLevel, float cover, bool softSpotStrike)
        {
            if (softSpotStrike)
            {
                return RealCover(wpSkillLevel, cover, settings.SoftSpotMultiplier,
                    settings.SoftSpotUnskilledLevel);
            }

            return RealCover(wpSkillLevel, cover, settings.NormalMultiplier, settings.NormalUnskilledLevel);
        }

        public float NormalizedRealCover(int wpSkillLevel, float cover, bool softSpotStrike)
        {
            return RealCover(wpSkillLevel, cover, softSpotStrike) / 100f;
        }

        public bool ArmorBypassRoll(float overcome)
        {
            // A zero overcome skips the random roll entirely.
            if (Mathf.Approximately(overcome, 0))
            {
                //Overcome is 0! Bypass always!
                return true;
            }

            // The roll spans 0 to MaxArmorCover, so the larger overcome is relative to that
            // maximum, the less likely the bypass.
            float roll = RandomLocator.RandomGenerator.RollInterval(0f, settings.MaxArmorCover);
            return roll > overcome;
        }

        private float RealCover(int wpSkillLevel, float cover, float multiplier, int unskilledLevel)
        {
            // Cover at or above the maximum is capped at the maximum and is never reduced by
            // skill.
            if (cover >= settings.MaxArmorCover)
            {
                return settings.MaxArmorCover;
            }

            if (wpSkillLevel < unskilledLevel)
            {
                return cover;
            }

            // Each skill level above the unskilled level removes multiplier points of cover,
            // floored at 0: skill 8, unskilled level 3 and multiplier 4 turn cover 30 into 30 - 20
            // = 10. A skill below the unskilled level leaves the cover unchanged.
            return Mathf.Max(cover - ((wpSkillLevel - unskilledLevel) * multiplier), 0);
        }
    }
}
