using System;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// The state of the Battle Board Choice. These data will be used by the TurnRunner to resume a battle
    /// </summary>
    [Serializable]
    public class SavedBattleBoardChoice
    {
        /// <summary>
        /// The two flags are independent. A freshly constructed instance carries exactly the values
        /// passed in.
        /// </summary>
        [SerializeField]
        private bool battleIsOver;

        [SerializeField]
        private bool processedPromotion;

        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="battleIsOver"></param>
        /// <param name="processedPromotion"></param>
        public SavedBattleBoardChoice(bool battleIsOver, bool processedPromotion)
        {
            // Stored as given. Nothing here enforces a relation between the two flags, such as
            // promotion only after the battle is over.
            this.BattleIsOver = battleIsOver;
            this.ProcessedPromotion = processedPromotion;
        }

        public bool BattleIsOver
        {
            get
            {
                return battleIsOver;
            }

            private set
            {
                battleIsOver = value;
            }
        }

        public bool ProcessedPromotion
        {
            get
            {
                return processedPromotion;
            }

            private set
            {
                processedPromotion = value;
            }
        }
    }
}
