/*
 * Result of a successful attack against a phalanx, fixed at construction.
 * VsPhalanxAttackSuccessfulOutcomeApplier uses the attacker, target, damage and fatigue cost to
 * check defeat, lower health and record the hit. Unlike the throw result, it has no body part, so
 * no body-part fatigue follows from it.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class VsPhalanxAttackSuccessfulData
    {
        private ICharacter attacker;
        private ICharacter target;
        private int damage;
        private int armorAbsorbedDamage;
        private int fatigueCost;

        /// <summary>
        /// Both damage figures are ints passed one after the other, so a swap between them compiles
        /// silently.
        /// </summary>
        public VsPhalanxAttackSuccessfulData(ICharacter attacker,
            ICharacter target,
            int damage,
            int armorAbsorbedDamage,
            int fatigueCost)
        {
            Attacker = attacker;
            Target = target;
            Damage = damage;
            ArmorAbsorbedDamage = armorAbsorbedDamage;
            FatigueCost = fatigueCost;
        }

        public ICharacter Attacker
        {
            get => attacker;
            private set => attacker = value;
        }

        public ICharacter Target
        {
            get => target;
            private set => target = value;
        }

        public int Damage
        {
            get => damage;
            private set => damage = value;
        }

        /// <summary>
        /// Kept alongside Damage; the applier uses only Damage to change health.
        /// </summary>
        public int ArmorAbsorbedDamage
        {
            get => armorAbsorbedDamage;
            private set => armorAbsorbedDamage = value;
        }

        public int FatigueCost
        {
            get => fatigueCost;
            private set => fatigueCost = value;
        }
    }
}
