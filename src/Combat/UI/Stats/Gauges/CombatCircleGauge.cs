/*
 * Draws a stat as a radial image fill, taking the value and its maximum from an IGaugeStatsReader
 * on the same object. Loading or unloading a character sets the fill instantly, while StatChanged
 * events from the reader animate the fill toward the new ratio over time. Only one animation runs
 * at once, because every entry point stops all coroutines first.
 */
using Vellezo.Rlcs.Characters;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Stats.Gauges
{
    [RequireComponent(typeof(IGaugeStatsReader))]
    public class CombatCircleGauge : MonoBehaviour
    {
        [SerializeField]
        private Image gaugeImage;

        [SerializeField]
        [Tooltip("Duration of the animation that alters the gauge value")]
        private float alterationTime;
        private float alterationSpeed;

        private IGaugeStatsReader statsReader;

        private Coroutine currentAlterationCoroutine;

        public void LoadCharacter(ICharacter character)
        {
            StopAllCoroutines();
            statsReader.LoadStats(character.Stats);
            SetGauge(GetTargetGaugeValue(statsReader.CurrentStatValue));
        }

        public void UnloadCharacter()
        {
            StopAllCoroutines();
            statsReader.UnoadStats();
            SetGauge(0f);
        }

        private void Awake()
        {
            // The speed is in fill units per second, so a full 0 to 1 sweep takes alterationTime.
            // With 0.5 seconds the speed is 2 per second, and moving from 0.2 to 0.8 takes 0.3
            // seconds.
            alterationSpeed = 1 / alterationTime;
            statsReader = GetComponent<IGaugeStatsReader>();
            statsReader.StatChanged += StatsReader_StatChanged;
        }

        private void OnDestroy()
        {
            statsReader.StatChanged -= StatsReader_StatChanged;
        }

        private void StatsReader_StatChanged(object sender, float currentValue)
        {
            RefreshGauge(currentValue);
        }

        private void RefreshGauge(float currentValue)
        {
            var targetGaugeValue = GetTargetGaugeValue(currentValue);

            StopAllCoroutines();

            StartCoroutine(AlterGauge(targetGaugeValue));
        }


        private IEnumerator AlterGauge(float targetGaugeValue)
        {
            while (!Mathf.Approximately(gaugeImage.fillAmount, targetGaugeValue))
            {
                // Each frame moves at most deltaTime times the speed, and the loop ends once the
                // fill is approximately the target. A new refresh restarts from the current fill.
                SetGauge(Mathf.MoveTowards(gaugeImage.fillAmount, targetGaugeValue, Time.deltaTime * alterationSpeed));
                yield return null;
            }
        }

        private void SetGauge(float gaugeValue)
        {
            gaugeImage.fillAmount = gaugeValue;
        }

        private float GetTargetGaugeValue(float currentStatValue)
        {
            try
            {
                // Negative stat values clamp to an empty gauge: 30 of 120 gives 0.25, and -10 of
                // 120 gives 0.
                return Mathf.Max(currentStatValue / statsReader.StatMax, 0);
            }
            catch (System.DivideByZeroException ex)
            {
                Debug.LogWarning("A division by zero was attempted in " + name + ". - " + ex.Message);

                return 0;
            }
        }

       

        private void OnValidate()
        {
        }
    }
}
