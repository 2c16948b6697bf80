/*
 * Holds the player's current rank level, name key and an acies string, and reads every other rank
 * value on demand from RanksData by level. Each rank change goes through RefreshRankData, which
 * raises RankChanged; Promote then also raises Promoted, so Promoted handlers already see the new
 * level. Awake resets to the lowest rank, so RanksData must be assigned and non-empty before the
 * component wakes.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Combat.Rotation;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Characters.Ranks
{
    public class PlayerRank : MonoBehaviour
    {
        [SerializeField][Tooltip("Setting data for all ranks")]
        private RanksData ranksData;

        public event EventHandler<RankEventArgs> Promoted;
        public event EventHandler<RankEventArgs> RankChanged;

        int currentRank;
        string currentRankName;

        string acies;


        public int CurrentRank { get => currentRank; }
        public string CurrentRankNameLocalizationKey { get => currentRankName; }
        public string Acies { get => acies; }
        /// <summary>
        /// These four properties look the rank up by level on every read, so they always follow
        /// currentRank.
        /// </summary>
        public int CurrentRankScore { get => ranksData.GetRankByLevel(currentRank).Score; }
        public string CurrentSuperiorName { get => ranksData.GetRankByLevel(currentRank).SuperiorName; }
        public float PayMultiplier { get => ranksData.GetRankByLevel(currentRank).PayMultiplier; }
        public IRotationHandler RotationHandler { get => ranksData.GetRankByLevel(currentRank).RotationHandler; }

        public string CurrentRankLocalizedName(ILocalizer translator)
        {
            return translator.LocalizeKey(currentRankName);
        }

        public string CurrentRankLocalizedDescription(ILocalizer translator)
        {
            return translator.LocalizeKey(ranksData.GetRankByLevel(currentRank).Description);
        }


        public void Promote()
        {
            // At or above the highest configured level Promote does nothing and raises no event.
            if(currentRank >= ranksData.GetHighestRankLevel())
            {
                return;
            }
            
            var nextRank = GetNextRank();
            RefreshRankData(nextRank);

            Debug.Log($"Now you are: {currentRankName}");
            Promoted?.Invoke(this, new RankEventArgs(nextRank));
        }


        /// <summary>
        /// Unlike Promote, this sets any given level and raises only RankChanged, not Promoted.
        /// </summary>
        public void OverrideRank(int rank)
        {
            var newRank = ranksData.GetRankByLevel(rank);
            RefreshRankData(newRank);
        }


        public void OverrideAcies(string newAcies)
        {
            acies = newAcies;
        }

        /// <summary>
        /// Returns null when no rank has level currentRank + 1; PromotionRegulator treats that null
        /// as already holding the top rank.
        /// </summary>
        public Rank GetNextRank()
        {
            return ranksData.GetRankByLevel(currentRank + 1);
        }

        public void ResetRank()
        {
            var scriptableRank = ranksData.GetLowestRank();
            RefreshRankData(scriptableRank);

            // Acies is reset together with the rank, while OverrideRank leaves it untouched.
            acies = TriplexAcies.HASTATI;
        }

        void Awake()
        {
            ResetRank();    
        }

        private void RefreshRankData(Rank newRank)
        {
            currentRank = newRank.Level;
            currentRankName = newRank.Name;

            RankChanged?.Invoke(this, new RankEventArgs(newRank));
        }

        private void OnValidate()
        {
        }
    }
}
