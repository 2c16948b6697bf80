/*
 * Carries a phalanx's health and fatigue across rotations. MemoAtRotationEnd runs first: it
 * records whether the side fell back and applies regeneration and fatigue recovery to the first
 * living enemy. After a fall-back it applies both twice, then stores the resulting values.
 * ApplyPastForNewRotation restores those values onto the first enemy of the new rotation. Only
 * after a fall-back does it add rotation-based health loss and fatigue.
 */
namespace Vellezo.Rlcs.Combat.Rotation {
    using System.Collections.Generic;
    using System.Linq;
    using Characters;
    using Settings;
    using Actions.Helpers;
    using Characters.Stats;
    using Rng;

    public class PhalanxRotationsPastApplier : IRotationsPastApplier {
        private IRotationEnemySettings rotationSettings;

        private PhalanxRegenerateActionHelper phalanxRegenHelper;

        private int previousRotationPhalanxHealth;

        private int previousRotationPhalanxFatigue;

        private bool fellBack;

        public PhalanxRotationsPastApplier(IRotationEnemySettings rotationSettings, PhalanxRegenerateActionHelper phalanxRegenHelper) {
            this.rotationSettings = rotationSettings;
            this.phalanxRegenHelper = phalanxRegenHelper;
            this.previousRotationPhalanxHealth = 0;
            this.previousRotationPhalanxFatigue = 0;

            this.fellBack = false;
        }

        public void ApplyPastForNewRotation(ICollection<ICharacter> enemies, int rotation, float rotationFraction, IRandom random) {
            // A stored health of zero or below means nothing was stored yet, so the new phalanx
            // keeps its spawned stats.
            if (previousRotationPhalanxHealth <= 0) {
                UnityEngine.Debug.LogWarning("No phalanx was saved from previous rotation");
                return;
            }

            // Floors the rotation count: rotation 2 with fraction 0.7 gives 2, whereas
            // RotationsPastApplier rounds up to 3.
            int roundedRotations = UnityEngine.Mathf.FloorToInt(rotation + rotationFraction);

            ICharacter phalanx = enemies.FirstOrDefault();
            phalanx.Stats.Health = previousRotationPhalanxHealth;
            phalanx.Stats.Fatigue = previousRotationPhalanxFatigue;

            if (fellBack) {
                int maxHealthLoss = UnityEngine.Mathf.FloorToInt(phalanx.Stats.MaxHealth * rotationSettings.MaxHealthLossPercentage);
                // Caps the loss at stored health minus one so the time away cannot kill the
                // phalanx. For example, max health 100 at 0.2 gives a cap of 20, but with 8 health
                // stored the cap becomes 7.
                maxHealthLoss = UnityEngine.Mathf.Min(maxHealthLoss, previousRotationPhalanxHealth - 1);

                phalanx.Stats.Health -= UnityEngine.Mathf.Min(rotationSettings.GetHealthLoss(roundedRotations, random), maxHealthLoss);
                phalanx.Stats.Fatigue += rotationSettings.GetFatigue(roundedRotations, random);
            }
        }

        public void MemoAtRotationEnd(ICollection<ICharacter> enemiesAlive, bool fallBack) {
            this.fellBack = fallBack;

            ICharacter phalanx = enemiesAlive.FirstOrDefault();
            if (phalanx == null) {
                UnityEngine.Debug.LogWarning("No phalanx was found at the end of this rotation");
                return;
            }

            StatSet phalanxStats = phalanx.Stats;

            phalanxStats.Health += phalanxRegenHelper.RegenerateQuantity();

            // Recovery scales with endurance and is floored; for example, endurance 7 at 0.5
            // recovers 3.
            int fatigueToRecover = UnityEngine.Mathf.FloorToInt(phalanx.Attributes.Endurance * rotationSettings.PhalanxFatigueRecovered);
            phalanxStats.Fatigue -= fatigueToRecover;

            // After a fall-back, regeneration and the same fatigue recovery are applied a second
            // time.
            if (fellBack) {
                phalanxStats.Health += phalanxRegenHelper.RegenerateQuantity();
                phalanxStats.Fatigue -= fatigueToRecover;
            }

            previousRotationPhalanxHealth = phalanxStats.Health;
            previousRotationPhalanxFatigue = phalanxStats.Fatigue;
        }
    }
}
