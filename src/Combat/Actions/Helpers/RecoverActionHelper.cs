/*
 * Decides whether a recover action succeeds and how much stance it restores, using Coordination as
 * the base value. A fighter not attacked since its last action succeeds outright. Otherwise the
 * calculator weighs the base value, fatigue level, mood and consecutive failed recovers.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Attributes;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "RecoverActionHelper", menuName = "Rlcs/Combat/ActionHelpers/Recover")]
    public class RecoverActionHelper : ActionHelper
    {
        [SerializeField] private RecoverCalculator recoverCalculator;

        public float RecoverChance(ICharacter performer)
        {
            if (IsUndisturbedSuccess(performer))
            {
                return 1;
            }

            // Only the chance is cut by the enclose-exempt coefficient. GetRecoveredStanceQty uses
            // the plain Coordination value.
            return recoverCalculator.Chance(RecoveryBaseValue(performer) * GetEncloseExemptCoefficient(performer), performer.Stats.GetFatigueLevel(), performer.Stats.Mood,
                performer.Fighter.RecoverCounter.ConsecutiveRecoversFailed);
        }

        public bool RollRecover(ICharacter performer)
        {
            return GetRandomGenerator().Roll(RecoverChance(performer));
        }

        public bool IsUndisturbedSuccess(ICharacter performer)
        {
            return performer.Fighter.WasAttackedSinceLastAction == false;
        }

        public float GetRecoveredStanceQty(ICharacter performer)
        {
            return recoverCalculator.RecoverQuantity(RecoveryBaseValue(performer));
        }

        public float GetEncloseExemptCoefficient(ICharacter performer)
        {
            // The penalty applies only when the fighter carries the exempt penalty and its side is
            // not enclosed. Every other case returns 1, which leaves the base value unchanged.
            if (performer.Fighter.IsUnderEnclosedExemptPenalty && performer.Fighter.Side.Enclosed == false)
            {
                return mainSettings.SpatialSettings.EnclosedExemptRecoverPenalty;
            }

            return 1;
        }

        public int GetFatigueCost()
        {
            return mainSettings.FatigueCostSettings.Recover;
        }

        private float RecoveryBaseValue(ICharacter performer)
        {
            return performer.Attributes.Coordination;
        }
    }
}
