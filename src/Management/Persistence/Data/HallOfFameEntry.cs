/*
 * Holds one finished run's record for the Hall of Fame as a Unity-serializable object: player
 * name, rank, decorations, three lists of vanquished enemies, a score breakdown, virtue, how the
 * game ended, and a capture time and game version stamped at construction. Unity's serializer
 * reads and writes the private [SerializeField] fields, while callers use read-only public
 * properties whose setters are private. The game-over reason and description are not constructor
 * arguments and stay unset until SetGameOverType is called, so that call must follow construction
 * before the entry is saved.
 */
using Vellezo.Rlcs.Management.Persistence.Data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Serializable class that holds the information to save in the HallOfFame
    /// </summary>
    [Serializable]
    public class HallOfFameEntry
    {
        [SerializeField]
        private string playerName;

        [SerializeField]
        private int rank;

        [SerializeField]
        private SavedDecorationsCase decorationsCase;

        [SerializeField]
        private List<SavedVanquishedEnemy> defeatedEnemies;

        [SerializeField]
        private List<SavedVanquishedEnemy> sharedDefeatedEnemies;

        [SerializeField]
        private List<SavedVanquishedEnemy> woundedDefeatedEnemies;

        [SerializeField]
        private HallOfFameEntryScoreTable scoreComponents;

        [SerializeField]
        private int virtue;

        [SerializeField]
        private SavedGameOverReason gameOverReason;

        [SerializeField]
        private string gameOverDescription;

        [SerializeField]
        private long timestamp;

        [SerializeField]
        private string gameVersion;

        [SerializeField]
        private string scrt;

        /// <summary>
        /// Creates an instance
        /// </summary>
        /// <param name="playerName"></param>
        /// <param name="rank"></param>
        /// <param name="decorationsCase"></param>
        /// <param name="defeatedEnemies"></param>
        /// <param name="sharedDefeatedEnemies"></param>
        /// <param name="woundedDefeatedEnemies"></param>
        /// <param name="scoreComponents"></param>
        /// <param name="virtue"></param>
        public HallOfFameEntry(
            string playerName,
            int rank,
            string scrt,
            SavedDecorationsCase decorationsCase,
            List<SavedVanquishedEnemy> defeatedEnemies,
            List<SavedVanquishedEnemy> sharedDefeatedEnemies,
            List<SavedVanquishedEnemy> woundedDefeatedEnemies,
            HallOfFameEntryScoreTable scoreComponents,
            int virtue)
        {
            PlayerName = playerName;
            Rank = rank;
            Scrt = scrt;
            DecorationsCase = decorationsCase;
            // The enemy lists are stored by reference, not copied, so later changes to the
            // caller's lists show up in this entry.
            DefeatedEnemies = defeatedEnemies;
            SharedDefeatedEnemies = sharedDefeatedEnemies;
            WoundedDefeatedEnemies = woundedDefeatedEnemies;
            ScoreComponents = scoreComponents;
            Virtue = virtue;
            // Uses local clock time, not UTC, because it reads DateTime.Now; the value is a count
            // of 100-nanosecond ticks kept as a plain long.
            Timestamp = DateTime.Now.Ticks;
            // Stamps the version of the build that creates the entry.
            GameVersion = Application.version;
        }

        public string PlayerName
        {
            get
            {
                return playerName;
            }

            private set
            {
                playerName = value;
            }
        }

        public int Rank
        {
            get
            {
                return rank;
            }

            private set
            {
                rank = value;
            }
        }

        public SavedDecorationsCase DecorationsCase
        {
            get
            {
                return decorationsCase;
            }

            private set
            {
                decorationsCase = value;
            }
        }

        public List<SavedVanquishedEnemy> DefeatedEnemies
        {
            get
            {
                return defeatedEnemies;
            }

            private set
            {
                defeatedEnemies = value;
            }
        }

        public List<SavedVanquishedEnemy> SharedDefeatedEnemies
        {
            get
            {
                // A null field yields a fresh empty list on each call, so items added to that
                // returned list are not stored in the entry; DefeatedEnemies has no such fallback
                // and can return null.
                return sharedDefeatedEnemies ?? new List<SavedVanquishedEnemy>();
            }

            private set
            {
                sharedDefeatedEnemies = value;
            }
        }

        public List<SavedVanquishedEnemy> WoundedDefeatedEnemies
        {
            get
            {
                // Same null fallback as SharedDefeatedEnemies.
                return woundedDefeatedEnemies ?? new List<SavedVanquishedEnemy>();
            }

            private set
            {
                woundedDefeatedEnemies = value;
            }
        }

        public int Score
        {
            get
            {
                // Delegates to the score table's cached sum; throws NullReferenceException if the
                // entry was built or loaded without a score table.
                return scoreComponents.TotalScore;
            }
        }

        public HallOfFameEntryScoreTable ScoreComponents
        {
            get
            {
                return scoreComponents;
            }

            private set
            {
                scoreComponents = value;
            }
        }

        public SavedGameOverReason GameOverReason
        {
            get
            {
                return gameOverReason;
            }

            private set
            {
                gameOverReason = value;
            }
        }

        public string GameOverDescription
        {
            get
            {
                return gameOverDescription;
            }

            private set
            {
                gameOverDescription = value;
            }
        }

        public long Timestamp
        {
            get
            {
                return timestamp;
            }

            private set
            {
                timestamp = value;
            }
        }

        public int Virtue
        {
            get
            {
                return virtue;
            }

            private set
            {
                virtue = value;
            }
        }

        public string GameVersion
        {
            get
            {
                return gameVersion;
            }

            private set
            {
                gameVersion = value;
            }
        }

        public string Scrt
        {
            get
            {
                return scrt;
            }

            private set
            {
                scrt = value;
            }
        }

        /// <summary>
        /// The only way to set these two values, since their setters are private and the
        /// constructor leaves them unset.
        /// </summary>
        public void SetGameOverType(SavedGameOverReason gameOverReason, string gameOverDescription)
        {
            GameOverReason = gameOverReason;
            GameOverDescription = gameOverDescription;
        }
    }
}
