/*
 * Inspector-edited asset with the thresholds, message keys, confirm factory and checker that
 * Conspiracy reads; it holds no logic of its own.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Common.Confirms;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    public class ConspiracySettings : ScriptableObject
    {
        [SerializeField][Range(0f, 1f)][Tooltip("Base chance of conspiracy \"offer\"")]
        float baseChance;

        /// <summary>
        /// PonderConspiracy compares with strict less-than, so within the range -100 to -1 a virtue
        /// exactly equal to this value never qualifies.
        /// </summary>
        [SerializeField][Range(-100,-1)][Tooltip("Virtue must be lower than this value to make the conspiracy option possible")]
        int virtueNegativeReq;

        [Space(10)][SerializeField][Tooltip("Int requirement to succeed")]
        int successIntDifficulty;

        /// <summary>
        /// Rolled only after the check against successIntDifficulty has failed; passing it avoids
        /// the tragic outcome.
        /// </summary>
        [SerializeField][Tooltip("Int requirement to avoid being exposed and sentenced")]
        int getOffIntDifficulty;

        [Space(10)][SerializeField][Tooltip("Confirm message")]
        ConfirmData offerConfirmData;

        /// <summary>
        /// The three message fields are localization keys passed through LocalizeKey before
        /// display.
        /// </summary>
        [Space(10)][SerializeField][Tooltip("Message displayed in case of success")]
        string successMessage;

        [SerializeField][Tooltip("Message displayed in case of failure")]
        string failureMessage;

        [SerializeField][Tooltip("Message displayed in case the player character is exposed and sentenced")]
        string tragicFailureMessage;

        /// <summary>
        /// Passed as-is to IPlayer.RegisterCauseOfDeath, with no localization here.
        /// </summary>
        [Space(5)][SerializeField][Tooltip("Ko reason displayed in character's screen when the character is exposed and sentenced")]
        string tragicFailureKoReason;

        /// <summary>
        /// Its IsConfirmStopped result decides whether the offer is shown at all.
        /// </summary>
        [Space(10)][SerializeField][Tooltip("Used to build the confirm asking the player if he wants to attempt the conspiracy")]
        ModalConfirmFactory confirmFactory;

        [Space(10)][SerializeField]
        Checks.NonCombatChecker checker;

        public float BaseChance { get => baseChance; }
        public int VirtueNegativeReq { get => virtueNegativeReq; }
        public int SuccessIntDifficulty { get => successIntDifficulty; }
        public int GetOffIntDifficulty { get => getOffIntDifficulty; }
        public ConfirmData OfferConfirmData { get => offerConfirmData; }
        public string SuccessMessage { get => successMessage; }
        public string FailureMessage { get => failureMessage; }
        public string TragicFailureMessage { get => tragicFailureMessage; }
        public string TragicFailureKoReason { get => tragicFailureKoReason; }
        public ModalConfirmFactory ConfirmFactory { get => confirmFactory; }
        public Checks.NonCombatChecker Checker { get => checker; }

        private void OnValidation()
        {
        }
    }
}
