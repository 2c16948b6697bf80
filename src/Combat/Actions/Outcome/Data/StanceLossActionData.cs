/*
 * Performer, victim, stance loss and fatigue cost for actions whose outcome is a stance change.
 * Here it is read by the successful feint, successful knockdown and failed phalanx attack
 * appliers. The performer pays the fatigue, and who loses stance depends on the applier.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class StanceLossActionData
    {
        private ICharacter performer;
        private ICharacter victim;
        private float stanceLoss;
        private int fatigueCost;

        /// <summary>
        /// The order is performer, victim, stanceLoss, fatigueCost; both characters share a type,
        /// so swapping them compiles silently.
        /// </summary>
        public StanceLossActionData(ICharacter performer,
            ICharacter victim, float stanceLoss, int fatigueCost)
        {
            Performer = performer;
            Victim = victim;
            StanceLoss = stanceLoss;
            FatigueCost = fatigueCost;
        }

        public ICharacter Performer
        {
            get => performer;
            private set => performer = value;
        }

        public ICharacter Victim
        {
            get => victim;
            private set => victim = value;
        }

        public float StanceLoss
        {
            get => stanceLoss;
            private set => stanceLoss = value;
        }

        public int FatigueCost
        {
            get => fatigueCost;
            private set => fatigueCost = value;
        }
    }
}
