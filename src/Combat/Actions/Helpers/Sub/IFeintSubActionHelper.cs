/*
 * Bundles the numbers a feint needs: a stance-loss multiplier, a per-character check formula and
 * an attack factor from settings.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Settings;
using System;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.Sub
{
    public interface IFeintSubActionHelper
    {
        float StanceLossMultiplier { get; }

        Func<ICharacter, float> CheckFormula { get; }

        float GetAttackFactor(ICharacter attacker, MainCombatSettings settings);
    }
}
