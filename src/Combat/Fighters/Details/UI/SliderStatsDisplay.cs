/*
 * Shows a mood value on a status slider and a matching text description. Awake gives the slider
 * its bounds from the character limits and its configured name before any SetMood call.
 */
using Vellezo.Rlcs.Characters.UI.Status;
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public class SliderStatsDisplay : MonoBehaviour, IStatsDisplay
    {
        [SerializeField]
        private CharacterLimitsSettings characterLimits;

        [SerializeField]
        private StatusSlider moodStatusSlider;

        [SerializeField]
        private MoodTextDisplay moodLevelDescription;

        [SerializeField]
        private string moodName;

        public void SetMood(int value)
        {
            // Both widgets receive the same raw value, so the slider and the text stay in step.
            moodStatusSlider.SetValue(value);
            moodLevelDescription.SetMoodText(value);
        }

        #region Private Methods

        private void Awake()
        {
            moodStatusSlider.InitBoundaries(characterLimits.MinValue, characterLimits.MaxValue);
            moodStatusSlider.SetName(moodName);
        }

        private void OnValidate()
        {
        }

        #endregion Private Methods
    }
}
