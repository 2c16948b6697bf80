using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Coefficient for special character enhancements (like Shield Master or Natural Swordsman)
    /// </summary>
    public class TrainingEnhancementCoefficient : ScriptableObject
    {
        /// <summary>
        /// Kept between 1 (no boost) and 2 (doubled). The Range attribute only clamps in the
        /// inspector.
        /// </summary>
        [SerializeField]
        [Range(1f, 2f)]
        private float coefficient;

        /// <summary>
        /// Value of the training coefficient
        /// </summary>
        public float Coefficient => coefficient;

        private void OnValidate()
        {
        }
    }
}
