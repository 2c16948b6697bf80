/*
 * Root object written to and read from the save file, holding the scene to reload, the player, the
 * inventory, decorations, turn-runner state, battle state and dialogue data. The first four are
 * fixed at construction through private setters. Turn-runner, battle and dialogue data have public
 * setters and stay null until a caller assigns them, so a save can leave any of them empty. Only
 * the private [SerializeField] fields are persisted; the properties just expose them.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Top level data item that save the game state.
    /// </summary>
    [Serializable]
    public class SavedGame
    {
        [SerializeField]
        private string sceneName;

        [SerializeField]
        private SavedPlayer savedPlayer;

        [SerializeField]
        private SavedInventory playerInventory;

        [SerializeField]
        private SavedDecorationsCase decorationsCase;

        [SerializeField]
        private SavedTurnRunner turnRunnerData;

        [SerializeField]
        private SavedBattleData battleData;

        /// <summary>
        /// Dialogue state is kept as a single string rather than a structured object.
        /// </summary>
        [SerializeField]
        private string dialogueData;

        /// <summary>
        /// Assignment order differs from parameter order with no effect, since each property only
        /// stores its value.
        /// </summary>
        public SavedGame(string sceneName, SavedPlayer savedPlayer, SavedInventory playerInventory, SavedDecorationsCase decorationsCase)
        {
            this.SceneName = sceneName;
            this.SavedPlayer = savedPlayer;
            this.DecorationsCase = decorationsCase;
            this.PlayerInventory = playerInventory;
        }

        public string SceneName
        {
            get
            {
                return sceneName;
            }

            private set
            {
                sceneName = value;
            }
        }

        public SavedPlayer SavedPlayer
        {
            get
            {
                return savedPlayer;
            }

            private set
            {
                savedPlayer = value;
            }
        }

        public SavedInventory PlayerInventory
        {
            get
            {
                return playerInventory;
            }

            private set
            {
                playerInventory = value;
            }
        }

        public  SavedDecorationsCase DecorationsCase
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

        public SavedTurnRunner TurnRunnerData
        {
            get
            {
                return turnRunnerData;
            }

            set
            {
                turnRunnerData = value;
            }
        }

        public SavedBattleData BattleData
        {
            get
            {
                return battleData;
            }

            set
            {
                battleData = value;
            }
        }

        public string DialogueData
        {
            get
            {
                return dialogueData;
            }

            set
            {
                dialogueData = value;
            }
        }
    }
}
