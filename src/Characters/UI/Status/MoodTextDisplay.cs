using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI.Status
{
    public class MoodTextDisplay : MonoBehaviour
    {
        [SerializeField] private MoodController moodController;
        [Tooltip("Text field containing the current Mood level description")]
        [SerializeField, Autohook]
        private Text txtMoodDescription;

        public void SetMoodText(int mood)
        {
            txtMoodDescription.text = moodController.GetMoodDescription(mood, TranslationLocator.Translator);
        }

        #region Editor Only

        #if UNITY_EDITOR

        private void OnValidate()
        {
            Autohooker.Validate(this);
        }

        #endif

        #endregion
    }
}
