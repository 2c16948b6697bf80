/*
 * Base asset for attack factors: each subclass turns the attacker and the main combat settings
 * into a float multiplier.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.AttackFactors
{
    public abstract class AttackFactor : ScriptableObject, IAttackFactor
    {
        public abstract float GetFactor(ICharacter attacker, MainCombatSettings settings);
    }
}
