using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Dialogue;
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings
{
    /// <summary>
    /// Models a happening that depends on scores reached by the character in various areas such as
    /// Opinions, current trait levels, etc. Based on the final score, a specific narration is displayed
    /// to the player.
    /// </summary>
    [CreateAssetMenu(fileName = "TraitBasedHappening", menuName = "Rlcs/Happenings/TraitBased")]
    public class TraitBasedHappening : ScriptableObject
    {
        [SerializeField]
        [Tooltip("LUA function that will retrieve the score to evaluate")]
        [TextArea(2, 10)]
        private string luaEvaluator;

        [SerializeField, Space(10)]
        [Tooltip("Identifier of this trait based happening")]
        private string tbhId;
        
        [SerializeField, Space(10)] 
        private RankRequirement rank;

        [SerializeField, Space(10)] private Narration positiveNarration;
        [SerializeField] private Narration negativeNarration;

        public RankRequirement Rank => rank;

        public string TbhId => tbhId;

        /// <summary>
        /// Returns null when the Lua outcome is neither Bad nor Good, so callers must handle the
        /// case of no narration.
        /// </summary>
        public Narration RiskHappening()
        {
            Debug.Log("Evaluating trait based happening...");

            var outcome = EvaluateLua();

            switch (outcome)
            {
                case EventOutcome.Bad:
                    return negativeNarration;
                case EventOutcome.Good:
                    return positiveNarration;
                default:
                    return null;
            }
        }

        #region Lua

        private EventOutcome EvaluateLua()
        {
            // The Lua code must return an integer that matches an EventOutcome value. The cast
            // accepts any integer, and undefined values fall through to the null narration.
            return (EventOutcome)Lua.Run(luaEvaluator).AsInt;
        }

        #endregion

        private void OnValidate()
        {
        }
    }
}
