/*
 * Sets how worn down enemies are when met after the first rotation, and rolls their health loss
 * and fatigue. Both rolls share GetLoss. A rotation below 1 gives no loss. Otherwise the no-loss
 * chance is divided by √rotation and the upper bound is multiplied by it, so later rotations bring
 * worn enemies more often and more heavily. The max health-loss percentage and phalanx fatigue
 * recovery are only exposed.
 */
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Settings
{
    [CreateAssetMenu(fileName = "RotationEnemySettings", menuName = "Rlcs/Combat/Settings/RotationEnemy")]
    public class RotationEnemySettings : ScriptableObject, IRotationEnemySettings
    {
        [Header("Health")]
        [SerializeField, Tooltip("Chance that an enemy you meet has lost no health after the first rotation"), Range(0, 1)]
        private float noHealthDamageChance;
        [SerializeField, Tooltip("Min quantity of health already lost by enemies you'll face after the first rotation")]
        private int minHealthDamage;
        [SerializeField, Tooltip("Max quantity of health already lost by enemies you'll face after the first rotation")]
        private int maxHealthDamage;
        /// <summary>
        /// Not applied by GetHealthLoss, so any cap on health loss is up to callers.
        /// </summary>
        [SerializeField, Tooltip("An enemy won't have lost more than this portion of his own health when you face him after the first rotation")]
        private float maxHealthLossPercentage;
        [Space(10), Header("Fatigue")]
        [SerializeField, Tooltip("Chance that an enemy you meet has accumulated no fatigue after the first rotation"), Range(0, 1)]
        private float noFatigueChance;
        [SerializeField, Tooltip("Min quantity of fatigue suffered by enemies you'll face after the first rotation")]
        private int minFatigue;
        [SerializeField, Tooltip("Max quantity of fatigue suffered by enemies you'll face after the first rotation")]
        private int maxFatigue;
        [SerializeField, Tooltip("Endurance percentage of fatigue recovered by a phalanx at the end of a rotation. If the player fell back, more rotations will pass for the phalanx and it will likely recover more.")]
        private float phalanxFatigueRecovered;
        public float MaxHealthLossPercentage => maxHealthLossPercentage;
        public int MinHealthDamage => minHealthDamage;
        public int MaxHealthDamage => maxHealthDamage;
        public int MinFatigue => minFatigue;
        public int MaxFatigue => maxFatigue;
        public float PhalanxFatigueRecovered => phalanxFatigueRecovered;
        public int GetHealthLoss(int rotation, IRandom random)
        {
            return GetLoss(rotation, noHealthDamageChance, minHealthDamage, maxHealthDamage, random);
        }
        public int GetFatigue(int rotation, IRandom random)
        {
            return GetLoss(rotation, noFatigueChance, minFatigue, maxFatigue, random);
        }
        private int GetLoss(int rotation, float noLossChance, int minLoss, int maxLoss, IRandom random)
        {
            float rotationMultiplier = RotationMultiplier(rotation);
            // The flag covers health as well as fatigue. A rotation below 1 short-circuits before
            // the roll, which also avoids dividing by √0 = 0. At rotation 4 the multiplier is 2,
            // so a noLossChance of 0.5 is rolled as 0.25.
            bool noFatigue = rotation < 1 || random.Roll(noLossChance / rotationMultiplier);
            // Only the upper bound grows. With min 5, max 10 and rotation 4, the roll is over 5 to
            // 20 and floored. At rotation 1 the raw bounds are used.
            return noFatigue ? 0 : Mathf.FloorToInt(random.RollInterval(minLoss, maxLoss * rotationMultiplier));
        }
        private float RotationMultiplier(int rotation)
        {
            return Mathf.Sqrt(rotation);
        }

        private void OnValidate()
        {
        }
    }
}
