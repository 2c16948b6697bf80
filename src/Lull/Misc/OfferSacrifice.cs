/*
 * Activity that raises mood through a sacrifice, limited by a flag on the player's activity
 * tracker. Perform first checks that flag; if a sacrifice was already offered, it dispatches the
 * limit message and returns without any change or post-activity processing. Otherwise it sets the
 * flag and runs an intellect interval check, where success means disbelief and a smaller mood
 * gain. It charges minCost either way, reports the outcome and runs the post-activity processor.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Rng;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Misc
{
    public class OfferSacrifice : MonoBehaviour, IActivityPerformer
    {
        [SerializeField]
        [Tooltip("Full mood increase value (if the intellect check fails)")]
        private int fullMoodIncrease;
        [SerializeField]
        [Tooltip("Partial mood increase value (if the intellect check succeeds)")]
        private int partialMoodIncrease;


        [SerializeField]
        [Tooltip("From this intellect value down, you'll never disbelieve")]
        private int disbeliefIntellectMin;
        [SerializeField]
        [Tooltip("A Check vs this difficulty will determine if the sacrifice " +
            "succeeds in fully boosting the player's morale. " +
            "The full increase will happen on a failure on this test. " +
            "In other words, the highest the player's intellect, " +
            "the smallest the effect of the sacrifice")]
        private int disbeliefIntellectAvg;
        [SerializeField]
        [Tooltip("From this intellect value up, you'll always disbelieve")]
        private int disbeliefIntellectMax;

        [Header("Cost")]
        [SerializeField]
        [Tooltip("How much money will the sacrifice cost.")]
        private int minCost;

        [Header("Checker")]
        [SerializeField]
        private NonCombatChecker checker;

        [Header("Output")]
        [SerializeField]
        private OfferSacrificeMessenger outputProducer;

        /////////////////////////////////////////////////////////////

        #region IActivityPerformer

        public int GetMoneyRequirement()
        {
            // The same minCost that Perform charges, whatever the check's result.
            return minCost;
        }

        public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor)
        {
            if (player.ActivityTracker.SacrificeAlreadyOffered)
            {
                outputProducer.LimitMessage();
                return;
            }

            // Marked before the roll, so this use counts toward the limit whatever the outcome.
            player.ActivityTracker.SacrificeOffered();
            var moodIncrease = fullMoodIncrease;
            var disbelief = checker.IntervalCheck(player.Attributes.Intellect, 
                disbeliefIntellectMin, disbeliefIntellectAvg, disbeliefIntellectMax, 
                player.Stats, RandomLocator.RandomGenerator);
            // With full 3 and partial 1, disbelief gives +1 mood and notifies the narration
            // reporter. A failed check keeps +3 and notifies nothing.
            if(disbelief)
            {
                moodIncrease = partialMoodIncrease;
                player.NarrationReporter.OnDisbelief();
            }
            player.Stats.Mood += moodIncrease;
            
            // The full cost is charged after the mood change and does not depend on disbelief.
            player.Money.ChangeMoney(-minCost);
            
            // moodIncrease holds the value actually applied, so the reported mood change matches
            // it.
            outputProducer.ProduceOutput(disbelief, moodIncrease, minCost);

            postActivityProcessor.Process();
        }

        #endregion
        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
