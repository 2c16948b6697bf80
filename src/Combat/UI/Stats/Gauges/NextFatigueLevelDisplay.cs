/*
 * Shows the icon of the next fatigue level for the loaded stats. Each GaugeFatigueIcon maps a
 * level to the sprite shown while at that level. When the level changes, the display looks up the
 * entry for the current level and swaps the sprite, hiding the image when that entry has no
 * sprite.
 */
using Vellezo.Rlcs.Characters.Stats;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Stats.Gauges
{
    public class NextFatigueLevelDisplay : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("This image will display the next level of fatigue.")]
        private Image imgNextLevel;

        [SerializeField]
        [Tooltip("Contains the icons for each next level of fatigue. The last level (max level of fatigue) must be empty because there are no further fatigue icons to display.")]
        private GaugeFatigueIcon[] fatigueIcons;

        private StatSet currentFighterStats;

        private GaugeFatigueIcon currentIcon;

        public void LoadStats(StatSet fighterStats)
        {
            this.currentFighterStats = fighterStats;
            this.RefreshIcon();
            this.currentFighterStats.FatigueChanged += this.CurrentFighterStats_FatigueChanged;
        }

        public void UnloadStats()
        {
            this.currentFighterStats.FatigueChanged -= this.CurrentFighterStats_FatigueChanged;
            this.currentFighterStats = null;
        }

        private void Awake()
        {
            // Until stats are loaded, the entry with the lowest level is shown.
            this.ApplyIconLevel(this.fatigueIcons.Min(fi => fi.Level));
        }

        private void CurrentFighterStats_FatigueChanged(object sender, EventArgs e)
        {
            this.RefreshIcon();
        }

        private void RefreshIcon()
        {
            // Only a level change triggers a lookup, so fatigue changes within a level leave the
            // icon alone.
            if (currentFighterStats.GetFatigueLevel() != currentIcon.Level)
            {
                ApplyIconLevel(currentFighterStats.GetFatigueLevel());
            }
        }

        private void ApplyIconLevel(int level)
        {
            this.currentIcon = this.fatigueIcons.FirstOrDefault(fi => fi.Level == level);
            this.imgNextLevel.sprite = this.currentIcon.NextLevelIcon;

            // An empty sprite, as on the last level, disables the image instead of drawing a
            // blank.
            if (imgNextLevel.sprite == null)
            {
                imgNextLevel.enabled = false;
                return;
            }

            if (!imgNextLevel.enabled)
            {
                imgNextLevel.enabled = true;
            }
        }

        private void OnValidate()
        {
        }
    }
}
