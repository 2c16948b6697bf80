/*
 * Applies the time enemies spent away between rotations. Each enemy loses health and gains fatigue
 * according to the rotation settings. No state is kept between rotations, because the memo step
 * does nothing.
 */
namespace Vellezo.Rlcs.Combat.Rotation {
    using System.Collections.Generic;
    using Characters;
    using Settings;
    using Rng;

    public class RotationsPastApplier : IRotationsPastApplier {
        private IRotationEnemySettings rotationSettings;

        public RotationsPastApplier(IRotationEnemySettings rotationSettings) {
            this.rotationSettings = rotationSettings;
        }

        public void ApplyPastForNewRotation(ICollection<ICharacter> enemies, int rotation, float rotationFraction, IRandom random) {
            // Rounds up, so rotation 1 with fraction 0.2 counts as 2. The loss cap comes from each
            // enemy's own max health and not its current health: max health 50 at 0.3 allows at
            // most 15.
            int roundedRotations = UnityEngine.Mathf.CeilToInt(rotation + rotationFraction);

            foreach (ICharacter enemy in enemies) {
                int maxHealthLoss = UnityEngine.Mathf.FloorToInt(enemy.Stats.MaxHealth * rotationSettings.MaxHealthLossPercentage);

                enemy.Stats.Health -= UnityEngine.Mathf.Min(rotationSettings.GetHealthLoss(roundedRotations, random), maxHealthLoss);
                enemy.Stats.Fatigue += rotationSettings.GetFatigue(roundedRotations, random);
            }
        }

        public void MemoAtRotationEnd(ICollection<ICharacter> enemiesAlive, bool fallBack) {}
    }
}
