/*
 * Fills one Hall of Fame row from a saved entry. The order, player name, localized rank and score
 * go into text fields. The end reason picks and places an icon, and the decorations and the detail
 * panel are filled from the same data. The details button is wired once in Awake, and each click
 * flips the detail panel's active state.
 */
using Vellezo.Rlcs.Common.Collections;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.HallOfFame.UI
{
    /// <summary>
    /// Row of the Hall of Fame representing an entry; its details open and close with a button.
    /// </summary>
    public class HallOfFameItem : MonoBehaviour
    {
        [SerializeField]
        private Text txtOrder;
        [SerializeField]
        private Text txtName;
        [SerializeField]
        private Text txtRank;
        [SerializeField]
        private Text txtScore;
        [Tooltip("Icon telling how the game ended")]
        [SerializeField]
        private Image imgEndType;
        [SerializeField]
        private HallfOfFameEntryIconContainer iconContainer;
        [SerializeField]
        private EntryDecorationsContainer decorationsContainer;
        [Tooltip("Background coloured when the entry is the one just made")]
        [SerializeField]
        private Image imgBackground;

        [Header("Details")]
        [SerializeField]
        private Button btnDetails;
        [SerializeField]
        private HallOfFameDetailDisplay detailDisplay;

        /// <summary>
        /// entryOrder is shown exactly as given, so whether numbering starts at one or zero is up
        /// to the caller; the same dictionaries also feed the detail panel.
        /// </summary>
        public void SetEntry(HallOfFameEntry entry, int entryOrder, LocalizedRanksDictionary rankDict, DecorationsDictionary decorationsData)
        {
            txtOrder.SetText(entryOrder);
            txtName.text = entry.PlayerName;
            txtRank.text = rankDict.RetrieveLocalizedName(entry.Rank);
            txtScore.SetText(entry.Score);

            SetEndTypeIcon(entry.GameOverReason);

            decorationsContainer.PopulateDecorations(entry.DecorationsCase, decorationsData);

            detailDisplay.SetEntry(entry, rankDict, decorationsData);
        }

        public void HighlightAsCurrent(Color highlightColor)
        {
            imgBackground.color = highlightColor;
        }

        private void SetEndTypeIcon(SavedGameOverReason gameOverReason)
        {
            // Killed and Retired have their own icons; every other reason falls to the winner
            // icon.
            switch (gameOverReason)
            {
                case SavedGameOverReason.Killed:
                    PlaceIcon(iconContainer.FallenIcon, iconContainer.FallenIconXPosition);
                    break;
                case SavedGameOverReason.Retired:
                    PlaceIcon(iconContainer.RetiredIcon, iconContainer.RetiredIconXPosition);
                    break;
                default:
                    PlaceIcon(iconContainer.WinnerIcon, iconContainer.WinnerIconXPosition);
                    break;
            }
        }

        private void PlaceIcon(Sprite icon, float xPosition)
        {
            imgEndType.sprite = icon;
            // Only the x of the anchored position changes, so each icon keeps the row's vertical
            // placement.
            imgEndType.rectTransform.anchoredPosition = new Vector2(xPosition, imgEndType.rectTransform.anchoredPosition.y);
        }

        private void ToggleDetails()
        {
            // The panel starts in whatever active state it has in the scene, and each click
            // inverts that state.
            detailDisplay.gameObject.SetActive(!detailDisplay.gameObject.activeSelf);
        }

        private void Awake()
        {
            btnDetails.onClick.AddListener(ToggleDetails);
        }
    }
}
