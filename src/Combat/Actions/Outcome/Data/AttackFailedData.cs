/*
 * Carries the facts of a failed attack from where it is resolved to where it is depicted:
 * attacker, target, aimed body part, stance loss and fatigue cost. Every value is set once in the
 * constructor through private setters, so an instance never changes afterwards. Nothing is
 * checked, so null characters or negative costs pass through exactly as given.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class AttackFailedData
    {
        private ICharacter attacker;
        private ICharacter target;
        private BodyPartType bpTarget;
        private float stanceLoss;
        private int fatigueCost;

        /// <summary>
        /// Of these values, AttackFailedOutcomeDepictor reads only Attacker and Target, and through
        /// Target the held shield. Attacker and Target must therefore be non-null characters with a
        /// fighter depiction.
        /// </summary>
        public AttackFailedData(ICharacter attacker, ICharacter target, BodyPartType bpTarget, float stanceLoss, int fatigueCost)
        {
            Attacker = attacker;
            Target = target;
            BpTarget = bpTarget;
            StanceLoss = stanceLoss;
            FatigueCost = fatigueCost;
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

        public float StanceLoss
        {
            get
            {
                return stanceLoss;
            }

            private set
            {
                stanceLoss = value;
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
    }
}
