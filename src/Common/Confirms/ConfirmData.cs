using UnityEngine;

namespace Vellezo.Rlcs.Common.Confirms
{
    /// <summary>
    /// Configuration of a confirm: its question and the option that stops showing it
    /// </summary>
    [CreateAssetMenu(fileName = "ConfirmData", menuName = "Rlcs/Common/ConfirmData")]
    public class ConfirmData : ScriptableObject, IConfirmData
    {
        [SerializeField, Tooltip("Localization key of the question")]
        private string questionLocKey = default;
        [SerializeField, Tooltip("Name of the option that stops showing this confirm. Empty: it is always shown")]
        private string stopShowingOptionName = default;

        /// <summary>
        /// The option name is also the PlayerPrefs key. A null or empty name makes
        /// PrefConfirmOptionWrapper treat the confirm as never stopped.
        /// </summary>
        public string QuestionLocKey => questionLocKey;
        public string StopShowingOptionName => stopShowingOptionName;
    }
}
