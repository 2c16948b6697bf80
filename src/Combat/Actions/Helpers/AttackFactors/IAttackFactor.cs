/*
 * Computes a float attack factor for an attacker from the main combat settings.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Settings;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.AttackFactors
{
    public interface IAttackFactor
    {
        float GetFactor(ICharacter attacker, MainCombatSettings settings);
    }
}
