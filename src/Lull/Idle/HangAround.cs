/*
 * Idle activity in which the player spends time with comrades at no money cost. Perform runs two
 * independent rolls from the shared random generator: a charisma check that raises the Comrades
 * opinion by one, and a chance roll that raises mood by one. A turn can therefore yield both,
 * either or neither. Each success is reported to a fresh messenger, whose output is dispatched
 * before the post-activity processor runs.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Lull.Idle.Output;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Idle
{
    public class HangAround : MonoBehaviour, IActivityPerformer
    {
        [Header("Parameters")]
        [SerializeField]
        [Tooltip("Charisma difficulty for Comrades opinion improvement")]
        private int charismaReq;
        [SerializeField]
        [Range(0, 1)]
        private float moodImprovementChance;

        [Header("Checker")]
        [SerializeField]
        private NonCombatChecker checker;

        [Header("Output")]
        [SerializeField]
        private HangAroundMessengerFactory messengerFactory;

        #region IActivityPerformer impl

        public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor)
        {
            var random = RandomLocator.RandomGenerator;

            // A new messenger is made for each Perform. Its constructor already localizes the base
            // line, so the output has at least that line even when both rolls fail.
            var outputMsgr = messengerFactory.MakeMessenger();

            // Stage 1: Charisma check to improve Comrades opinion
            if(checker.Check(player.Attributes.Charisma,
                charismaReq, player.Stats, random))
            {
                var comrOpinion = player.PlayerOpinions.Comrades;
                // The same Opinion object is changed and then passed to the messenger, and the
                // reported variation of 1 matches this single increment.
                comrOpinion.Score++;
                outputMsgr.AddOpinionVariationMsg(comrOpinion, 1);
            }

            // Stage 2: Random check to improve morale
            if(random.Roll(moodImprovementChance))
            {
                // Rolled regardless of Stage 1's result, and the mood message reports the same 1
                // added here.
                player.Stats.Mood++;
                outputMsgr.AddMoodVariationMsg(1);
            }

            // Messages production
            outputMsgr.PrintOutput();

            // Post actions
            postActivityProcessor.Process();
        }

        /// <summary>
        /// Zero because nothing in Perform spends money.
        /// </summary>
        public int GetMoneyRequirement()
        {
            return 0;
        }

        #endregion
        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
