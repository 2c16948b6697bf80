using Vellezo.Rlcs.Common;
using UnityEngine;
using Localization = Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// A saved opinion is, of course, stored as a key, NOT the finished string.
    /// This allows a much better editing of the opinion name, and to implement language changes in the future.
    /// </summary>
    [System.Serializable]
    public class SavedOpinion
    {
        [SerializeField] private string nameLocalizationKey;
        [SerializeField] private int score;

        /// <summary>
        /// The score is stored as given, with no range check, so any int is kept.
        /// </summary>
        public SavedOpinion(string nameLocalizationKey, int score)
        {
            NameLocalizationKey = nameLocalizationKey;
            Score = score;
        }

        public string NameLocalizationKey { get => nameLocalizationKey; private set => nameLocalizationKey = value; }
        public int Score { get => score; private set => score = value; }
    }

    /// <summary>
    /// Join the opinions together for saving.
    /// </summary>
    [System.Serializable]
    public class SavedOpinions
    {
        [SerializeField]
        private SavedOpinion comrades;
        [SerializeField]
        private SavedOpinion superior;
        [SerializeField]
        private SavedOpinion commander;

        /// <summary>
        /// Fields are assigned directly without null checks, so any of the three slots may hold
        /// null.
        /// </summary>
        public SavedOpinions(SavedOpinion comrades, SavedOpinion superior, SavedOpinion commander)
        {
            this.comrades = comrades;
            this.superior = superior;
            this.commander = commander;
        }

        public SavedOpinion Comrades { get => comrades; private set => comrades = value; }
        public SavedOpinion Superior { get => superior; private set => superior = value; }
        public SavedOpinion Commander { get => commander; private set => commander = value; }
    }
}
