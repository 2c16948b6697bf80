/*
 * Result of a successful throw, fixed at construction. ThrowSuccessfulOutcomeApplier reads the
 * attacker, target, body part, damage and fatigue cost from it to consume a javelin, check defeat,
 * add body-part fatigue and lower health. The armor figures and the critical and graze flags
 * travel with the result but are not read by that applier. Every setter is private.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class ThrowSuccessfulData
    {
        private ICharacter attacker;
        private ICharacter target;
        private BodyPartType bpTarget;
        private int damage;
        private int armorAbsorbedDamage;
        private ArmorBypassData armorBypassData;
        private int fatigueCost;
        private bool criticalHit;
        private bool grazed;

        /// <summary>
        /// armorBypassData comes before damage in the parameter list, although Damage is assigned
        /// first in the body.
        /// </summary>
        public ThrowSuccessfulData(ICharacter attacker,
            ICharacter target, BodyPartType bpTarget,
            ArmorBypassData armorBypassData,
            int damage,
            int armorAbsorbedDamage,
            int fatigueCost,
            bool criticalHit,
            bool grazed)
        {
            Attacker = attacker;
            Target = target;
            BpTarget = bpTarget;
            Damage = damage;
            ArmorAbsorbedDamage = armorAbsorbedDamage;
            ArmorBypassData = armorBypassData;
            FatigueCost = fatigueCost;
            CriticalHit = criticalHit;
            Grazed = grazed;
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

        public BodyPartType BpTarget
        {
            get => bpTarget;
            private set => bpTarget = value;
        }

        /// <summary>
        /// The amount that is subtracted from the target's health. When it is at least the target's
        /// current health, the applier triggers defeat.
        /// </summary>
        public int Damage
        {
            get => damage;
            private set => damage = value;
        }

        /// <summary>
        /// Stored separately from Damage; the applier never adds it to or subtracts it from health.
        /// </summary>
        public int ArmorAbsorbedDamage
        {
            get => armorAbsorbedDamage;
            private set => armorAbsorbedDamage = value;
        }

        public ArmorBypassData ArmorBypassData
        {
            get => armorBypassData;
            private set => armorBypassData = value;
        }

        public int FatigueCost
        {
            get => fatigueCost;
            private set => fatigueCost = value;
        }

        /// <summary>
        /// These two flags are stored as given; nothing here stops both from being true.
        /// </summary>
        public bool CriticalHit
        {
            get => criticalHit;
            private set => criticalHit = value;
        }

        public bool Grazed
        {
            get => grazed;
            private set => grazed = value;
        }
    }
}
