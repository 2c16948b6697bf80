/*
 * Holds the resolved result of a landed attack. It records who struck whom and where, the damage
 * dealt, the damage the armor absorbed, whether armor was bypassed, the fatigue cost and a grazed
 * flag. All of it is fixed in the constructor through private setters.
 * AttackSuccessfulOutcomeDepictor reads ArmorBypassData to pick both its animation flag and its
 * sound, so that value must not be null when the depictor runs.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class AttackSuccessfulData
    {
        private ICharacter attacker;
        private ICharacter target;
        private BodyPartType bpTarget;
        private int damage;
        private int armorAbsorbedDamage;
        /// <summary>
        /// Depictors read Bypassed first and touch ArmorHit.IsMetal only when Bypassed is false, so
        /// ArmorHit must be set in that case.
        /// </summary>
        private ArmorBypassData armorBypassData;
        private int fatigueCost;
        private bool grazed;

        /// <summary>
        /// The parameter order differs from the field order: armorBypassData comes before damage.
        /// Damage, armorAbsorbedDamage and fatigueCost are three ints in a row that the compiler
        /// cannot tell apart if they are swapped, so callers should check the order or use named
        /// arguments.
        /// </summary>
        public AttackSuccessfulData(ICharacter attacker, ICharacter target, BodyPartType bpTarget,
            ArmorBypassData armorBypassData, int damage, int armorAbsorbedDamage, int fatigueCost, bool grazed)
        {
            Attacker = attacker;
            Target = target;
            BpTarget = bpTarget;
            Damage = damage;
            ArmorAbsorbedDamage = armorAbsorbedDamage;
            ArmorBypassData = armorBypassData;
            FatigueCost = fatigueCost;
            Grazed = grazed;
        }

        public ICharacter Attacker
        {
            get
            {
                return attacker;
            }

            private set
            {
                attacker = value;
            }
        }

        public ICharacter Target
        {
            get
            {
                return target;
            }

            private set
            {
                target = value;
            }
        }

        public BodyPartType BpTarget
        {
            get
            {
                return bpTarget;
            }

            private set
            {
                bpTarget = value;
            }
        }

        public int Damage
        {
            get
            {
                return damage;
            }

            private set
            {
                damage = value;
            }
        }

        public int ArmorAbsorbedDamage
        {
            get
            {
                return armorAbsorbedDamage;
            }

            private set
            {
                armorAbsorbedDamage = value;
            }
        }

        public ArmorBypassData ArmorBypassData
        {
            get
            {
                return armorBypassData;
            }

            private set
            {
                armorBypassData = value;
            }
        }

        public int FatigueCost
        {
            get
            {
                return fatigueCost;
            }

            private set
            {
                fatigueCost = value;
            }
        }

        public bool Grazed
        {
            get
            {
                return grazed;
            }

            private set
            {
                grazed = value;
            }
        }
    }
}
