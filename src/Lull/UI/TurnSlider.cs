/*
 * Shows the remaining turns on a slider that starts full at the total and is lowered as turns are
 * spent. Reductions made while the object is disabled are added up and applied on the next enable.
 */
using Vellezo.Rlcs.Common.UI;
using UnityEngine;
using UnityEngine.UI;
namespace Vellezo.Rlcs.Lull.UI
{
    public class TurnSlider : MonoBehaviour
    {

        [SerializeField] private Slider slider;
        [SerializeField] private SliderChangeHighlighter sliderHighlighter;

        private int laggingTurnsSpent;
        private bool turnSliderActive;

        /// <summary>
        /// The highlighter is stopped during setup so the initial drop is not highlighted. With a
        /// total of 10 and 7 remaining, max and value are set to 10 and then reduced by 3 to 7; if
        /// the object is disabled, those 3 are deferred instead.
        /// </summary>
        public void Initialize(int totalTurns, int remainingTurns)
        {
            sliderHighlighter.StopListening();
            slider.maxValue = totalTurns;
            slider.value = totalTurns;

            if (remainingTurns != totalTurns)
            {
                Reduce(totalTurns - remainingTurns);
            }
            sliderHighlighter.StartListening();
        }

        public void Reduce(int turnsSpent)
        {
            if (turnSliderActive)
                slider.value -= turnsSpent;
            else
                laggingTurnsSpent += turnsSpent;
        }


        private void Awake()
        {
            laggingTurnsSpent = 0;
        }

        private void OnEnable()
        {
            turnSliderActive = true;
            if (laggingTurnsSpent > 0)
            {
                slider.value -= laggingTurnsSpent;
                laggingTurnsSpent = 0;
            }
        }

        private void OnDisable()
        {
            turnSliderActive = false;
        }

        private void OnValidate()
        {

        }


    }
}
