/*
 * Bundles knockdown numbers: the defender's opposed-check factor, the victim's stance-loss
 * multiplier and the attacker's factor from settings.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Settings;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.Sub
{
    public interface IKnockdownSubActionHelper
    {
        float DefenderOpposedCheckFactor { get; }
        float VictimStanceLossMultiplier { get; }

        float GetAttackFactor(ICharacter attacker, MainCombatSettings settings);
    }
}
