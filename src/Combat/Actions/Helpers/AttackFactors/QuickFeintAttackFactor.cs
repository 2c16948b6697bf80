/*
 * Attack factor that scales with the attacker's Quickness relative to the settings' maximum
 * attribute value.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

#pragma warning disable 649
namespace Vellezo.Rlcs.Combat.Actions.Helpers.AttackFactors
{
    public class QuickFeintAttackFactor : AttackFactor
    {
        [SerializeField] [Range(0, 2f)] private float quicknessFactor;

        public override float GetFactor(ICharacter attacker, MainCombatSettings settings)
        {
            // Result is 1 plus the Quickness ratio times quicknessFactor: Quickness 10, MaxValue
            // 20 and factor 0.5 give 1 + 0.5 * 0.5 = 1.25.
            var value = 1 + ((float)attacker.Attributes.Quickness /
                             (float)settings.CharacterLimitsSettings.MaxValue) * quicknessFactor;
            return value;
        }

        private void OnValidate()
        {
        }
    }
}
