/*
 * Result of a throw that strips the target's shield. It carries the attacker, who pays FatigueCost
 * and spends a javelin, and the target, whose HoldShield receives null. All three values are set
 * once in the constructor.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class ThrowShieldLostData
    {
        private ICharacter attacker;
        private ICharacter target;
        private int fatigueCost;

        public ThrowShieldLostData(ICharacter attacker,
            ICharacter target,
            int fatigueCost)
        {
            Attacker = attacker;
            Target = target;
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

        public int FatigueCost
        {
            get => fatigueCost;
            private set => fatigueCost = value;
        }
    }
}
