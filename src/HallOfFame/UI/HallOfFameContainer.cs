/*
 * Builds the visible hall of fame list. Items from an earlier call are destroyed first. With no
 * entries, the no-entries text is shown. Otherwise localized rank names and a decoration lookup
 * are prepared once for all entries. Then one HallOfFameItem is instantiated per entry, numbered
 * from 1 in collection order. The item whose timestamp the player reports as its own entry is
 * highlighted, and the scroll view snaps to it.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Ranks;
using Vellezo.Rlcs.Common.Collections;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.HallOfFame.UI
{
    public class HallOfFameContainer : MonoBehaviour
    {
        [Tooltip("Template prefab for each HoF item representing an entry")]
        [SerializeField]
        private HallOfFameItem entryItemPrefab;

        [Tooltip("Text displayed when there are no entries")]
        [SerializeField]
        private Text txtNoEntries;

        [Tooltip("Ranks data used by the game, used to retrieve rank related informations for each entry")]
        [SerializeField]
        private RanksData ranksData;

        [Header("Last entry highlighting")]
        [Tooltip("Color used to highlight a new entry")]
        [SerializeField]
        private Color highlightColor;

        [SerializeField]
        private RectTransform contentPanel;

        [SerializeField]
        private ScrollRect scrollRect;

        /// <summary>
        /// Holds the items from the last Populate call, so the next call can destroy them. It is
        /// null before the first call.
        /// </summary>
        private ICollection<HallOfFameItem> containedHoFItems;

        public void Populate(ICollection<HallOfFameEntry> currentEntries)
        {
            // Clear contained items if any
            if (containedHoFItems != null)
            {
                foreach(var item in containedHoFItems)
                {
                    Destroy(item.gameObject);
                }
            }

            containedHoFItems = new List<HallOfFameItem>();

            // Null and empty are handled alike. The items list was already reset, so a later call
            // has nothing stale to destroy.
            if (currentEntries == null || currentEntries.Count == 0)
            {
                txtNoEntries.gameObject.SetActive(true);
                return;
            }

            txtNoEntries.gameObject.SetActive(false);

            var rankLocalizedNames = new Dictionary<int, string>();

            var translator = TranslationLocator.Translator;
            foreach (var rank in this.ranksData.Ranks)
            {
                // Rank names are localized once here rather than per entry. Dictionary.Add throws
                // if two ranks share the same Level.
                rankLocalizedNames.Add(rank.Level, translator.LocalizeKey(rank.Name));
            }

            var rankDict = new LocalizedRanksDictionary(rankLocalizedNames);

            var decorationDict = new Dictionary<string, Characters.Decorations.Decoration>();

            var gamePersistence = GameManagementLocator.GamePersistence;
            // Distinct ensures each decoration id is fetched and added once. Without it, Add would
            // throw on an id shared by two entries. Example: entries holding {a, b} and {b} fetch
            // only a and b.
            foreach(string decorationId in currentEntries.SelectMany(entry => entry.DecorationsCase.Decorations.Select(x => x.DecorationId)).Distinct())
            {
                var decoration = gamePersistence.GetDecoration(decorationId);

                decorationDict.Add(decorationId, decoration);
            }

            var decorationsData = new DecorationsDictionary(decorationDict);
            

            var player = PlayerLocator.GetPlayer();

            int entryCount = 0;
            HallOfFameItem targetItem = null;
            foreach (var entry in currentEntries)
            {
                // Positions are 1-based and follow the order of currentEntries, so the first entry
                // is numbered 1.
                int entryOrder = ++entryCount;

                var hofItem = Instantiate(entryItemPrefab, this.transform);
                hofItem.SetEntry(entry, entryOrder, rankDict, decorationsData);

                containedHoFItems.Add(hofItem);

                // If several entries match the timestamp, the last matching one becomes the
                // target.
                if (player.IsHallofFameEntry(entry.Timestamp))
                {
                    targetItem = hofItem;
                }
            }

            if (targetItem != null)
            {
                targetItem.HighlightAsCurrent(highlightColor);
                SnapTo(targetItem.transform);
            }

            
        }

        private void SnapTo(Transform target)
        {
            // Forces the canvas to update before scrolling so the newly instantiated items are
            // laid out first.
            Canvas.ForceUpdateCanvases();

            // Maps the sibling index to a 0..1 fraction, and the scroll position is then inverted
            // because 1 is the top. With 5 items, index 2 gives 2/4 = 0.5. Index 0 gives 1 and
            // index 4 gives 0. With a single item, the divisor is clamped to 1 to avoid dividing
            // by zero.
            float divisor = Mathf.Max(1, containedHoFItems.Count - 1);
            float y = target.GetSiblingIndex() / divisor;

            scrollRect.verticalNormalizedPosition = 1 - y;

        }

        private void OnValidate()
        {
            
        }
    }
}
