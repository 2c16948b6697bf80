/*
 * Stores the four components of a Hall of Fame score and a cached total that is their sum. The
 * components are serialized but the total is not, so it is recomputed both in the constructor and
 * in Unity's after-deserialize callback, keeping TotalScore valid for both newly built and loaded
 * tables.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Serializable score table for HallOfFameEntries
    /// </summary>
    [Serializable]
    public class HallOfFameEntryScoreTable : ISerializationCallbackReceiver
    {
        [SerializeField]
        private int vanquishedScore;

        [SerializeField]
        private int decorationsScore;

        [SerializeField]
        private int rankScore;

        [SerializeField]
        private int moneyScore;

        /// <summary>
        /// Not marked [SerializeField], so it is absent from saved data and starts at 0 after
        /// loading until OnAfterDeserialize runs.
        /// </summary>
        private int totalScore;

        public HallOfFameEntryScoreTable(int vanquishedScore, int decorationsScore, int rankScore, int moneyScore)
        {
            VanquishedScore = vanquishedScore;
            DecorationsScore = decorationsScore;
            RankScore = rankScore;
            MoneyScore = moneyScore;

            RefreshTotalScore();
        }

        public int VanquishedScore
        {
            get
            {
                return vanquishedScore;
            }

            set
            {
                vanquishedScore = value;
            }
        }

        public int DecorationsScore
        {
            get
            {
                return decorationsScore;
            }

            set
            {
                decorationsScore = value;
            }
        }

        public int RankScore
        {
            get
            {
                return rankScore;
            }

            set
            {
                rankScore = value;
            }
        }

        public int MoneyScore
        {
            get
            {
                return moneyScore;
            }

            set
            {
                moneyScore = value;
            }
        }

        public int TotalScore
        {
            get
            {
                return totalScore;
            }
        }

        /// <summary>
        /// recalculates totalScore after loading from file
        /// </summary>
        public void OnAfterDeserialize()
        {
            // Unity calls this after filling the serialized fields, so the components are current
            // here.
            RefreshTotalScore();
        }

        /// <summary>
        /// Nothing to prepare, because every persisted value is already a serialized field.
        /// </summary>
        public void OnBeforeSerialize()
        {
        }

        private void RefreshTotalScore()
        {
            // Example: vanquished 120, decorations 30, rank 50, money 0 gives 200.
            totalScore = VanquishedScore + DecorationsScore + RankScore + MoneyScore;
        }
    }
}
