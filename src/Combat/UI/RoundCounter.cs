/*
 * Shows the round number with an animation and reports back through a callback once a set delay
 * has passed. SetRoundNum runs a coroutine that waits, makes the counter visible if it is hidden,
 * triggers the animation, writes the number, waits again and then invokes the callback. Show and
 * Hide toggle visibility only through the canvas group alpha.
 */
using System.Collections;
using Vellezo.Rlcs.Combat;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI
{
    public class RoundCounter : MonoBehaviour
    {
        [SerializeField]
        private Text txtRoundCounter;
        [SerializeField]
        private CanvasGroup canvasGroup;
        [Header("Animation")]
        [SerializeField]
        [Tooltip("Round counter animator")]
        private Animator animator;
        [SerializeField]
        [Tooltip("Pause in s before setting the round counter.")]
        private float pauseBefore;
        [SerializeField]
        [Tooltip("Pause in s after starting the animation. After this pause, the operation is considered complete even if the animation is still running")]
        private float pauseAfter;
        [SerializeField]
        [Tooltip("Pause in s if an empty round (one during which no one acts) happens")]
        private float pauseEmptyRound;
        private int roundStartHash = Animator.StringToHash("Round Start");

        public void Show()
        {
            canvasGroup.alpha = 1f;
        }

        public void Hide()
        {
            canvasGroup.alpha = 0f;
        }

        public void SetRoundNum(string roundNumber, bool finishedRoundEmpty, System.Action onRoundSetCallback)
        {
            StartCoroutine(SetRound(roundNumber, finishedRoundEmpty, onRoundSetCallback));
        }        

        private IEnumerator SetRound(string roundNumber, bool finishedRoundEmpty, System.Action onRoundSetCallback)
        {
            // The empty-round pause is added on top of pauseBefore. E.g. pauseEmptyRound 1,
            // pauseBefore 0.5 and pauseAfter 1.5 bring the callback after 3 s for an empty round
            // and after 2 s otherwise.
            if (finishedRoundEmpty)
                yield return new WaitForSeconds(pauseEmptyRound);

            yield return new WaitForSeconds(pauseBefore);

            if (canvasGroup.alpha == 0f)
                Show();

            animator.SetTrigger(roundStartHash);
            txtRoundCounter.text = roundNumber;
            yield return new WaitForSeconds(pauseAfter);
            // The callback must not be null, and it runs once pauseAfter ends even if the
            // animation is still playing.
            onRoundSetCallback.Invoke();
        }

        #region Unity Stuff
        private void OnValidate()
        {
        }


        #endregion


    }

}
