/*
 * Attack factor asset that ignores both the attacker and the settings and returns the
 * inspector-set multiplier unchanged. The field has no range limit, so zero or negative values
 * pass straight through to callers.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.AttackFactors
{
    [CreateAssetMenu(fileName = "SimpleMultiplierAttackFactor", menuName = "Rlcs/Combat/ActionHelpers/Sub/AttackFactors/SimpleMultiplier")]
    public class SimpleMultiplierAttackFactor : AttackFactor
    {
        [SerializeField] private float multiplier;

        public override float GetFactor(ICharacter attacker, MainCombatSettings settings)
        {
            return this.multiplier;
        }

        private void OnValidate()
        {
        }
    }
}
