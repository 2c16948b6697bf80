/*
 * Inspector settings for the quickness difficulty checks on round actions: the check for a second
 * action, the check tied to a missed action, and how much the difficulty drops after each skipped
 * action. Its OnValidate is empty and is called by the body types from their own OnValidate.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Anatomy
{
    [System.Serializable]
    public class MultiActionSetup : IMultiActionSetup
    {
        [SerializeField][Tooltip("Quickness difficulty check to perform a second round action")]
        private int quicknessSecondDifficulty;
        [SerializeField][Tooltip("Quickness difficulty check to perform a second round action")]
        private int quicknessMissActionDifficulty;
        [SerializeField][Tooltip("Quickness difficulty check decrease after each missed (i.e. skipped) round action.")]
        private int lessenedDifficultyDecrease;

        public int QuicknessSecondDifficulty => quicknessSecondDifficulty;

        public int QuicknessMissActionDifficulty => quicknessMissActionDifficulty;

        public int LessenedDifficultyDecrease => lessenedDifficultyDecrease;

        public void OnValidate()
        {
            
        }
    }
}
