/*
 * Supplies a knockdown's availability, attack base and coefficient, with two variants. The natural
 * variant is always available and uses the general attack base value from skills and inventory and
 * the body's natural knockdown coefficient. The shield variant needs a held shield and uses the
 * knockdown base value from skills and that shield's coefficient.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Inventory;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.Support
{
    public abstract class KnockdownSupport : ScriptableObject
    {
        public abstract bool IsActionAvailableByEq(CharInventory performerInventory);
        public abstract float GetAttackBase(ICharacter attacker);
        public abstract float GetKnockdownCoefficient(ICharacter attacker);
    }

    public class NaturalKnockdownSupport : KnockdownSupport
    {
        public override float GetAttackBase(ICharacter attacker)
        {
            return ScoreCalculators.CombatBaseValueCalculator.AttackBaseValue(attacker.Skills, attacker.Inventory);
        }

        public override float GetKnockdownCoefficient(ICharacter attacker)
        {
            return attacker.Body.NaturalParameters.KnockdownCoeff;
        }

        public override bool IsActionAvailableByEq(CharInventory performerInventory)
        {
            return true;
        }
    }

    public class ShieldKnockdownSupport : KnockdownSupport
    {
        public override float GetAttackBase(ICharacter attacker)
        {
            return ScoreCalculators.CombatBaseValueCalculator.KnockdownBaseValue(attacker.Skills);
        }

        public override float GetKnockdownCoefficient(ICharacter attacker)
        {
            // Reads HeldShield with no null check, so availability should be confirmed with
            // IsActionAvailableByEq before this is called.
            return attacker.Inventory.Shield.HeldShield.KnockDownCoeff;
        }

        public override bool IsActionAvailableByEq(CharInventory performerInventory)
        {
            return performerInventory.Shield.HeldShield != null;
        }
    }
}
