/*
 * Fills a detail panel for one entry. It sets the name, the localized rank, the score and the
 * end-of-game texts, then the virtue slider, then the defeated-enemy and decoration lists, which
 * are delegated to child containers. SetEndType maps the entry's GameOverReason to a localized
 * label. Killed and Retired also localize the stored description as a key. Won leaves the
 * description empty.
 */
using Vellezo.Rlcs.Characters.Records;
using Vellezo.Rlcs.Characters.UI.Status;
using Vellezo.Rlcs.Common.Collections;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.HallOfFame.UI
{
    public class HallOfFameDetailDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text txtName;
        [SerializeField]
        private Text txtRank;
        [SerializeField]
        private Text txtScore;
        [Tooltip("Text describing how the game ended")]
        [SerializeField]
        private Text txtEndType;
        [Tooltip("Text describing further details about the game end. For instance, who killed the character or after which campaign he retired.")]
        [SerializeField]
        private Text txtEndDescription;
        [Tooltip("Virtue slider")]
        [SerializeField]
        private StatusSlider sldVirtue;
        [SerializeField]
        private EntryVanquishedListContainer vanquishedContainer;
        [SerializeField]
        private EntryDecorationVerboseList decorationsContainer;

        [Header("Data Containers")]
        [SerializeField]
        private string virtueName;
        [Tooltip("Localization key used as EndType when the player was killed")]
        [SerializeField]
        private string killedLocKey;
        [Tooltip("Localization key used as EndType when the player retired")]
        [SerializeField]
        private string retiredLocKey;
        [Tooltip("Localization key used as EndType when the player won the game")]
        [SerializeField]
        private string wonLocKey;

        /// <summary>
        /// The rank names and decoration data are built by the caller, so a whole list of entries
        /// can share them.
        /// </summary>
        public void SetEntry(HallOfFameEntry entry, LocalizedRanksDictionary rankLocalizedNames, DecorationsDictionary decorationsData)
        {
            txtName.text = entry.PlayerName;
            txtRank.text = rankLocalizedNames.RetrieveLocalizedName(entry.Rank);
            txtScore.SetText(entry.Score);

            SetEndType(entry);

            // virtueName is passed as is. It is not localized here.
            sldVirtue.SetName(virtueName);

            sldVirtue.SetValue(entry.Virtue);

            vanquishedContainer.PopulateList(entry.DefeatedEnemies, entry.SharedDefeatedEnemies, entry.WoundedDefeatedEnemies);

            decorationsContainer.PopulateList(entry.DecorationsCase, decorationsData);

        }


        private void SetEndType(HallOfFameEntry entry)
        {
            // Defaults are empty, so a reason matching no case blanks both texts instead of
            // keeping the previous entry's values.
            string gameOverReasonText = string.Empty;
            string gameOverReasonDescriptionText = string.Empty;

            var translator = TranslationLocator.Translator;

            switch (entry.GameOverReason)
            {
                case SavedGameOverReason.Killed:
                    gameOverReasonText = translator.LocalizeKey(killedLocKey);
                    // The stored description is treated as a localization key, not as display
                    // text.
                    gameOverReasonDescriptionText = translator.LocalizeKey(entry.GameOverDescription);
                    break;
                case SavedGameOverReason.Retired:
                    gameOverReasonText = translator.LocalizeKey(retiredLocKey);
                    gameOverReasonDescriptionText = translator.LocalizeKey(entry.GameOverDescription);
                    break;
                // Winning has no further description, so txtEndDescription ends up empty.
                case SavedGameOverReason.Won:
                    gameOverReasonText = translator.LocalizeKey(wonLocKey);
                    break;
            }

            txtEndType.text = gameOverReasonText;
            txtEndDescription.text = gameOverReasonDescriptionText;
        }

        private void OnValidate()
        {
            
        }
    }
}
