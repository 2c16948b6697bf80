/*
 * Groups the two pieces of battle state that are saved together, the score meter and the battle
 * board choice, as one serializable node of the saved game. Both are set only through the
 * constructor; either may be null if the caller passes null, and nothing here checks for it.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Battle-related data game state
    /// </summary>
    [Serializable]
    public class SavedBattleData
    {
        [SerializeField]
        private SavedScoreMeter scoreMeter;

        /// <summary>
        /// Records whether the battle is over and whether promotion was processed.
        /// </summary>
        [SerializeField]
        private SavedBattleBoardChoice battleBoardChoice;

        public SavedBattleData(SavedScoreMeter scoreMeter, SavedBattleBoardChoice battleBoardChoice)
        {
            this.ScoreMeter = scoreMeter;
            this.BattleBoardChoice = battleBoardChoice;
        }

        /// <summary>
        /// Serializable information about the point of the battle we're with 
        /// </summary>
        public SavedScoreMeter ScoreMeter
        {
            get
            {
                return scoreMeter;
            }

            private set
            {
                scoreMeter = value;
            }
        }

        public SavedBattleBoardChoice BattleBoardChoice
        {
            get
            {
                return battleBoardChoice;
            }

            private set
            {
                battleBoardChoice = value;
            }
        }
    }
}
