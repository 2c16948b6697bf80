/*
 * Shows a prompt by fading it fully in, holding it for secondsBeforeFading, then settling at half
 * opacity rather than hiding it. When combat ends, it stops that sequence and hides the prompt at
 * once.
 */
using System.Collections;
using Vellezo.Rlcs.Common.UI;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Combat.UI
{
    public class EndNearUrge : MonoBehaviour, IFinishCombatListener
    {
        [SerializeField]
        private PlainFader urgeFader;
        [SerializeField]
        private float secondsBeforeFading;

        public void OnCombatFinished()
        {
            StopAllCoroutines();
            urgeFader.InstantHide();
        }
        
        public void Urge()
        {
            StartCoroutine(UrgeFade());
        }

        private IEnumerator UrgeFade()
        {
            yield return StartCoroutine(urgeFader.Fade(1f));
            yield return new WaitForSeconds(secondsBeforeFading);
            yield return StartCoroutine(urgeFader.Fade(0.5f));
        }

        private void OnValidate()
        {
        }
    }
}
