/*
 * Idle game activity that changes money, Comrades opinion and possibly mood in one turn. Perform
 * first rolls money between moneyMaxLoss and moneyMaxWin and adds the intellect roller's fixed
 * gain or loss. It then rolls the opinion change with its own charisma check, applying and
 * reporting each result only when it is non-zero. A mood bonus follows only when both totals are
 * positive. All rolls share one random generator, and the report is dispatched before the
 * post-activity processor runs.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Lull.Idle.Output;
using Vellezo.Rlcs.Rng;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Idle
{
    public class PlayIdleGame : MonoBehaviour, IActivityPerformer
    {
        [Header("Money variation")]
        [SerializeField]
        [Tooltip("Max amount of money loss in a play dice session")]
        private int moneyMaxLoss;
        [SerializeField]
        [Tooltip("Max amount of money win in a play dice session")]
        private int moneyMaxWin;
        [SerializeField]
        [Tooltip("Game outcome variation roller")]
        private IntellectGameOutcomeRoller gameOutcomeRoller;

        [Header("Opinion variation")]
        [SerializeField]
        [Tooltip("Comrades opinion variation roller")]
        private OpinionOutcomeRoller opinionVariationRoller;
        [SerializeField]
        [Tooltip("Mood increase on positive outcome")]
        private int moodIncrease;

        [Header("Output")]
        [SerializeField]
        private PlayMessengerFactory messengerFactory;

        /////////////////////////////////////////////////////////////

        public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor)
        {
            var msgr = messengerFactory.MakeMessenger();
            var random = RandomLocator.RandomGenerator;


            // Money generation
            var moneyOutcome = random.RollInterval(moneyMaxLoss, moneyMaxWin);

            // Intellect game roll
            var extraIntellectOutcome = gameOutcomeRoller.Roll(player, random);

            // For example, a base roll of 3 with a failed intellect check worth -4 gives -1.
            moneyOutcome += extraIntellectOutcome;

            // Zero leaves money untouched and adds no line. The -1 from the example goes to
            // ChangeMoney and is reported as a loss of 1.
            if(moneyOutcome != 0)
            {
                player.Money.ChangeMoney(moneyOutcome);
                msgr.AddMoneyVariationMsg(moneyOutcome);
            }


            // Opinion generation
            var opinionOutcome = opinionVariationRoller.Roll(player, random);

            if(opinionOutcome != 0)
            {
                // The Comrades opinion is changed in place, and the same object is passed to the
                // messenger for naming.
                player.PlayerOpinions.Comrades.Score += opinionOutcome;
                msgr.AddOpinionVariationMsg(player.PlayerOpinions.Comrades, 
                    opinionOutcome);
            }


            // Morale bonus upon success
            if(moneyOutcome > 0 && opinionOutcome > 0)
            {
                // With money at -1, nothing is added even if the opinion rose; both outcomes must
                // be strictly positive.
                player.Stats.Mood += moodIncrease;
                msgr.AddMoodVariationMsg(moodIncrease);
            }


            // Messages display
            msgr.PrintOutput();

            // Post activity actions
            postActivityProcessor.Process();
        }

        public int GetMoneyRequirement()
        {
            // Fixed at 1 and not derived from moneyMaxLoss or the intellect loss, so a single game
            // can lose more than this amount.
            return 1;
        }

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
