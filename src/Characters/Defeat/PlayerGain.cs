/*
 * Editor-created asset holding the fixed amounts a player gains or loses from one event: mood,
 * three opinion scores and score, plus a flag on the score. The values are read-only at runtime.
 * PlayerGainApplier applies them either directly or scaled through PlayerGainDivisor.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Defeat
{
    [CreateAssetMenu(fileName = "DefeatedGains", menuName = "Rlcs/Character/PlayerGain")]
    public class PlayerGain : ScriptableObject, IPlayerGain
    {
        [Tooltip("Alteration of the Player's Mood")]
        [SerializeField] private int mood;

        [Tooltip("Alteration of the Comrades Opinion")]
        [SerializeField] private int comradesOp;

        [Tooltip("Alteration of the Superior Opinion")]
        [SerializeField] private int superiorOp;

        [Tooltip("Alteration of the Commander Opinion")]
        [SerializeField] private int commanderOp;

        [Tooltip("Alteration of the Player's Score")]
        [SerializeField] private int score;

        /// <summary>
        /// Passed along with the score to the player's ScoreMeter.AddScore; PlayerGainDivisor
        /// forwards it undivided.
        /// </summary>
        [Tooltip("True if the score is not to be used when calculating the assignment of decorations, because the win happened \"underhand\"s")]
        [SerializeField] private bool hiddenScore;

        public int Mood { get => mood; }
        public int ComradesOp { get => comradesOp; }
        public int SuperiorOp { get => superiorOp; }
        public int CommanderOp { get => commanderOp; }
        public int Score { get => score; }
        public bool HiddenScore { get => hiddenScore; }
    }
}
