/*
 * Accumulates losses to apply to a fighter later. Damage and stance loss are summed across calls,
 * and a shield loss is stored as a deferred action. ApplyLosses subtracts the totals and runs that
 * action without resetting anything, so each fighter it is called on receives the same totals.
 */
namespace Vellezo.Rlcs.Combat.PreliminaryLosses {
    using System;
    using Vellezo.Rlcs.Characters;

    public class LossInflictor : ILossInflictor {
        private int cumulativeDamage;
        private float cumulativeStanceLoss;
        private Action<ICharacter> shieldLoss;

        public LossInflictor() {
            this.cumulativeDamage = 0;
            this.cumulativeStanceLoss = 0;
            this.shieldLoss = fighter => {};
        }

        public void ApplyLosses(ICharacter fighter) {
            fighter.Stats.Health -= cumulativeDamage;
            fighter.Stats.Stance -= cumulativeStanceLoss;
            shieldLoss(fighter);
        }

        public void IncreaseDamage(int damage) {
            this.cumulativeDamage += damage;
        }

        public void IncreaseStanceLoss(float stanceLoss) {
            this.cumulativeStanceLoss += stanceLoss;
        }

        /// <summary>
        /// Replaces the no-op action, so repeated calls change nothing further and the shield loss
        /// cannot be withdrawn.
        /// </summary>
        public void LoseShield() {
            this.shieldLoss = fighter => {
                fighter.Inventory.HoldShield(null);
            };
        }
    }
}
