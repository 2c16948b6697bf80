/*
 * Idle activity that trades money for mood, with diminishing returns and a virtue cost for
 * overuse. Perform spends the fixed cost, increments the player's HaveFunCounter, derives the mood
 * gain from that counter and applies a virtue penalty past the tolerance. A new messenger then
 * reports all three values before the post-activity processor runs. The counter lives on the
 * player's activity tracker, so the decay follows how often this activity has been used there.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Lull.Idle.Output;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Idle
{
    public class HaveFun : MonoBehaviour, IActivityPerformer
    {
        [SerializeField]
        private int minMoodIncrease;
        [SerializeField]
        private int maxMoodIncrease;
        [SerializeField]
        [Tooltip("After you use this activity for this number of times, " +
            "you start losing one point of Virtue after each new time")]
        private int tolerance;

        [SerializeField]
        [Tooltip("How much money is to be spent")]
        private int cost;

        [Header("Output")]
        [SerializeField]
        private HaveFunMessengerFactory messengerFactory;

        #region IActivityPerformer impl

        public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor)
        {
            // Spend money
            player.Money.ChangeMoney(-cost);

            // Register attempt
            player.ActivityTracker.HaveFunCounter++;

            // Roll mood increase
            var moodIncrease = maxMoodIncrease - (player.ActivityTracker.HaveFunCounter - 1);
            // The gain falls by one per earlier use and is floored at minMoodIncrease. With max 5
            // and min 1, the third use (counter 3) gives 5 - 2 = 3, while the seventh gives 5 - 6
            // = -1, which is raised to 1.
            moodIncrease = Mathf.Max(moodIncrease, minMoodIncrease);
            player.Stats.Mood += moodIncrease;

            // Roll virute penalty
            var virtuePenalty = 0;
            // The counter was already incremented, so with tolerance 2 the first two uses cost no
            // Virtue, and the third and each later use cost one.
            if(player.ActivityTracker.HaveFunCounter > tolerance)
            {
                virtuePenalty = 1;
                player.Stats.Virtue -= virtuePenalty;
            }

            // Produce messages
            messengerFactory.MakeHaveFunMessenger().
                PrintOutput(cost, moodIncrease, -virtuePenalty);

            // Post activity (time flow)
            postActivityProcessor.Process();
        }

        /// <summary>
        /// The same cost that Perform deducts, so a caller can compare it with the player's money
        /// before Perform runs.
        /// </summary>
        public int GetMoneyRequirement()
        {
            return cost;
        }
        #endregion
        #region Debug

        private void OnValidate()
        {
        }
        #endregion
    }
}
