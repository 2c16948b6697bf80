/*
 * Simulates a combat animation as a one-second timeline, scaled by combat speed, that raises
 * start, peak and finish events for listeners to wait on. Attacker actions start the coroutine
 * flagged as active, and defender actions flag it as inactive. Arguments such as hitArmor or
 * critical do not change what is raised. Call SetCombatOptions first to get speed scaling;
 * otherwise the speed falls back to 1.
 */
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Options;
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Depictions
{
    public class CombatDepiction : MonoBehaviour, ICombatDepiction
    {
        private static readonly float animationLength = 1.0f;

        private static readonly float peakAnimationFraction = 0.9f;

        private ICombatOptionsWrapper combatOptions;

        public event EventHandler<CombatDepictionEventArgs> AnimationStarted;

        public event EventHandler AnimationPeak;

        public event EventHandler<CombatDepictionEventArgs> AnimationFinished;

        public void SetCombatOptions(ICombatOptionsWrapper combatOptionsWrapper)
        {
            combatOptions = combatOptionsWrapper;
        }

        public void AttackFailed()
        {
            PlayAttackerAnim();
        }

        public void AttackSuccessful(bool hitArmor)
        {
            PlayAttackerAnim();
        }

        public void DefendAttack()
        {
            PlayDefenderAnim();
        }

        public void DefendFeint()
        {
            PlayDefenderAnim();
        }

        public void DefendKnockDown()
        {
            PlayDefenderAnim();
        }

        public void Feint()
        {
            PlayAttackerAnim();
        }

        public void KnockdownFailed(bool resisted)
        {
            PlayAttackerAnim();
        }

        public void KnockdownSuccessful()
        {
            PlayAttackerAnim();
        }

        public void ThrowSuccessful(bool hitArmor, bool critical)
        {
            PlayAttackerAnim();
        }

        public void ThrowAttackShieldLost()
        {
            PlayAttackerAnim();
        }

        public void ThrowDefendShieldLost()
        {
            PlayDefenderAnim();
        }

        public void ThrowFailed(bool approachFailed)
        {
            PlayAttackerAnim();
        }

        public void Recover()
        {
            PlayAttackerAnim();
        }

        /// <summary>
        /// Raises all three events at once and in order, each flagged as an active action.
        /// Listeners therefore run before this method returns, unlike the other actions, whose
        /// events arrive on later frames through the coroutine.
        /// </summary>
        public void NoAction()
        {
            // No depiction
            AnimationStarted?.Invoke(this, new CombatDepictionEventArgs(true));
            AnimationPeak?.Invoke(this, null);
            AnimationFinished?.Invoke(this, new CombatDepictionEventArgs(true));
        }

        #region Private Methods

        /// <summary>
        /// Example: at speed 2, currentLength is 1.0 / 2 = 0.5 s, the peak fires after 0.5 * 0.9 =
        /// 0.45 s and the finish 0.05 s later. At speed 1 the same steps give 0.9 s and then 0.1 s.
        /// </summary>
        private IEnumerator RunDepiction(bool isActiveAction = true)
        {
            // A null options wrapper yields null here, which the ?? turns into normal speed 1.
            float currentSpeed = (combatOptions?.CurrentCombatSpeed) ?? 1;

            float currentLength = animationLength / currentSpeed;
            float fractionOfCurrentLength = currentLength * peakAnimationFraction;
            float currentLengthAfterPeak = currentLength - fractionOfCurrentLength;

            AnimationStarted?.Invoke(this, new CombatDepictionEventArgs(isActiveAction));

            yield return new WaitForSeconds(fractionOfCurrentLength);
            AnimationPeak?.Invoke(this, null);

            yield return new WaitForSeconds(currentLengthAfterPeak);
            AnimationFinished?.Invoke(this, new CombatDepictionEventArgs(isActiveAction));
        }

        private void PlayAttackerAnim()
        {
            StartCoroutine(RunDepiction());
        }

        private void PlayDefenderAnim()
        {
            StartCoroutine(RunDepiction(false));
        }

        #endregion Private Methods
    }
}
