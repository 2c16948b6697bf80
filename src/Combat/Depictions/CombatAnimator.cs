/*
 * Keeps the sibling Animator's playback speed equal to the combat speed held by the serialized
 * options wrapper. Start applies the current value once, and the handler subscribed in OnEnable
 * and removed in OnDisable applies each later change.
 */
using Vellezo.Rlcs.Options;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Depictions
{
    [RequireComponent(typeof(Animator))]
    public class CombatAnimator : MonoBehaviour
    {
        [SerializeField]
        private PrefCombatOptionsWrapper combatOptionsWrapper;

        private Animator animator;

        #region Unity Methods

        /// <summary>
        /// Awake runs before OnEnable and Start, so animator is cached before any speed reaches
        /// SetAnimatorSpeed.
        /// </summary>
        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        private void OnEnable()
        {
            combatOptionsWrapper.CombatSpeedChanged += CombatOptionsWrapper_CombatSpeedChanged;
        }

        private void OnDisable()
        {
            combatOptionsWrapper.CombatSpeedChanged -= CombatOptionsWrapper_CombatSpeedChanged;
        }

        private void Start()
        {
            SetAnimatorSpeed(combatOptionsWrapper.CurrentCombatSpeed);
        }

        #endregion Unity Methods

        #region Private Methods

        private void CombatOptionsWrapper_CombatSpeedChanged(object sender, float e)
        {
            SetAnimatorSpeed(e);
        }

        private void SetAnimatorSpeed(float speed)
        {
            animator.speed = speed;
        }

        #endregion Private Methods
    }
}
